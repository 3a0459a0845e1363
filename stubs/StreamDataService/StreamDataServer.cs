// Stand-in for the stream data service: a TCP server on loopback speaking the service's framing
// (a 4-byte big-endian length, then one UTF-8 JSON text). It reports every frame a client sends and
// sends frames to the clients that have logged in (Type 100).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace StreamDataService
{
    public class StreamDataServer
    {
        private readonly TcpListener m_listener;
        private readonly List<Client> m_loggedIn = new List<Client>();
        private readonly string[] m_messages;
        private readonly int m_intervalMs;

        /// <summary>
        /// Port 0 takes a free port. Each logged-in client is sent the messages, one every
        /// intervalMs, over and over while it stays connected.
        /// </summary>
        public StreamDataServer(int port, string[] messages, int intervalMs)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_messages = messages;
            m_intervalMs = intervalMs;
        }

        /// <summary>
        /// Raised on a client's thread with the client's address and each frame it sends.
        /// </summary>
        public event Action<string, string> FrameReceived;

        public int Port => ((IPEndPoint)m_listener.LocalEndpoint).Port;

        public void Start()
        {
            m_listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
            lock (m_loggedIn)
            {
                m_loggedIn.ForEach(c => c.Tcp.Close());
            }
        }

        /// <summary>
        /// Sends one frame to every logged-in client.
        /// </summary>
        public void Send(string text)
        {
            lock (m_loggedIn)
            {
                m_loggedIn.ForEach(c => c.Send(text));
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Client client = new Client(m_listener.AcceptTcpClient());
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void Serve(Client client)
        {
            string name = client.Tcp.Client.RemoteEndPoint.ToString();
            try
            {
                string frame;
                while ((frame = client.Read()) != null)
                {
                    if ((int?)JObject.Parse(frame)["Type"] == 100 && !client.IsLoggedIn)
                    {
                        client.IsLoggedIn = true;
                        lock (m_loggedIn)
                        {
                            m_loggedIn.Add(client);
                        }
                        new Thread(() => Feed(client)) { IsBackground = true }.Start();
                    }
                    FrameReceived?.Invoke(name, frame);
                }
            }
            catch (Exception ex)
            {
                FrameReceived?.Invoke(name, "(connection ended: " + ex.Message + ")");
            }
            lock (m_loggedIn)
            {
                m_loggedIn.Remove(client);
            }
            client.Tcp.Close();
        }

        private void Feed(Client client)
        {
            try
            {
                while (m_messages.Length > 0 && client.Tcp.Connected)
                {
                    foreach (string message in m_messages)
                    {
                        Thread.Sleep(m_intervalMs);
                        client.Send(message);
                    }
                }
            }
            catch (Exception)
            {
                // The client has gone.
            }
        }

        private class Client
        {
            private readonly NetworkStream m_stream;

            public Client(TcpClient tcp)
            {
                Tcp = tcp;
                m_stream = tcp.GetStream();
            }

            public TcpClient Tcp { get; }
            public bool IsLoggedIn { get; set; }

            /// <summary>
            /// The next frame's text, or null when the client has closed the connection.
            /// </summary>
            public string Read()
            {
                byte[] header = ReadExactly(4);
                if (header == null)
                {
                    return null;
                }
                int length = header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3];
                byte[] body = ReadExactly(length);
                return body == null ? null : Encoding.UTF8.GetString(body);
            }

            public void Send(string text)
            {
                byte[] body = Encoding.UTF8.GetBytes(text);
                byte[] frame = new byte[] { (byte)(body.Length >> 24), (byte)(body.Length >> 16), (byte)(body.Length >> 8), (byte)body.Length }.Concat(body).ToArray();
                lock (m_stream)
                {
                    m_stream.Write(frame, 0, frame.Length);
                }
            }

            private byte[] ReadExactly(int count)
            {
                byte[] buffer = new byte[count];
                for (int read = 0, n; read < count; read += n)
                {
                    n = m_stream.Read(buffer, read, count - read);
                    if (n == 0)
                    {
                        return null;
                    }
                }
                return buffer;
            }
        }
    }
}
