/*
 * Runs WebClientDownloader against a LocalServer in three ways: reading a string body, writing a
 * file while collecting progress reports, and cancelling while the body is still incomplete. The
 * two file tests write to a fresh temp path and delete it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using taldario.PDFCreator.Setup.Shared.Helper;
using Xunit;

namespace Setup.Shared.Tests
{
    public class WebClientDownloaderTests
    {
        [Fact]
        public async Task DownloadStringAsync_ReturnsBody()
        {
            using (var server = new LocalServer(context => LocalServer.Answer(context, 200, "hello")))
            {
                Assert.Equal("hello", await new WebClientDownloader().DownloadStringAsync(server.Url));
            }
        }

        [Fact]
        public async Task DownloadFileAsync_WritesFileAndReportsProgress()
        {
            // A GUID file name keeps parallel or repeated runs from sharing a file.
            var targetFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            var reports = new List<int>();
            try
            {
                using (var server = new LocalServer(context => LocalServer.Answer(context, 200, "file body")))
                {
                    await new WebClientDownloader().DownloadFileAsync(server.Url, targetFile, CancellationToken.None, reports.Add);
                }

                Assert.Equal("file body", File.ReadAllText(targetFile));
                // Progress is posted through the synchronization context and may come after the task ends.
                Assert.True(SpinWait.SpinUntil(() => reports.Contains(100), TimeSpan.FromSeconds(5)));
                // The final report must be 100, so no lower percentage may arrive after
                // completion.
                Assert.Equal(100, reports[reports.Count - 1]);
            }
            finally
            {
                File.Delete(targetFile);
            }
        }

        [Fact]
        public async Task DownloadFileAsync_Cancelled_EndsWithWebExceptionBeforeBodyIsComplete()
        {
            var targetFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            var partSent = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var cancellation = new CancellationTokenSource();
            try
            {
                using (var server = new LocalServer(context =>
                       {
                           // The handler announces 1000 bytes but sends only 10, which leaves the
                           // client waiting for the rest of the body.
                           context.Response.ContentLength64 = 1000;
                           context.Response.OutputStream.Write(new byte[10], 0, 10);
                           context.Response.OutputStream.Flush();
                           partSent.Set();
                           // The response is held open until the test releases it, for at most 30
                           // seconds.
                           release.Wait(TimeSpan.FromSeconds(30));
                           context.Response.Abort();
                       }))
                {
                    var download = new WebClientDownloader().DownloadFileAsync(server.Url, targetFile, cancellation.Token);
                    // Cancellation is requested only after the partial body has been flushed, so
                    // it hits a download that is in progress.
                    Assert.True(partSent.Wait(TimeSpan.FromSeconds(10)));

                    cancellation.Cancel();

                    // The download must finish within 10 seconds; because the server holds the
                    // response for up to 30, this shows that cancellation, not the server, ended
                    // it.
                    Assert.Same(download, await Task.WhenAny(download, Task.Delay(TimeSpan.FromSeconds(10))));
                    Assert.True(download.IsFaulted);
                    // Task.Exception is an AggregateException, and the test expects the
                    // cancellation inside it to appear as a WebException.
                    Assert.IsType<WebException>(download.Exception.InnerException);
                }
            }
            finally
            {
                // Releasing in finally lets the handler task finish even when an assertion failed.
                release.Set();
                File.Delete(targetFile);
            }
        }
    }
}
