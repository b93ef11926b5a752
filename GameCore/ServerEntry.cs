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
        Thread mAcceptThread;

        public Game Game
        {
            get { return mGame; }
        }

        public ServerEntry(int aPortNumber)
        {
            mListener = new TcpListener(IPAddress.Any, aPortNumber);
            mListener.Start();
            mGame = new Game();
            mAcceptThread = new Thread(AcceptConnections) { IsBackground = true };
            mAcceptThread.Start();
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
            catch (InvalidOperationException)
            {
                // The listener was stopped, or stopped before the accept began; an
                // ObjectDisposedException is one of these.
            }
            catch (ArgumentNullException)
            {
                // Mono throws this when the listener is stopped during an accept.
            }
        }

        /// <summary>
        /// Stops listening, stops the rounds and closes every connection.
        /// </summary>
        public void Dispose()
        {
            mListener.Stop();
            // Mono can abort at exit while the accept thread is still ending.
            mAcceptThread.Join();
            mGame.Stop();
        }
    }
}
