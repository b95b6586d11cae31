/*
 * Contract that runs an install check from the given properties and returns its result.
 */
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface IInstallCheckHelper
    {
        InstallCheckResult RunInstallCheck(InstallCheckProperties installCheckProperties);
    }
}
