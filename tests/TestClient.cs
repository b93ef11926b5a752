using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

// The console tests swap the process's standard input and output.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A player's line connection to a server on this machine; a read waits five seconds at most.
    /// </summary>
    class TestClient : IDisposable
    {
        TcpClient mClient;
        StreamReader mReader;
        StreamWriter mWriter;

        public TestClient(int aPort)
        {
            mClient = new TcpClient("127.0.0.1", aPort) { ReceiveTimeout = 5000 };
            mReader = new StreamReader(mClient.GetStream(), Encoding.UTF8);
            mWriter = new StreamWriter(mClient.GetStream()) { AutoFlush = true, NewLine = "\n" };
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Send(string aLine)
        {
            mWriter.WriteLine(aLine);
        }

        /// <summary>
        /// The next line, or null once the server has closed the connection.
        /// </summary>
        public string ReadLine()
        {
            return mReader.ReadLine();
        }

        /// <summary>
        /// The first line that starts with aPrefix, passing over the others.
        /// </summary>
        public string ReadUntil(string aPrefix)
        {
            string line;
            while (null != (line = ReadLine()) && !line.StartsWith(aPrefix))
            {
            }
            return line;
        }

        public void Dispose()
        {
            mClient.Close();
        }
    }
}
