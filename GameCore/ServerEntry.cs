using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RockPaperScissors.GameCore
{
    /// <summary>
    /// Listens on a port, on all addresses, and hands every connection to its Game.
    /// </summary>
    public class ServerEntry : IDisposable
    {
        TcpListener mListener;
        Game mGame;

        public Game Game
        {
            get { return mGame; }
        }

        public ServerEntry(int aPortNumber)
        {
            mListener = new TcpListener(IPAddress.Any, aPortNumber);
            mListener.Start();
            mGame = new Game();
            new Thread(AcceptConnections) { IsBackground = true }.Start();
        }

        void AcceptConnections()
        {
            try
            {
                while (true)
                {
                    mGame.Connect(mListener.AcceptTcpClient());
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
                // The listener was stopped.
            }
        }

        /// <summary>
        /// Stops listening, stops the rounds and closes every connection.
        /// </summary>
        public void Dispose()
        {
            mListener.Stop();
            mGame.Stop();
        }
    }
}
