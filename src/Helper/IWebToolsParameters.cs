/*
 * Exposes a read-only string-to-string map of parameters to callers.
 */
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IWebToolsParameters
    {
        IReadOnlyDictionary<string, string> Parameters { get; }
    }
}
