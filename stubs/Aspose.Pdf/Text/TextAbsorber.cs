// Stand-in for Aspose.Pdf.Text.TextAbsorber from the paid Aspose.Pdf library, written from the
// program's calls (Accept it on the pages, then read Text); the text comes from PdfPig.
using System;
using System.Collections.Generic;

namespace Aspose.Pdf.Text
{
    /// <summary>
    /// Collects the text of the pages it is accepted on. Each Accept call replaces Text with the
    /// text of the pages visited by that call; pages are separated by a line break.
    /// </summary>
    public class TextAbsorber
    {
        public TextAbsorber()
        {
            Text = string.Empty;
        }

        /// <summary>The text extracted by the last Accept call.</summary>
        public string Text { get; private set; }

        internal void Visit(IEnumerable<string> pageTexts)
        {
            Text = string.Join(Environment.NewLine, pageTexts);
        }
    }
}
