using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using ControlLibrary2015;
using DeclaratiiANAF.Classes.SPV;

namespace DeclaratiiANAF.Classes
{
    /// <summary>
    /// O declaratie din lista (randul ei din DS_Main.declaratii), cu operatiile online care tin de ea.
    /// </summary>
    public class Declaratie : IDisposable
    {
        public DataRow DrDeclaratie { get; private set; }
        public int ID { get; private set; }
        public bool IsBusy { get; private set; }

        public Declaratie(DataRow drDeclaratie)
        {
            DrDeclaratie = drDeclaratie;
            ID = int.Parse(drDeclaratie["id"].ToString());
        }

        /// <summary>
        /// "ok" cand PDF-ul are atasat XML-ul unei declaratii cunoscute, altfel motivul.
        /// </summary>
        public static string CheckPdfAttachments(string filePath)
        {
            try
            {
                using (Aspose.Pdf.Document document = new Aspose.Pdf.Document(filePath))
                {
                    var atasamente = document.EmbeddedFiles.Cast<Aspose.Pdf.FileSpecification>().Where(a => a.Name.ToLower().EndsWith(".xml")).ToList();
                    if (atasamente.Count == 0)
                        return "Fisierul PDF nu are atasat fisierul XML al declaratiei!";
                    foreach (Aspose.Pdf.FileSpecification atasament in atasamente)
                    {
                        var xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        using (StreamReader sr = new StreamReader(atasament.Contents))
                            xmlDoc.LoadXml(sr.ReadToEnd());
                        if (@global.GetTipDeclaratie(xmlDoc) != null)
                            return "ok";
                    }
                    return "Fisierul XML atasat nu este o declaratie cunoscuta!";
                }
            }
            catch (Exception ex)
            {
                return "Eroare citire PDF: " + ex.Message;
            }
        }

        /// <summary>
        /// O declaratie depusa online, cu numar de inregistrare, nu se mai modifica din fisier.
        /// </summary>
        public static bool IsOnlineAndLocked(DataRow drDeclaratie)
        {
            return Functions.ParseBoolObject(drDeclaratie["is_online"]) && drDeclaratie["recipisa_id"].ToString().Trim() != "";
        }

        /// <summary>
        /// Descarca recipisa (pentru e-Factura starea si raspunsul) si o asociaza declaratiei.
        /// </summary>
        public async Task<TaskResult> DescarcaRecipisa()
        {
            IsBusy = true;
            try
            {
                string fisierDeclaratie = DrDeclaratie["declaratie_fisier"].ToString();
                // Folderul in forma caii declaratiei (cea data de parcurgerea folderului), ca recipisa
                // salvata sa aiba aceeasi cale ca la sincronizare.
                string folder = fisierDeclaratie.Substring(0, fisierDeclaratie.Length - Path.GetFileName(fisierDeclaratie).Length);
                if (DrDeclaratie["declaratie_tip"].ToString() == "INVOICE-2")
                {
                    SPVHandler spv = new SPVHandler();
                    TaskResult stare = await spv.GetStareDocument(this);
                    if (!stare.Success) return stare;
                    var xmlStare = new XmlDocument();
                    xmlStare.LoadXml(stare.Message);
                    string idDescarcare = xmlStare.DocumentElement.GetAttribute("id_descarcare");
                    if (idDescarcare == "")
                    {
                        stare.Message = xmlStare.DocumentElement.GetAttribute("stare");
                        return stare;
                    }
                    string fisierRaspuns = Path.Combine(folder, Path.GetFileNameWithoutExtension(fisierDeclaratie) + "_" + idDescarcare + ".zip");
                    // Urmarirea folderului sare fisierul cat timp programul il scrie: pe Mono, un cititor care il
                    // deschide chiar atunci face ca scrierea sa esueze si sa lase fisierul gol.
                    @global.frmMain.InvokeOnMainThread(() => @global.frmMain.ignoreFiles.Add(fisierRaspuns.ToLower()));
                    TaskResult raspuns = await spv.DescarcaRaspunsEFactura(idDescarcare, fisierRaspuns);
                    @global.frmMain.InvokeOnMainThread(() => @global.frmMain.ignoreFiles.Remove(fisierRaspuns.ToLower()));
                    if (raspuns.Success)
                        @global.frmMain.SalveazaRecipisa(DrDeclaratie, fisierRaspuns, raspuns.Message);
                    return raspuns;
                }

                TaskResult result = @global.IsCertificateOK();
                if (!result.Success) return result;
                string fisierRecipisa = Path.Combine(folder, Path.GetFileNameWithoutExtension(fisierDeclaratie) + "_recipisa.pdf");
                // Pagina recipisei cere certificatul ales; o autentificare refuzata sau un raspuns de
                // eroare ajung in mesaj.
                SPVHandler.SPVWebPage pagina = new SPVHandler.SPVWebPage
                {
                    _url = Anaf.UrlDescarcaRecipisa + "/ObtineRecipisa?numefisier=" + WebUtility.UrlEncode(DrDeclaratie["recipisa_id"].ToString().Trim()) + ".pdf",
                    cert = @global.SmartCard.SelectedCertificate,
                    _method = "GET",
                    _timeout = 60000
                };
                result = await pagina.Navigate();
                if (!result.Success) return result;
                @global.frmMain.InvokeOnMainThread(() => @global.frmMain.ignoreFiles.Add(fisierRecipisa.ToLower()));
                result = new SPVHandler().SaveFile(pagina._byteArray, fisierRecipisa);
                @global.frmMain.InvokeOnMainThread(() => @global.frmMain.ignoreFiles.Remove(fisierRecipisa.ToLower()));
                if (!result.Success) return result;
                IFileInfoPDF recipisa = @global.ParseFile(fisierRecipisa, true);
                @global.frmMain.SalveazaRecipisa(DrDeclaratie, fisierRecipisa, recipisa.stareRecipisa, recipisa.dataRecipisa);
                return result;
            }
            catch (Exception ex)
            {
                return new TaskResult { Success = false, Message = Functions.GetFullErrorMessage(ex) };
            }
            finally
            {
                IsBusy = false;
            }
        }

        public void Dispose()
        {
            DrDeclaratie = null;
        }
    }
}
