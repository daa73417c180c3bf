// Stand-in for Aspose.Pdf.Forms.Form from the paid Aspose.Pdf library, written from the program's
// calls (the form fields of a document and whether one is a signature); the AcroForm is read by
// PdfPig.
using System.Collections;
using System.Collections.Generic;
using UglyToad.PdfPig;
using UglyToad.PdfPig.AcroForms;
using UglyToad.PdfPig.AcroForms.Fields;

namespace Aspose.Pdf.Forms
{
    /// <summary>
    /// The interactive form (AcroForm) of a document: its terminal fields, with nested fields
    /// flattened and named by their full dotted name. A document without a form has no fields.
    /// </summary>
    public class Form : IEnumerable<Field>
    {
        private readonly List<Field> fields = new List<Field>();

        internal Form(PdfDocument pdfDocument)
        {
            if (pdfDocument.TryGetForm(out AcroForm acroForm))
            {
                foreach (AcroFieldBase rootField in acroForm.Fields)
                    AddTerminalFields(rootField, null);
            }
        }

        public Field[] Fields => fields.ToArray();

        public int Count => fields.Count;

        public IEnumerator<Field> GetEnumerator() => fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private void AddTerminalFields(AcroFieldBase field, string parentName)
        {
            string partialName = field.Information?.PartialName;
            string fullName = string.IsNullOrEmpty(parentName)
                ? partialName
                : string.IsNullOrEmpty(partialName) ? parentName : parentName + "." + partialName;

            if (field is AcroNonTerminalField nonTerminal)
            {
                foreach (AcroFieldBase child in nonTerminal.Children)
                    AddTerminalFields(child, fullName);
                return;
            }

            if (field.FieldType == AcroFieldType.Signature)
                fields.Add(new SignatureField(partialName, fullName, field.Dictionary));
            else
                fields.Add(new Field(partialName, fullName, ReadValue(field)));
        }

        private static string ReadValue(AcroFieldBase field)
        {
            switch (field)
            {
                case AcroTextField text:
                    return text.Value ?? string.Empty;
                case AcroCheckboxField checkbox:
                    return checkbox.CurrentValue?.Data ?? string.Empty;
                default:
                    return field.GetFieldValue().Value ?? string.Empty;
            }
        }
    }
}
