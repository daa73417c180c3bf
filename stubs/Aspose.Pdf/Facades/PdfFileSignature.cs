// Stand-in for Aspose.Pdf.Facades.PdfFileSignature from the paid Aspose.Pdf library, written from
// the program's need to tell whether a PDF is signed; the form is read by PdfPig and the file
// bytes are searched for a signature dictionary.
using System.Linq;
using System.Text;
using Aspose.Pdf.Forms;

namespace Aspose.Pdf.Facades
{
    /// <summary>Signature checks on an opened document.</summary>
    public class PdfFileSignature
    {
        private readonly Document document;

        public PdfFileSignature(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// True when the document carries at least one signature: a form signature field with a
        /// value, or (for files whose form PdfPig cannot follow, e.g. signatures added in an
        /// incremental update) a signature dictionary in the file, recognised by its /ByteRange
        /// entry, which every PDF signature dictionary has and which is always written uncompressed.
        /// </summary>
        public bool ContainsSignature()
        {
            if (document.Form.OfType<SignatureField>().Any(field => field.IsSigned))
                return true;

            return ContainsByteRange(document.FileBytes);
        }

        private static bool ContainsByteRange(byte[] fileBytes)
        {
            byte[] marker = Encoding.ASCII.GetBytes("/ByteRange");
            for (int start = 0; start <= fileBytes.Length - marker.Length; start++)
            {
                int matched = 0;
                while (matched < marker.Length && fileBytes[start + matched] == marker[matched])
                    matched++;
                if (matched == marker.Length)
                    return true;
            }
            return false;
        }
    }
}
