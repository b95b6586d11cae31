/*
 * Contract offering two shutdown calls, one of them taking a timeout.
 */
using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IPDFCreatorStandbyHelper
    {
        void ShutdownAsync();
        void Shutdown(TimeSpan timeout);
    }
}
