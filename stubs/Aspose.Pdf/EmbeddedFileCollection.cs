// Stand-in for Aspose.Pdf.EmbeddedFileCollection from the paid Aspose.Pdf library, written from
// the program's calls (count, index, enumerate the attachments); the reading is done by PdfPig.
using System;
using System.Collections;
using System.Collections.Generic;
using UglyToad.PdfPig;

namespace Aspose.Pdf
{
    /// <summary>
    /// The files attached to a document. As in Aspose, the indexer counts from 1.
    /// </summary>
    public class EmbeddedFileCollection : IEnumerable<FileSpecification>
    {
        private readonly List<FileSpecification> files = new List<FileSpecification>();

        internal EmbeddedFileCollection(PdfDocument pdfDocument)
        {
            if (pdfDocument.Advanced.TryGetEmbeddedFiles(out var embeddedFiles))
            {
                foreach (var embeddedFile in embeddedFiles)
                    files.Add(new FileSpecification(embeddedFile));
            }
        }

        public int Count => files.Count;

        /// <summary>The attachment at the given position, counting from 1.</summary>
        public FileSpecification this[int index]
        {
            get
            {
                if (index < 1 || index > files.Count)
                    throw new IndexOutOfRangeException($"Embedded file index {index} is outside 1..{files.Count}.");
                return files[index - 1];
            }
        }

        public IEnumerator<FileSpecification> GetEnumerator() => files.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
