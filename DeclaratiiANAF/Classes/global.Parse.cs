/*
 * Turns a file on disk into an IFileInfoPDF. ParseFile picks a reader by extension (PDF, ZIP, or
 * XML/XDP), and every declaration XML ends up in ParseXmlDeclaratie. The declaration type comes
 * from GetTipDeclaratie and must be a key of listaDeclaratii. Each key's DeclaratieInfo supplies
 * delegates that read the firm name and the period, plus an optional type-specific step. A PDF
 * without a recognized attached XML is read as text to detect an ANAF receipt, and an upload
 * response takes its firm and period from the invoice stored next to it. Exceptions are logged and
 * mark the result invalid instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using ControlLibrary2015;

namespace DeclaratiiANAF.Classes
{
    /// <summary>
    /// Ce se citeste dintr-un fisier: declaratie (XML, XDP, PDF cu XML-ul atasat, ZIP), recipisa
    /// (PDF) sau raspunsul ANAF la incarcarea unei facturi electronice.
    /// </summary>
    public class FileInfoPDF : IFileInfoPDF
    {
        /// <summary>
        /// These start as empty strings. declaratieTip, luna, an, IDUnic and dataRecipisa start
        /// null and stay null unless a parser sets them.
        /// </summary>
        public string cif { get; set; } = "";
        public string denumireFirma { get; set; } = "";
        public string declaratieTip { get; set; }
        public string luna { get; set; }
        public string an { get; set; }
        public bool isRectificativa { get; set; }
        public string idRecipisa { get; set; } = "";
        public string dataRecipisa { get; set; }
        public string stareRecipisa { get; set; } = "";
        public string filePathRecipisa { get; set; } = "";
        public string filePathXdp { get; set; } = "";
        public bool isSigned { get; set; }
        /// <summary>
        /// This is the extension, lowercased and without the dot; for example "a.PDF" gives "pdf".
        /// ParseFile switches on it.
        /// </summary>
        public string fileType { get; set; }
        public bool fileIsInvalid { get; set; }
        public string IDUnic { get; set; }
        public ETipDocument TipDocument { get; set; }
        public string FilePath { get; set; }

        public string DestinationFolder { get { return Path.GetDirectoryName(FilePath); } }

        public Image Image
        {
            get
            {
                // Any document that is not a declaration gets the ANAF image. Among declarations,
                // being signed outranks the file type, and every type other than pdf (xml, xdp,
                // zip) shows the XML image.
                if (TipDocument != ETipDocument.Declaratie) return @global.bmp_Anaf;
                if (isSigned) return @global.bmp_PdfSigned;
                return fileType == "pdf" ? @global.bmp_Pdf : @global.bmp_Xml;
            }
        }

        public string FileType { get { return fileType; } }
    }

    public static partial class @global
    {
        /// <summary>
        /// The keys are uppercase type codes. Both GetTipDeclaratie and ParseRecipisa accept a type
        /// only when it is one of these keys.
        /// </summary>
        public static Dictionary<string, DeclaratieInfo> listaDeclaratii = CreeazaListaDeclaratii();

        /// <summary>
        /// Tipul unei declaratii ANAF vine din spatiul de nume al radacinii XML-ului
        /// (mfp:anaf:dgti:d112:declaratie:v5 da D112), iar al facturii UBL din ultimul segment
        /// (urn:oasis:names:specification:ubl:schema:xsd:Invoice-2 da INVOICE-2).
        /// </summary>
        private static Dictionary<string, DeclaratieInfo> CreeazaListaDeclaratii()
        {
            var lista = new Dictionary<string, DeclaratieInfo>();
            var denumiri = new Dictionary<string, string>
            {
                { "D100", "Declaratie privind obligatiile de plata la bugetul de stat" },
                { "D101", "Declaratie privind impozitul pe profit" },
                { "D112", "Declaratie privind obligatiile de plata a contributiilor sociale" },
                { "D205", "Declaratie informativa privind impozitul retinut la sursa" },
                { "D212", "Declaratia unica privind impozitul pe venit si contributiile sociale" },
                { "D300", "Decont de taxa pe valoarea adaugata" },
                { "D390", "Declaratie recapitulativa privind livrarile/achizitiile intracomunitare" },
                { "D394", "Declaratie informativa privind livrarile/prestarile si achizitiile" },
                { "D406", "Fisierul standard de control fiscal SAF-T" },
                { "A4200", "Formular 4200" },
                { "INVOICE-2", "Factura electronica" },
            };
            // Every type gets the shared period reader and a name reader. The name lambda looks up
            // lista[key].Variatii_Denumire each time it runs. Since C# 5 each foreach iteration
            // has its own denumire, so every lambda keeps its own key.
            foreach (var denumire in denumiri)
            {
                lista.Add(denumire.Key, new DeclaratieInfo
                {
                    Nume = denumire.Value,
                    GetPerioada = CitestePerioada,
                    GetDenumire = xmlDoc => CitesteAtribut(xmlDoc, lista[denumire.Key].Variatii_Denumire),
                });
            }
            // A4200: mai multe declaratii pot avea aceeasi firma si perioada, se deosebesc prin idM
            lista["A4200"].Parse = (xmlDoc, fileInfo) =>
            {
                // IDUnic is the first non-empty idM attribute anywhere in the document, or null
                // when there is none.
                fileInfo.IDUnic = CitesteAtribut(xmlDoc, new List<string> { "idM" });
                return true;
            };
            // ParseXmlDeclaratie runs this after the generic readers, so the invoice's supplier,
            // issue month and year replace whatever those readers found.
            lista["INVOICE-2"].Parse = CitesteFactura;
            return lista;
        }

        private static string CitesteAtribut(XmlDocument xmlDoc, List<string> variatii)
        {
            // Elements are visited root first, then descendants in document order, and the names
            // are tried in list order on each element. An earlier element therefore wins over a
            // preferred name on a later one: with {"luna_r","luna"}, a root luna="3" beats a child
            // luna_r="4". Blank values are skipped.
            foreach (XmlElement element in xmlDoc.DocumentElement.SelectNodes("descendant-or-self::*"))
                foreach (string nume in variatii)
                    if (element.HasAttribute(nume) && element.GetAttribute(nume).Trim() != "")
                        return element.GetAttribute(nume).Trim();
            return null;
        }

        private static Perioada CitestePerioada(XmlDocument xmlDoc)
        {
            Perioada perioada = new Perioada();
            // The _r names take priority over the plain ones only when both sit on the same
            // element.
            perioada.luna = CitesteAtribut(xmlDoc, new List<string> { "luna_r", "luna" });
            perioada.an = CitesteAtribut(xmlDoc, new List<string> { "an_r", "an" });
            // The month is left-padded with '0' to two characters, so "3" becomes "03" and "11" is
            // unchanged.
            if (perioada.luna != null) perioada.luna = VFP.PADL(perioada.luna, 2, '0');
            return perioada;
        }

        /// <summary>
        /// Factura UBL: furnizorul da firma, data emiterii da luna si anul, numarul da IDUnic.
        /// </summary>
        private static bool CitesteFactura(XmlDocument xmlDoc, IFileInfoPDF fileInfo)
        {
            var ns = new XmlNamespaceManager(xmlDoc.NameTable);
            ns.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            ns.AddNamespace("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            XmlNode furnizor = xmlDoc.DocumentElement.SelectSingleNode("cac:AccountingSupplierParty/cac:Party", ns);
            XmlNode dataEmitere = xmlDoc.DocumentElement.SelectSingleNode("cbc:IssueDate", ns);
            // Without a supplier party or an issue date, nothing is set here, so the values from
            // the generic readers remain.
            if (furnizor == null || dataEmitere == null)
                return false;
            // The tax-scheme CompanyID is preferred over the legal-entity one. When neither exists
            // the result is "".
            string cif = furnizor.SelectSingleNode("cac:PartyTaxScheme/cbc:CompanyID", ns)?.InnerText
                ?? furnizor.SelectSingleNode("cac:PartyLegalEntity/cbc:CompanyID", ns)?.InnerText ?? "";
            // A leading "RO" is removed in any case and the result is trimmed. For example "RO123"
            // becomes "123", and "ro 123" becomes " 123" and then "123".
            fileInfo.cif = Regex.Replace(cif, "^RO", "", RegexOptions.IgnoreCase).Trim();
            fileInfo.denumireFirma = furnizor.SelectSingleNode("cac:PartyLegalEntity/cbc:RegistrationName", ns)?.InnerText ?? "";
            // Numarul facturii deosebeste facturile aceleiasi firme din aceeasi luna (nu sunt duplicate)
            fileInfo.IDUnic = xmlDoc.DocumentElement.SelectSingleNode("cbc:ID", ns)?.InnerText.Trim();
            // The trimmed issue date must be exactly yyyy-MM-dd. Any other form throws, and
            // ParseFile then marks the file invalid. The MM part becomes luna and the yyyy part
            // becomes an.
            DateTime data = DateTime.ParseExact(dataEmitere.InnerText.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            fileInfo.luna = data.ToString("MM");
            fileInfo.an = data.ToString("yyyy");
            return true;
        }

        public static string GetTipDeclaratie(XmlDocument xmlDoc)
        {
            string spatiuNume = xmlDoc.DocumentElement.NamespaceURI;
            string[] segmente = spatiuNume.Split(':');
            // The fourth segment is used only for namespaces starting "mfp:anaf:dgti:" that have
            // at least four segments; otherwise the last segment is used. A UBL credit note ending
            // in "CreditNote-2" becomes "CREDITNOTE-2", which is not a key, so the result is null.
            string tip = spatiuNume.StartsWith("mfp:anaf:dgti:") && segmente.Length > 3 ? segmente[3] : segmente.Last();
            tip = tip.ToUpper();
            return listaDeclaratii.ContainsKey(tip) ? tip : null;
        }

        /// <summary>
        /// Completeaza fileInfo dintr-un XML de declaratie; false cand tipul nu este cunoscut.
        /// </summary>
        public static bool ParseXmlDeclaratie(XmlDocument xmlDoc, IFileInfoPDF fileInfo)
        {
            string tip = GetTipDeclaratie(xmlDoc);
            // An unknown type returns before fileInfo is touched. That lets ZIP and PDF callers
            // try the next XML without leftovers from a failed attempt.
            if (tip == null) return false;
            DeclaratieInfo info = listaDeclaratii[tip];
            fileInfo.declaratieTip = tip;
            fileInfo.TipDocument = ETipDocument.Declaratie;
            fileInfo.cif = CitesteAtribut(xmlDoc, info.Variatii_CodFiscal) ?? "";
            fileInfo.denumireFirma = info.GetDenumire(xmlDoc) ?? "";
            Perioada perioada = info.GetPerioada(xmlDoc);
            fileInfo.luna = perioada.luna;
            fileInfo.an = perioada.an;
            // The document counts as a rectification only when the first non-blank d_rec attribute
            // is exactly "1".
            fileInfo.isRectificativa = CitesteAtribut(xmlDoc, new List<string> { "d_rec" }) == "1";
            // The type-specific step runs last so it can overwrite the generic fields (INVOICE-2)
            // or add IDUnic (A4200). Its bool result is not used.
            info.Parse(xmlDoc, fileInfo);
            return true;
        }

        private static XmlDocument LoadXml(string continut)
        {
            var xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the text loads.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(continut);
            return xmlDoc;
        }

        /// <summary>
        /// Un .xdp (formular XFA salvat) tine XML-ul declaratiei sub xfa:datasets/xfa:data.
        /// </summary>
        private static XmlDocument ExtrageDinXdp(XmlDocument xmlDoc)
        {
            // Matching by local-name() finds the data node whatever the XFA prefix or namespace,
            // and the first child element under it is loaded as a new document. When no data node
            // exists, the input comes back unchanged, so plain .xml files pass straight through.
            XmlNode date = xmlDoc.SelectSingleNode("//*[local-name()='datasets']/*[local-name()='data']/*");
            return date == null ? xmlDoc : LoadXml(date.OuterXml);
        }

        /// <summary>
        /// Analizeaza un fisier. Un tip de declaratie gol inseamna ca fisierul nu este nici
        /// declaratie, nici recipisa; fileIsInvalid ca fisierul nu a putut fi citit deloc.
        /// verificaSemnatura cere si verificarea semnaturii unui PDF.
        /// </summary>
        public static IFileInfoPDF ParseFile(string filePath, bool verificaSemnatura)
        {
            FileInfoPDF fileInfo = new FileInfoPDF();
            fileInfo.FilePath = filePath;
            // Extensions with no case below parse nothing: the result has a null declaratieTip and
            // fileIsInvalid stays false.
            fileInfo.fileType = Path.GetExtension(filePath).TrimStart('.').ToLower();
            try
            {
                switch (fileInfo.fileType)
                {
                    case "pdf":
                        ParsePdf(filePath, verificaSemnatura, fileInfo);
                        break;
                    case "zip":
                        using (ZipArchive arhiva = ZipFile.OpenRead(filePath))
                        {
                            // Arhiva raspuns ANAF (factura cu semnatura_*.xml) este recipisa facturii, nu o declaratie noua
                            if (arhiva.Entries.Any(e => e.Name.ToLower().StartsWith("semnatura_")))
                                break;
                            // XML entries are tried in archive order and the first known
                            // declaration stops the loop. An entry that is not well-formed XML
                            // throws, and the whole file becomes invalid.
                            foreach (ZipArchiveEntry intrare in arhiva.Entries.Where(e => e.Name.ToLower().EndsWith(".xml")))
                            {
                                using (StreamReader sr = new StreamReader(intrare.Open()))
                                    if (ParseXmlDeclaratie(LoadXml(sr.ReadToEnd()), fileInfo))
                                        break;
                            }
                        }
                        break;
                    case "xml":
                    case "xdp":
                        XmlDocument xmlDoc = ExtrageDinXdp(LoadXml(File.ReadAllText(filePath)));
                        // Upload responses are recognized by a root namespace containing
                        // "respUploadFisier". For other XML the false result of ParseXmlDeclaratie
                        // is ignored, so unknown XML leaves declaratieTip null without marking the
                        // file invalid.
                        if (xmlDoc.DocumentElement.NamespaceURI.Contains("respUploadFisier"))
                            ParseRaspunsUpload(xmlDoc, fileInfo);
                        else
                            ParseXmlDeclaratie(xmlDoc, fileInfo);
                        break;
                }
            }
            catch (Exception ex)
            {
                // declaratieTip is cleared so a file that failed halfway does not look like a
                // declaration. Other fields may keep values set before the exception.
                fileInfo.fileIsInvalid = true;
                fileInfo.declaratieTip = null;
                LogError(new Exception($"Eroare citire {filePath}", ex));
            }
            return fileInfo;
        }

        private static void ParsePdf(string filePath, bool verificaSemnatura, FileInfoPDF fileInfo)
        {
            using (Aspose.Pdf.Document document = new Aspose.Pdf.Document(filePath))
            {
                // Non-XML attachments are skipped, and the first XML attachment that is a known
                // declaration wins. A malformed XML attachment throws and ends the parse in
                // ParseFile's catch.
                foreach (Aspose.Pdf.FileSpecification atasament in document.EmbeddedFiles)
                {
                    if (!atasament.Name.ToLower().EndsWith(".xml")) continue;
                    using (StreamReader sr = new StreamReader(atasament.Contents))
                    {
                        if (ParseXmlDeclaratie(LoadXml(sr.ReadToEnd()), fileInfo))
                        {
                            if (verificaSemnatura)
                                fileInfo.isSigned = AsposeExtensions.HasSignature(filePath);
                            return;
                        }
                    }
                }
                // Text from every page is extracted only when no attachment was a declaration;
                // receipt detection then works on that text.
                var textAbsorber = new Aspose.Pdf.Text.TextAbsorber();
                document.Pages.Accept(textAbsorber);
                ParseRecipisa(textAbsorber.Text, fileInfo);
            }
        }

        private static string CitesteEticheta(string text, string eticheta)
        {
            // The pattern is the label, optional spaces, a colon, then the value lazily up to the
            // line end; Multiline lets $ match at each line end. For example "CUI : 123\r\n" gives
            // "123". There is no word boundary, so the first occurrence in the text is taken, even
            // one that is the end of a longer word.
            Match potrivire = Regex.Match(text, Regex.Escape(eticheta) + @"\s*:\s*(.*?)\s*(\r|\n|$)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            return potrivire.Success ? potrivire.Groups[1].Value.Trim() : null;
        }

        /// <summary>
        /// Recipisa ANAF este un PDF cu textul "RECIPISA" si randuri "eticheta: valoare":
        /// Numar de inregistrare, Data depunere (dd.MM.yyyy HH:mm:ss), CUI, Denumire,
        /// Tip declaratie, Perioada raportare (luna.an), Rectificativa (DA/NU), ID unic (A4200),
        /// Stare.
        /// </summary>
        private static void ParseRecipisa(string text, FileInfoPDF fileInfo)
        {
            // A receipt needs the word RECIPISA in any case, a known type code and a registration
            // number. Otherwise fileInfo is left as it was.
            if (text == null || !text.ToUpper().Contains("RECIPISA")) return;
            string tip = CitesteEticheta(text, "Tip declaratie")?.ToUpper();
            string numar = CitesteEticheta(text, "Numar de inregistrare");
            if (tip == null || numar == null || !listaDeclaratii.ContainsKey(tip)) return;
            fileInfo.TipDocument = ETipDocument.Recipisa;
            fileInfo.declaratieTip = tip;
            fileInfo.idRecipisa = numar;
            fileInfo.cif = CitesteEticheta(text, "CUI") ?? "";
            fileInfo.denumireFirma = CitesteEticheta(text, "Denumire") ?? "";
            string perioada = CitesteEticheta(text, "Perioada raportare") ?? "";
            // The period is read as luna.an; for example "3.<year>" gives luna "03" and an as the
            // year part. Text after a second dot is ignored. Without a dot, luna and an stay null.
            if (perioada.Contains("."))
            {
                fileInfo.luna = VFP.PADL(perioada.Split('.')[0].Trim(), 2, '0');
                fileInfo.an = perioada.Split('.')[1].Trim();
            }
            fileInfo.isRectificativa = (CitesteEticheta(text, "Rectificativa") ?? "").ToUpper() == "DA";
            fileInfo.IDUnic = CitesteEticheta(text, "ID unic");
            fileInfo.stareRecipisa = CitesteEticheta(text, "Stare") ?? "";
            DateTime dataDepunere;
            // TryParseExact returns false for a missing label (null) or any other format, and then
            // dataRecipisa stays null. On success the value is stored as text in yyyy-MM-dd
            // HH:mm:ss form.
            if (DateTime.TryParseExact(CitesteEticheta(text, "Data depunere"), "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dataDepunere))
                fileInfo.dataRecipisa = dataDepunere.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Raspunsul la incarcarea unei facturi (header index_incarcare, dateResponse) se
        /// salveaza langa factura ca [factura]_raspuns.xml; firma si perioada vin din factura.
        /// </summary>
        private static void ParseRaspunsUpload(XmlDocument xmlDoc, FileInfoPDF fileInfo)
        {
            string index = xmlDoc.DocumentElement.GetAttribute("index_incarcare");
            // The invoice path swaps a trailing "_raspuns.xml" (any case) for ".xml", so
            // "F1_raspuns.xml" gives "F1.xml". A name without that suffix is left unchanged, and
            // the check below then stops.
            string factura = Regex.Replace(fileInfo.FilePath, "_raspuns\\.xml$", ".xml", RegexOptions.IgnoreCase);
            if (index == "" || factura == fileInfo.FilePath || !File.Exists(factura)) return;
            // The invoice is parsed first, which sets TipDocument to Declaratie; the next line
            // must come after it to turn this into an upload response.
            if (!ParseXmlDeclaratie(LoadXml(File.ReadAllText(factura)), fileInfo)) return;
            fileInfo.TipDocument = ETipDocument.RaspunsUploadEFactura;
            fileInfo.idRecipisa = index;
            DateTime dataRaspuns;
            // dateResponse carries no seconds, so the stored time always ends in ":00".
            if (DateTime.TryParseExact(xmlDoc.DocumentElement.GetAttribute("dateResponse"), "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dataRaspuns))
                fileInfo.dataRecipisa = dataRaspuns.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
