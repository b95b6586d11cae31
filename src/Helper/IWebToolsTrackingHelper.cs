/*
 * Contract that asynchronously fetches parameters for a given editor, campaign and install id.
 */
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IWebToolsTrackingHelper
    {
        Task<WebToolsParameters> FetchParameters(PdfEditor pdfEditor, string campaign, string installId);
    }
}
