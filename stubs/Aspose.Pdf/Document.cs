// Stand-in for Aspose.Pdf.Document from the paid Aspose.Pdf library, written from the calls the
// program makes (open a file, read attachments, pages, text, form fields, dispose); the work is
// handed on to PdfPig.
using System;
using System.IO;
using UglyToad.PdfPig;

namespace Aspose.Pdf
{
    /// <summary>
    /// A PDF document opened from a file. The whole file is read into memory when the document is
    /// opened, so the file on disk is not kept locked and may be moved or deleted meanwhile.
    /// </summary>
    public class Document : IDisposable
    {
        private readonly PdfDocument pdfDocument;
        private readonly byte[] fileBytes;
        private EmbeddedFileCollection embeddedFiles;
        private PageCollection pages;
        private Forms.Form form;

        /// <summary>
        /// Opens the PDF file at the given path. Throws when the file is missing or is not a PDF.
        /// </summary>
        public Document(string filename)
        {
            if (filename == null)
                throw new ArgumentNullException(nameof(filename));

            fileBytes = File.ReadAllBytes(filename);
            pdfDocument = PdfDocument.Open(fileBytes, new ParsingOptions
            {
                UseLenientParsing = true,
                SkipMissingFonts = true
            });
        }

        /// <summary>The files attached to the document (the /EmbeddedFiles name tree).</summary>
        public EmbeddedFileCollection EmbeddedFiles
        {
            get
            {
                if (embeddedFiles == null)
                    embeddedFiles = new EmbeddedFileCollection(pdfDocument);
                return embeddedFiles;
            }
        }

        /// <summary>The pages of the document, numbered from 1.</summary>
        public PageCollection Pages
        {
            get
            {
                if (pages == null)
                    pages = new PageCollection(pdfDocument);
                return pages;
            }
        }

        /// <summary>The interactive form (AcroForm) of the document; empty when there is none.</summary>
        public Forms.Form Form
        {
            get
            {
                if (form == null)
                    form = new Forms.Form(pdfDocument);
                return form;
            }
        }

        /// <summary>The raw bytes of the file, for the checks that look at the file itself.</summary>
        internal byte[] FileBytes => fileBytes;

        public void Dispose()
        {
            pdfDocument.Dispose();
        }
    }
}
