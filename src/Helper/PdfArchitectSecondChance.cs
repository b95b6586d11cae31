/*
 * Three outcomes; Skipped is zero, so an unset value reads as Skipped.
 */
namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public enum PdfArchitectSecondChance
    {
        Skipped = 0,
        Accepted,
        Declined
    }
}
