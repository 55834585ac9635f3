using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EmailAndParser.Tests
{
    /// <summary>
    /// A tiny SMTP listener on the loopback address for the send and forward tests: it accepts
    /// every command and keeps the DATA of each message it receives.
    /// </summary>
    public sealed class LoopbackSmtpServer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> messages = new List<string>();

        public LoopbackSmtpServer()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        void Serve()
        {
            try
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                        writer.WriteLine("220 localhost ready");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string command = line.ToUpperInvariant();
                            if (command.StartsWith("EHLO")) { writer.WriteLine("250-localhost"); writer.WriteLine("250 8BITMIME"); }
                            else if (command.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 go on");
                                var data = new StringBuilder();
                                while ((line = reader.ReadLine()) != null && line != ".")
                                    data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                                lock (messages) messages.Add(data.ToString());
                                writer.WriteLine("250 queued");
                            }
                            else if (command.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                            else writer.WriteLine("250 OK");
                        }
                    }
            }
            catch (Exception) { }
        }

        public void Dispose() { listener.Stop(); }
    }
}
