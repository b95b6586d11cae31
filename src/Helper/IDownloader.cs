/*
 * Contract for fetching a URL either as a string or into a file, with cancellation and optional
 * percentage progress.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IDownloader
    {
        Task<string> DownloadStringAsync(string url);

        Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null);
    }
}
