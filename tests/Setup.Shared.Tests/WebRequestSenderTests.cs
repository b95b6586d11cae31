/*
 * Tests WebRequestSender.SendRequest against LocalServer answers: bodies with and without
 * Content-Length, several empty answers in a row, an HTTP error status, a port with nothing
 * listening, and a request routed through a proxy.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using taldario.PDFCreator.Setup.Shared.Helper;
using Xunit;

namespace Setup.Shared.Tests
{
    public class WebRequestSenderTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SendRequest_ReturnsStatusAndBody(bool withLength)
        {
            using (var server = new LocalServer(context => LocalServer.Answer(context, 200, "hello", withLength)))
            {
                var result = new WebRequestSender().SendRequest(server.Url, null);

                Assert.True(result.Success);
                Assert.Equal(HttpStatusCode.OK, result.StatusCode);
                Assert.Equal("hello", result.Content);
            }
        }

        [Fact]
        public void SendRequest_RepeatedEmptyAnswers_DoNotHoldTheConnections()
        {
            using (var server = new LocalServer(context => LocalServer.Answer(context, 200, "")))
            {
                for (var i = 0; i < 3; i++)
                {
                    // Each request runs on a task with a 10-second limit, so a connection left
                    // open fails the test instead of hanging it.
                    var request = Task.Run(() => new WebRequestSender().SendRequest(server.Url, null));
                    Assert.True(request.Wait(TimeSpan.FromSeconds(10)), "request " + i + " stalled");
                    Assert.True(request.Result.Success);
                }
            }
        }

        [Fact]
        public void SendRequest_HttpErrorStatus_KeepsStatusInError()
        {
            using (var server = new LocalServer(context => LocalServer.Answer(context, 404, "missing")))
            {
                var result = new WebRequestSender().SendRequest(server.Url, null);

                Assert.False(result.Success);
                // An error result still keeps the server's 404 status.
                Assert.Equal(HttpStatusCode.NotFound, result.StatusCode);
                Assert.NotEmpty(result.ErrorMessage);
            }
        }

        [Fact]
        public void SendRequest_NothingListening_GivesErrorWithStatusZero()
        {
            // FreePort returns a port it has just released, so nothing answers there and no HTTP
            // status exists, which is expected as 0.
            var result = new WebRequestSender().SendRequest("http://127.0.0.1:" + LocalServer.FreePort() + "/", null);

            Assert.False(result.Success);
            Assert.Equal((HttpStatusCode)0, result.StatusCode);
            Assert.NotEmpty(result.ErrorMessage);
        }

        [Fact]
        public void SendRequest_WithProxy_GoesThroughTheProxy()
        {
            // The "*" prefix lets the proxy accept requests addressed to another host; it echoes
            // the requested URL back as the body.
            using (var proxy = new LocalServer(context => LocalServer.Answer(context, 200, context.Request.RawUrl), "*"))
            {
                // A ".invalid" host cannot resolve, so success means the request went through the
                // proxy, and the body must be the full absolute URL.
                var result = new WebRequestSender().SendRequest("http://proxied.invalid/path", new ProxyInfo { Url = proxy.Url });
                Assert.True(result.Success);
                Assert.Equal("http://proxied.invalid/path", result.Content);
            }
        }
    }
}
