// Plain stand-in for the message gate (the server that sends messages on to messengers and phones), which can't be had:
// an HTTP server on this machine only that takes the messages posted to /messages with a bearer token, keeps them, and
// answers each recipient as sent (a message without recipients or token is refused). It sends nothing on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MessageGate
{
    public sealed class MessageGateServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private readonly List<JObject> received = new List<JObject>();

        /// <summary>Starts the gate at address (host:port of this machine).</summary>
        public MessageGateServer(string address)
        {
            if (!IPAddress.IsLoopback(IPAddress.Parse(address.Split(':')[0])))
                throw new ArgumentException("The stand-in gate listens on this machine only.", nameof(address));
            Address = address;
            listener.Prefixes.Add("http://" + Address + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "Message gate stand-in" };
            thread.Start();
        }

        /// <summary>host:port the gate listens at.</summary>
        public string Address { get; }

        /// <summary>The messages taken so far (as posted).</summary>
        public JObject[] Received
        {
            get { lock (received) return received.ToArray(); }
        }

        /// <summary>Waits up to timeout for count messages; false when they did not come.</summary>
        public bool WaitFor(int count, TimeSpan timeout)
        {
            lock (received)
            {
                var end = DateTime.UtcNow + timeout;
                while (received.Count < count)
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(received, left))
                        return received.Count >= count;
                }
                return true;
            }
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
                catch (Exception)
                {
                    return;
                }
                using (var response = context.Response)
                {
                    var request = context.Request;
                    string authorization = request.Headers["Authorization"] ?? "";
                    if (request.HttpMethod != "POST" || request.Url.AbsolutePath != "/messages" || !authorization.StartsWith("Bearer ") || authorization.Length <= 7)
                    {
                        response.StatusCode = 401;
                        continue;
                    }
                    JObject message;
                    using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                        message = JObject.Parse(reader.ReadToEnd());
                    var targets = (message["Targets"] as JArray)?.Select(t => (string)t).ToArray() ?? new string[0];
                    var answer = new JObject
                    {
                        ["Items"] = new JArray(targets.Select(t => new JObject { ["Target"] = t, ["IsCompleted"] = true })),
                    };
                    lock (received)
                    {
                        received.Add(message);
                        Monitor.PulseAll(received);
                    }
                    byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                    response.ContentType = "application/json";
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
