/*
 * Setup modes; Interactive is zero and so the enum's default value.
 */
namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public enum SetupMode
    {
        Interactive = 0,
        Silent,
        VerySilent
    }
}
