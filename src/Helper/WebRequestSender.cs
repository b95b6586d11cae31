/*
 * Sends a request to a URL with the default credentials and an optional proxy. It turns both a
 * received response and a failure while fetching it into a WebRequestResult, with the status code
 * and either the body or the error message.
 */
using taldario.PDFCreator.Setup.Shared.Interfaces;
using System;
using System.Net;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class WebRequestSender : IWebRequestSender
    {
        /// <summary>
        ///     Sends a request to the url with a usual web request sender
        /// </summary>
        /// <param name="url"></param>
        /// <param name="proxyInfo"></param>
        /// <returns></returns>
        public WebRequestResult SendRequest(string url, ProxyInfo proxyInfo)
        {
            var webRequest = WebRequest.Create(url);
            webRequest.Credentials = CredentialCache.DefaultCredentials;

            // A proxy is set only when proxy info with a non-empty URL is given; otherwise the
            // request keeps the system default proxy.
            if (proxyInfo != null && 
                !string.IsNullOrEmpty(proxyInfo.Url))
            {
                webRequest.Proxy = new WebProxy(proxyInfo.Url){Credentials = proxyInfo.Credentials};
            }

            try
            {
                using (var myWebResponse = (HttpWebResponse) webRequest.GetResponse())
                {
                    //only read if there is any return stream
                    var content = "";
                    // ContentLength is -1 when the length is unknown, so only an explicit zero
                    // skips reading and leaves the content empty.
                    if (myWebResponse.ContentLength != 0)
                    {
                        using (var stream = myWebResponse.GetResponseStream())
                        {
                            using (var reader = new System.IO.StreamReader(stream))
                            {
                                content = reader.ReadToEnd();
                            }
                        }
                    }

                    return WebRequestResult.CreateSuccess(myWebResponse.StatusCode, content);
                }
            }
            catch (WebException webException)
            {
                var statusCode = default(HttpStatusCode); //use 0 as an invalid code, as this action should not ask for a code

                // GetResponse throws a WebException for error statuses such as 404, and the
                // response attached to it supplies the real code.
                if (webException.Response != null)
                {
                    statusCode = ((HttpWebResponse)webException.Response).StatusCode;
                    // Closing the error response releases its underlying connection, since it is
                    // not disposed elsewhere.
                    webException.Response.Close();
                }

                return WebRequestResult.CreateError(webException.Message, statusCode);
            }
            catch (Exception e)
            {
                // Any other failure gives status code 0 and the exception's message.
                return WebRequestResult.CreateError(e.Message, default(HttpStatusCode));
            }
        }
    }
}
