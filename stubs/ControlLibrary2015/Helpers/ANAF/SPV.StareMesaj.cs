// Stand-in for SPV.TaskResultStareMesaj and SPV.ETipMesaj of the maker's library
// ControlLibrary2015 (which we do not have), written from the program's calls: what an e-Factura
// answer zip downloaded from ANAF contains.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace ControlLibrary2015.ANAF
{
    public static partial class SPV
    {
        /// <summary>The kind of answer an e-Factura zip holds.</summary>
        public enum ETipMesaj
        {
            /// <summary>An invoice or credit note (UBL or CII XML), with ANAF's signature.</summary>
            MesajFactura,
            /// <summary>ANAF's list of errors for an uploaded invoice, with ANAF's signature.</summary>
            MesajError
        }

        /// <summary>
        /// What an e-Factura answer zip holds. ANAF's zip contains one XML document and its signature
        /// (semnatura_*.xml, a ds:Signature). The document is either the invoice (root Invoice or
        /// CreditNote for UBL, CrossIndustryInvoice for CII) or the error list
        /// (root header with Error errorMessage="..." children; a root Error or eroare is read the
        /// same way).
        /// </summary>
        public class TaskResultStareMesaj : TaskResult
        {
            public ETipMesaj TipMesaj { get; set; }

            /// <summary>
            /// Reads the zip at <paramref name="zipPath"/>. For an invoice Message describes it
            /// ("Factura 123 din 2024-01-31"); for an error list Message holds the error texts, one
            /// per line. Success is false, with the reason in Message, when the file is no zip or
            /// holds neither.
            /// </summary>
            public static TaskResultStareMesaj GetTaskResultStareMesajFromZip(string zipPath)
            {
                var result = new TaskResultStareMesaj();
                try
                {
                    using (ZipArchive archive = ZipFile.OpenRead(zipPath))
                    {
                        foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            if (!entry.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                                continue;

                            XElement root;
                            using (Stream stream = entry.Open())
                                root = XDocument.Load(stream).Root;

                            if (ReadErrors(root, out List<string> errors))
                            {
                                result.TipMesaj = ETipMesaj.MesajError;
                                result.Message = string.Join(Environment.NewLine, errors);
                                result.Success = true;
                                return result;
                            }
                            if (ReadInvoice(root, out string description))
                            {
                                result.TipMesaj = ETipMesaj.MesajFactura;
                                result.Message = description;
                                result.Success = true;
                                return result;
                            }
                        }
                    }
                    result.Message = $"Arhiva {Path.GetFileName(zipPath)} nu contine nici factura, nici mesaj de eroare.";
                }
                catch (Exception ex)
                {
                    result.Success = false;
                    result.Message = Functions.GetFullErrorMessage(ex);
                }
                return result;
            }

            private static bool ReadErrors(XElement root, out List<string> errors)
            {
                errors = new List<string>();
                string rootName = root.Name.LocalName;
                IEnumerable<XElement> errorElements;
                if (rootName == "Error" || rootName == "eroare")
                    errorElements = new[] { root };
                else if (rootName == "header")
                    errorElements = root.Elements().Where(element => element.Name.LocalName == "Error");
                else
                    return false;

                foreach (XElement error in errorElements)
                {
                    string text = (string)error.Attribute("errorMessage") ?? error.Value;
                    if (!string.IsNullOrWhiteSpace(text))
                        errors.Add(text.Trim());
                }
                return errors.Count > 0;
            }

            private static bool ReadInvoice(XElement root, out string description)
            {
                description = null;
                string kind;
                switch (root.Name.LocalName)
                {
                    case "Invoice":
                    case "CrossIndustryInvoice":
                        kind = "Factura";
                        break;
                    case "CreditNote":
                        kind = "Nota de credit";
                        break;
                    default:
                        return false;
                }
                // UBL: cbc:ID and cbc:IssueDate right under the root. CII: rsm:ExchangedDocument
                // holds ram:ID and ram:IssueDateTime.
                XElement document = root.Elements().FirstOrDefault(element => element.Name.LocalName == "ExchangedDocument") ?? root;
                string number = ChildValue(document, "ID");
                string date = ChildValue(document, "IssueDate") ?? ChildValue(document, "IssueDateTime");
                description = kind
                    + (string.IsNullOrEmpty(number) ? "" : " " + number)
                    + (string.IsNullOrEmpty(date) ? "" : " din " + date);
                return true;
            }

            private static string ChildValue(XElement parent, string localName)
            {
                return parent.Elements().FirstOrDefault(element => element.Name.LocalName == localName)?.Value.Trim();
            }
        }
    }
}
