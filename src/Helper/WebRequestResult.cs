/*
 * Immutable outcome of a web request. The constructor is private, so instances come only from the
 * two factory methods. A success carries content and a null error message. An error carries a
 * message and null content, but still keeps a status code.
 */
using System.Net;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class WebRequestResult
    {
        private WebRequestResult(bool success, HttpStatusCode statusCode, string content, string errorMessage)
        {
            Success = success;
            StatusCode = statusCode;
            Content = content;
            ErrorMessage = errorMessage;
        }

        public bool Success { get; }
        public HttpStatusCode StatusCode { get; }
        public string Content { get; }
        public string ErrorMessage { get; }

        public static WebRequestResult CreateSuccess(HttpStatusCode statusCode, string content)
        {
            return new WebRequestResult(true, statusCode, content, null);
        }

        /// <summary>
        /// The status code is the second argument here, the reverse of CreateSuccess's order.
        /// </summary>
        public static WebRequestResult CreateError(string errorMessage, HttpStatusCode statusCode)
        {
            return new WebRequestResult(false, statusCode, null, errorMessage);
        }
    }
}
