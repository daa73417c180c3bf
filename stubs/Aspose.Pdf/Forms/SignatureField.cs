// Stand-in for Aspose.Pdf.Forms.SignatureField from the paid Aspose.Pdf library, written from the
// program's need to tell whether a PDF is signed; the field dictionary comes from PdfPig.
using UglyToad.PdfPig.Tokens;

namespace Aspose.Pdf.Forms
{
    /// <summary>
    /// A signature field (/FT /Sig). It is signed when its value (/V) holds a signature dictionary;
    /// an empty signature field is only a place where a signature may be put.
    /// </summary>
    public class SignatureField : Field
    {
        internal SignatureField(string partialName, string fullName, DictionaryToken fieldDictionary)
            : base(partialName, fullName, string.Empty)
        {
            IsSigned = fieldDictionary != null && fieldDictionary.ContainsKey(NameToken.V);
        }

        /// <summary>True when the field carries a signature (has a /V entry).</summary>
        public bool IsSigned { get; }
    }
}
