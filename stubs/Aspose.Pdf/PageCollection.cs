// Stand-in for Aspose.Pdf.PageCollection from the paid Aspose.Pdf library, written from the
// program's calls (Count, Accept a text absorber); the pages are read by PdfPig.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aspose.Pdf.Text;
using UglyToad.PdfPig;

namespace Aspose.Pdf
{
    /// <summary>
    /// The pages of a document. As in Aspose, the indexer counts from 1.
    /// </summary>
    public class PageCollection : IEnumerable<Page>
    {
        private readonly PdfDocument pdfDocument;

        internal PageCollection(PdfDocument pdfDocument)
        {
            this.pdfDocument = pdfDocument;
        }

        public int Count => pdfDocument.NumberOfPages;

        /// <summary>The page with the given number, counting from 1.</summary>
        public Page this[int index]
        {
            get
            {
                if (index < 1 || index > Count)
                    throw new IndexOutOfRangeException($"Page number {index} is outside 1..{Count}.");
                return new Page(pdfDocument, index);
            }
        }

        /// <summary>Extracts the text of every page into the absorber, pages in order.</summary>
        public void Accept(TextAbsorber absorber)
        {
            absorber.Visit(this.Select(page => page.ExtractText()));
        }

        public IEnumerator<Page> GetEnumerator()
        {
            for (int number = 1; number <= Count; number++)
                yield return new Page(pdfDocument, number);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
