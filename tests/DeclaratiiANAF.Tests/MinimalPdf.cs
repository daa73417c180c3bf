/*
 * Builds a PDF in memory from numbered objects: five fixed slots come first (catalog, page tree,
 * page, font, page content) so their numbers 1 to 5 are known, then a stream and file
 * specification per attachment, then optionally a signature and its form field. The catalog is
 * filled last because it needs the attachment name tree and the form entry. Objects are then
 * written in order, recording byte offsets for the cross-reference table and trailer.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace DeclaratiiANAF.Tests
{
    /// <summary>
    /// Scrie un PDF mic: o pagina de text, fisiere atasate (EmbeddedFiles) si, la cerere, un camp
    /// de semnatura semnat, cum sunt PDF-urile ANAF ale declaratiilor si recipisele.
    /// </summary>
    public static class MinimalPdf
    {
        public static byte[] Build(string textPagina, IList<KeyValuePair<string, byte[]>> atasamente, bool semnat = false)
        {
            var obiecte = new List<byte[]>();
            // Returns the 1-based object number, e.g. the first attachment stream gets 6 and its
            // file specification 7.
            int Adauga(byte[] corp) { obiecte.Add(corp); return obiecte.Count; }
            byte[] Ascii(string text) => Encoding.ASCII.GetBytes(text);
            for (int i = 0; i < 5; i++) Adauga(null);

            var nume = new StringBuilder();
            // Name tree keys must be sorted, hence the ordinal ordering of the attachment names.
            foreach (var atasament in atasamente.OrderBy(a => a.Key, System.StringComparer.Ordinal))
            {
                int flux = Adauga(Flux($"<< /Type /EmbeddedFile /Subtype /text#2Fxml /Length {atasament.Value.Length} >>", atasament.Value));
                string numeFisier = Sir(atasament.Key);
                int specificatie = Adauga(Ascii($"<< /Type /Filespec /F {numeFisier} /UF {numeFisier} /EF << /F {flux} 0 R >> >>"));
                nume.Append($"{numeFisier} {specificatie} 0 R ");
            }
            string acroForm = "", adnotari = "";
            if (semnat)
            {
                // ByteRange and Contents are constant values, independent of the bytes of the
                // written file.
                int semnatura = Adauga(Ascii("<< /Type /Sig /Filter /Adobe.PPKLite /SubFilter /adbe.pkcs7.detached /ByteRange [0 100 200 300] /Contents <3082000000> >>"));
                int camp = Adauga(Ascii($"<< /FT /Sig /T (Semnatura) /Type /Annot /Subtype /Widget /Rect [400 50 550 100] /F 4 /P 3 0 R /V {semnatura} 0 R >>"));
                acroForm = $" /AcroForm << /Fields [{camp} 0 R] /SigFlags 3 >>";
                adnotari = $" /Annots [{camp} 0 R]";
            }
            string numeAtasamente = atasamente.Count > 0 ? $" /Names << /EmbeddedFiles << /Names [{nume}] >> >>" : "";
            obiecte[0] = Ascii($"<< /Type /Catalog /Pages 2 0 R{numeAtasamente}{acroForm} >>");
            obiecte[1] = Ascii("<< /Type /Pages /Kids [3 0 R] /Count 1 >>");
            obiecte[2] = Ascii($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R{adnotari} >>");
            obiecte[3] = Ascii("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            // Each line becomes a text-show operator with a 16-unit step down between lines, e.g.
            // "a\nb" gives "(a) Tj 0 -16 Td (b) Tj".
            string randuri = string.Join(" 0 -16 Td ", textPagina.Split('\n').Select(rand => Sir(rand) + " Tj"));
            byte[] continut = Ascii($"BT /F1 12 Tf 72 770 Td {randuri} ET");
            obiecte[4] = Flux($"<< /Length {continut.Length} >>", continut);

            var pdf = new MemoryStream();
            void Scrie(byte[] octeti) => pdf.Write(octeti, 0, octeti.Length);
            Scrie(Ascii("%PDF-1.7\n"));
            var pozitii = new List<long>();
            for (int i = 0; i < obiecte.Count; i++)
            {
                pozitii.Add(pdf.Position);
                Scrie(Ascii($"{i + 1} 0 obj\n")); Scrie(obiecte[i]); Scrie(Ascii("\nendobj\n"));
            }
            long xref = pdf.Position;
            // Entry 0 is the required free entry, so the table and Size count objects plus one;
            // offsets are padded to ten digits.
            var tabel = new StringBuilder($"xref\n0 {obiecte.Count + 1}\n0000000000 65535 f \n");
            foreach (long pozitie in pozitii) tabel.Append($"{pozitie:D10} 00000 n \n");
            tabel.Append($"trailer\n<< /Size {obiecte.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            Scrie(Ascii(tabel.ToString()));
            return pdf.ToArray();
        }

        /// <summary>
        /// Wraps raw bytes between the dictionary with the stream keyword and endstream; the
        /// caller's Length must equal the data length.
        /// </summary>
        private static byte[] Flux(string dictionar, byte[] date)
        {
            var octeti = new MemoryStream();
            byte[] inceput = Encoding.ASCII.GetBytes(dictionar + "\nstream\n"), sfarsit = Encoding.ASCII.GetBytes("\nendstream");
            octeti.Write(inceput, 0, inceput.Length); octeti.Write(date, 0, date.Length); octeti.Write(sfarsit, 0, sfarsit.Length);
            return octeti.ToArray();
        }

        /// <summary>
        /// Backslashes are escaped before parentheses so the added backslashes are not doubled
        /// again, e.g. a(b) becomes (a\(b\)).
        /// </summary>
        private static string Sir(string text) => "(" + text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ")";
    }
}
