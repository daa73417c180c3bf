// Stand-in for Aspose.Pdf.Forms.Field from the paid Aspose.Pdf library, written from the program's
// calls (a form field's name and value); the values are read by PdfPig.
namespace Aspose.Pdf.Forms
{
    /// <summary>One terminal field of a document's form.</summary>
    public class Field
    {
        internal Field(string partialName, string fullName, string value)
        {
            PartialName = partialName ?? string.Empty;
            FullName = fullName ?? string.Empty;
            Value = value ?? string.Empty;
        }

        /// <summary>The field's own name (/T).</summary>
        public string PartialName { get; }

        /// <summary>The names of the field and its parents joined with dots.</summary>
        public string FullName { get; }

        /// <summary>The field's value as text; empty when the field has no value.</summary>
        public string Value { get; }
    }
}
