// Stand-in for the satellite messaging gateway's service: a plain HTTP server on this machine's loopback that takes a
// message send (the send settings the satellite messaging panel posts) and answers its status the way the panel reads
// it (a status report, or a fault when the message has no text). It forwards nothing anywhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace SkywaveGateway
{
    /// <summary>The gateway stand-in: listens on 127.0.0.1, keeps each send it took, answers its status.</summary>
    public sealed class GatewayServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private readonly List<string> received = new List<string>();

        /// <summary>The service address to put in the group's settings.</summary>
        public string Url { get; }

        /// <summary>Starts on the port given, or on a free one.</summary>
        public GatewayServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/mgdh/gh_service.asmx";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "Gateway stand-in" };
            thread.Start();
        }

        /// <summary>The send settings taken so far.</summary>
        public string[] Received
        {
            get { lock (received) return received.ToArray(); }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                lock (received)
                    received.Add(body);
                XElement answer = Answer(body, out int status);
                byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString());
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>A send whose message text (m6c) is empty is refused with a fault; any other is accepted.</summary>
        private static XElement Answer(string body, out int status)
        {
            string text = Regex.Match(body, "<m6c>(.*?)</m6c>", RegexOptions.Singleline).Groups[1].Value;
            if (string.IsNullOrWhiteSpace(text))
            {
                status = 500;
                return new XElement("Fault", new XElement("FaultCode", "EMPTY_MESSAGE"), new XElement("FaultMessage", "The message has no text"));
            }
            status = 200;
            return new XElement("StatusReport",
                new XElement("ForwardMessage",
                    new XElement("Status",
                        new XElement("Code", 0),
                        new XElement("Description", "Accepted"),
                        new XElement("DateTime", XmlDate(DateTime.Now)))));
        }

        private static string XmlDate(DateTime time) => System.Xml.XmlConvert.ToString(time, System.Xml.XmlDateTimeSerializationMode.RoundtripKind);

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>Runs the stand-in on the port given (default 8080) until the input ends.</summary>
        public static void Main(string[] args)
        {
            using (var server = new GatewayServer(args.Length > 0 ? int.Parse(args[0]) : 8080))
            {
                Console.WriteLine("Gateway stand-in at " + server.Url);
                while (Console.ReadLine() != null)
                { }
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
