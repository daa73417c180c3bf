/*
 * Builds test inputs in ANAF formats. FolderNou creates a uniquely named folder under the temp
 * path. The string builders return XML text with their arguments spliced in unescaped. Xml,
 * PdfDeclaratie and Recipisa write files into a folder and return the full path. PDFs come from
 * MinimalPdf.Build: the declaration PDF carries the XML as an attachment named after the PDF with
 * an .xml extension, and the receipt carries only text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DeclaratiiANAF.Tests
{
    /// <summary>
    /// Fisiere de test in formatele ANAF: declaratii XML (spatiul de nume mfp:anaf:dgti:dNNN),
    /// PDF-ul declaratiei cu XML-ul atasat, recipisa PDF, factura UBL si raspunsul la incarcare.
    /// </summary>
    public static class Fisiere
    {
        public static string FolderNou()
        {
            // The name is "decl_" plus the first 8 hex digits of a new GUID; the "N" format has no
            // dashes. FullName gives the absolute path of the created folder.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "decl_" + Guid.NewGuid().ToString("N").Substring(0, 8))).FullName;
        }

        public static string D112(string cif, string denumire, int luna, int an, bool rectificativa = false)
        {
            // d_rec is 1 for a rectifying declaration and 0 otherwise. Values are inserted as-is,
            // so callers pass text without XML special characters.
            return $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><declaratieUnica xmlns=\"mfp:anaf:dgti:d112:declaratie:v9\" luna_r=\"{luna}\" an_r=\"{an}\" d_rec=\"{(rectificativa ? 1 : 0)}\" functie_declar=\"Administrator\">" +
                $"<angajator cif=\"{cif}\" den=\"{denumire}\" adrSoc=\"Bucuresti\" caen=\"6201\"/></declaratieUnica>";
        }

        public static string D300(string cui, string denumire, int luna, int an)
        {
            // Self-closing root with all data in attributes; tip_decont is fixed.
            return $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><declaratie300 xmlns=\"mfp:anaf:dgti:d300:declaratie:v8\" luna=\"{luna}\" an=\"{an}\" cui=\"{cui}\" den=\"{denumire}\" tip_decont=\"L\"/>";
        }

        public static string A4200(string cui, string denumire, int luna, int an, string idM)
        {
            // Same attribute layout as D300 plus idM.
            return $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><a4200 xmlns=\"mfp:anaf:dgti:a4200:declaratie:v1\" luna=\"{luna}\" an=\"{an}\" cui=\"{cui}\" den=\"{denumire}\" idM=\"{idM}\"/>";
        }

        public static string Factura(string cui, string denumire, string dataEmitere)
        {
            // The supplier's CUI is written into CompanyID with an RO prefix. dataEmitere goes
            // verbatim into IssueDate, so the caller supplies the date text.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\" xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\">" +
                $"<cbc:ID>F-1</cbc:ID><cbc:IssueDate>{dataEmitere}</cbc:IssueDate><cac:AccountingSupplierParty><cac:Party><cac:PartyTaxScheme><cbc:CompanyID>RO{cui}</cbc:CompanyID></cac:PartyTaxScheme>" +
                $"<cac:PartyLegalEntity><cbc:RegistrationName>{denumire}</cbc:RegistrationName></cac:PartyLegalEntity></cac:Party></cac:AccountingSupplierParty></Invoice>";
        }

        public static string RaspunsUpload(string index)
        {
            // Only index_incarcare varies. The response date and ExecutionStatus="0" are fixed.
            return $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><header xmlns=\"mfp:anaf:dgti:spv:respUploadFisier:v1\" dateResponse=\"202402101230\" ExecutionStatus=\"0\" index_incarcare=\"{index}\"/>";
        }

        public static string Xml(string folder, string nume, string continut)
        {
            string cale = Path.Combine(folder, nume);
            // Overwrites any existing file with the same name.
            File.WriteAllText(cale, continut);
            return cale;
        }

        public static string PdfDeclaratie(string folder, string nume, string xml, bool semnat)
        {
            string cale = Path.Combine(folder, nume);
            // For example, nume "a_feb.pdf" gives an attachment named "a_feb.xml". semnat is
            // passed through to the builder.
            File.WriteAllBytes(cale, MinimalPdf.Build("Declaratie", new[] { new KeyValuePair<string, byte[]>(Path.ChangeExtension(nume, ".xml"), Encoding.UTF8.GetBytes(xml)) }, semnat));
            return cale;
        }

        public static string Recipisa(string folder, string nume, string numar, string cui, string tip, int luna, int an, bool rectificativa = false, string idUnic = null)
        {
            string cale = Path.Combine(folder, nume);
            // Fixed submission date and company name. The period is written as month.year without
            // padding, for example 2.2024. Rectificativa is written as DA or NU.
            string text = $"RECIPISA\nNumar de inregistrare: {numar}\nData depunere: 25.02.2024 10:15:00\nCUI: {cui}\nDenumire: Firma\nTip declaratie: {tip}\nPerioada raportare: {luna}.{an}\nRectificativa: {(rectificativa ? "DA" : "NU")}\n" +
                (idUnic == null ? "" : $"ID unic: {idUnic}\n") + "Stare: Declaratia a fost depusa";
            // The receipt has no attachments, and the signed flag is left at the builder's
            // default.
            File.WriteAllBytes(cale, MinimalPdf.Build(text, new KeyValuePair<string, byte[]>[0]));
            return cale;
        }
    }
}
