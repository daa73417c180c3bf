// Stand-in for ControlLibrary2015.AsposeExtensions from the maker's library ControlLibrary2015
// (which we do not have), written from the program's calls: PDF checks done through Aspose.Pdf
// (here the Aspose.Pdf stand-in, which hands on to PdfPig).
using System;
using Aspose.Pdf;
using Aspose.Pdf.Facades;

namespace ControlLibrary2015
{
    public static class AsposeExtensions
    {
        /// <summary>
        /// True when the PDF at <paramref name="pdfPath"/> is digitally signed: it has a signature
        /// form field holding a signature, or a signature dictionary (/ByteRange) in the file. A file
        /// that is missing or cannot be read as a PDF is not signed.
        /// </summary>
        public static bool HasSignature(string pdfPath)
        {
            try
            {
                using (var document = new Document(pdfPath))
                    return new PdfFileSignature(document).ContainsSignature();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
