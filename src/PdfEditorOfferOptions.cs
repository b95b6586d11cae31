/*
 * Offer options with explicit values; no member has the value 1.
 */
namespace taldario.PDFCreator.Setup.Shared
{
    public enum PdfEditorOfferOptions
    {
        NoPdfEditor = 0,
        Included = 2,
        Mandatory = 3
    }
}
