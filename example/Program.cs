/*
 * Command-line check of the web helpers. args[0] is the URL and args[1] the target file, so fewer
 * than two arguments throws. It sends one request with no proxy and returns 1 on failure;
 * otherwise it downloads the URL as a string, then to the file.
 */
using System;
using System.Threading;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace Example
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var url = args[0];
            var targetFile = args[1];

            var result = new WebRequestSender().SendRequest(url, null);
            if (!result.Success)
            {
                Console.WriteLine("Request failed, status " + (int)result.StatusCode + ": " + result.ErrorMessage);
                return 1;
            }
            Console.WriteLine("Request succeeded, status " + (int)result.StatusCode + ", content length " + result.Content.Length);

            var downloader = new WebClientDownloader();
            Console.WriteLine("Downloaded string length " + downloader.DownloadStringAsync(url).Result.Length);

            // Wait blocks until the file download ends and rethrows any failure wrapped in an
            // AggregateException.
            downloader.DownloadFileAsync(url, targetFile, CancellationToken.None, percent => Console.WriteLine("Progress " + percent + "%")).Wait();
            return 0;
        }
    }
}
