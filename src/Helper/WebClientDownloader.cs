using System.Net;
using System;
using System.Threading.Tasks;
using System.Threading;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class WebClientDownloader : IDownloader
    {

        public Task<string> DownloadStringAsync(string url)
        {
            var webClient = new WebClient();
            var downloadTask = webClient.DownloadStringTaskAsync(url);
            downloadTask.ContinueWith(task => webClient.Dispose());
            return downloadTask;
        }

        public Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null)
        {
            var webClient = new WebClient();
            // Progress is reported as a whole percentage; without a callback the events are
            // ignored.
            webClient.DownloadProgressChanged += (sender, args) => { progressAction?.Invoke(args.ProgressPercentage); };

            // Cancelling aborts the running download via CancelAsync, so the returned task ends
            // cancelled; the registration and the client are released once the download ends.
            var registration = cancellationToken.Register(() => webClient.CancelAsync());
            var downloadTask = webClient.DownloadFileTaskAsync(url, targetFile);
            downloadTask.ContinueWith(task => { registration.Dispose(); webClient.Dispose(); });
            return downloadTask;
        }
    }
}
