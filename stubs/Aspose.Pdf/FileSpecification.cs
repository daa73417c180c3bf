// Stand-in for Aspose.Pdf.FileSpecification from the paid Aspose.Pdf library, written from the
// program's calls (Name and Contents of an attachment); the bytes come from PdfPig.
using System.IO;
using System.Linq;
using UglyToad.PdfPig.Content;

namespace Aspose.Pdf
{
    /// <summary>
    /// One attached file: its file name and its (already decoded) contents.
    /// </summary>
    public class FileSpecification
    {
        private readonly byte[] contents;

        internal FileSpecification(EmbeddedFile embeddedFile)
        {
            Name = GetFileName(embeddedFile);
            contents = embeddedFile.Bytes.ToArray();
        }

        /// <summary>
        /// The file name: the file specification's file name (/UF or /F), or else the name under
        /// which the file is listed in the document's /EmbeddedFiles name tree.
        /// </summary>
        public string Name { get; }

        /// <summary>A new read-only stream over the file's contents, positioned at the start.</summary>
        public Stream Contents => new MemoryStream(contents, false);

        private static string GetFileName(EmbeddedFile embeddedFile)
        {
            if (!string.IsNullOrEmpty(embeddedFile.FileSpecification))
                return embeddedFile.FileSpecification;
            return embeddedFile.Name;
        }
    }
}
