/*
 * Editor choices, each carrying a Description attribute with a readable name.
 */
using System.ComponentModel;

namespace taldario.PDFCreator.Setup.Shared
{
    public enum PdfEditor
    {
        [Description("PDF Architect")]
        PDFArchitect,
        [Description("Soda PDF Desktop")]
        SodaPDF
    }
}
