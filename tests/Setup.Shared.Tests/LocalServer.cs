/*
 * The constructor takes a port from FreePort, starts the listener and runs a background loop that
 * hands each request to the handler on its own task. Answer writes a complete response for
 * handlers that need nothing special. Dispose closes the listener, which makes the waiting
 * GetContext throw and ends the loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Setup.Shared.Tests
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 at a free port that answers each request with the given handler.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        /// <param name="prefixHost">"*" also takes requests for other hosts, as a proxy gets them.</param>
        public LocalServer(Action<HttpListenerContext> handler, string prefixHost = "127.0.0.1")
        {
            var port = FreePort();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add("http://" + prefixHost + ":" + port + "/");
            _listener.Start();
            Task.Run(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    // Each request runs on its own task, so a handler that blocks, as in the
                    // cancellation test, does not stop further requests from being accepted.
                    Task.Run(() => handler(context));
                }
            });
        }

        public string Url { get; }

        public static int FreePort()
        {
            // Port 0 lets the operating system pick an unused loopback port, which is read back
            // and released.
            var tcpListener = new TcpListener(IPAddress.Loopback, 0);
            tcpListener.Start();
            var port = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            tcpListener.Stop();
            return port;
        }

        public static void Answer(HttpListenerContext context, int status, string body, bool withLength = true)
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            // With withLength false, no Content-Length is sent and the body goes out chunked; for
            // "hello", the length variant sends Content-Length 5.
            if (withLength)
                context.Response.ContentLength64 = bytes.Length;
            else
                context.Response.SendChunked = true;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
