// Stand-in for Aspose.Pdf.Page from the paid Aspose.Pdf library, written from the program's calls
// (the page number and the text of the page); the text is extracted by PdfPig.
using Aspose.Pdf.Text;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace Aspose.Pdf
{
    /// <summary>One page of a document.</summary>
    public class Page
    {
        private readonly PdfDocument pdfDocument;

        internal Page(PdfDocument pdfDocument, int number)
        {
            this.pdfDocument = pdfDocument;
            Number = number;
        }

        /// <summary>The page number, counting from 1.</summary>
        public int Number { get; }

        /// <summary>Extracts the text of this page into the absorber.</summary>
        public void Accept(TextAbsorber absorber)
        {
            absorber.Visit(new[] { ExtractText() });
        }

        /// <summary>
        /// The page text in content order, with words separated by spaces and lines by line breaks.
        /// </summary>
        internal string ExtractText()
        {
            return ContentOrderTextExtractor.GetText(pdfDocument.GetPage(Number), true);
        }
    }
}
