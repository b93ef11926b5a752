using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using RockPaperScissors.GCInterface;

namespace RockPaperScissors.GameCore
{
    /// <summary>
    /// One connection to the server, joined to the game or not yet.
    /// </summary>
    class Player
    {
        TcpClient mClient;
        StreamWriter mWriter;

        public PlayerData Data = new PlayerData();
        public StreamReader Reader;
        /// <summary>
        /// The move for the current round, or for the next one during a break; null until moved.
        /// </summary>
        public RPSData.Move? Move;

        public Player(TcpClient aClient)
        {
            mClient = aClient;
            Encoding utf8 = new UTF8Encoding(false);
            Reader = new StreamReader(aClient.GetStream(), utf8);
            mWriter = new StreamWriter(aClient.GetStream(), utf8) { AutoFlush = true, NewLine = "\n" };
            Data.IPAddress = ((IPEndPoint)aClient.Client.RemoteEndPoint).Address.ToString();
        }

        /// <summary>
        /// A line that cannot be sent is dropped: the reader sees the connection end.
        /// </summary>
        public void Send(string aLine)
        {
            try
            {
                mWriter.WriteLine(aLine);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Close()
        {
            mClient.Close();
        }
    }
}
