/*
 * Wraps a read-only string-to-string dictionary as IWebToolsParameters, storing the given
 * reference itself without copying, including null.
 */
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class WebToolsParameters : IWebToolsParameters
    {
        public WebToolsParameters(IReadOnlyDictionary<string, string> parameters)
        {
            Parameters = parameters;
        }

        public IReadOnlyDictionary<string, string> Parameters { get; }
    }
}
