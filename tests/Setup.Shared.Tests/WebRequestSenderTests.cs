using System.Net;
using taldario.PDFCreator.Setup.Shared.Helper;
using Xunit;

namespace Setup.Shared.Tests
{
    public class WebRequestSenderTests
    {
        [Fact]
        public void SendRequest_ReturnsStatusAndBody()
        {
            using (var server = new LocalServer(context => LocalServer.Answer(context, 200, "hello")))
            {
                var result = new WebRequestSender().SendRequest(server.Url, null);

                Assert.True(result.Success);
                Assert.Equal(HttpStatusCode.OK, result.StatusCode);
                Assert.Equal("hello", result.Content);
            }
        }
    }
}
