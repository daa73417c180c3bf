/*
 * Opens a session on the ANAF declarations portal using the smart card's selected certificate.
 * OpenAnafAccountPage checks that a certificate is selected, then loads the portal root with
 * cookies saved. If that page does not look like a logged-in account, it calls LoginToAnaf, which
 * posts to the policy endpoint.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using Org.BouncyCastle.Math;
using DeclaratiiANAF.Classes.Management;
using Aspose.Pdf;
using Aspose.Pdf.Text;
using ControlLibrary2015;

namespace DeclaratiiANAF.Classes
{
    public class Anaf
    {        
        private string _mainAnafURL = @"https://decl.anaf.mfinante.gov.ro";
        static public string UrlDescarcaRecipisa { get; set; } = @"https://www.anaf.ro/StareD112";        
        public Anaf()
        {            
        }

        private TaskResult LoginToAnaf()
        {
            // The caller gets Navigate's result unchanged; saving cookies here keeps the session
            // for later requests.
            return new AnafWebPage()
            {
                _url = _mainAnafURL + @"/my.policy",
                cert = global.SmartCard.SelectedCertificate,
                _method = "POST",
                _postData = @"vhost=standard",
                _saveCookies = true
            }.Navigate();
        }

        public TaskResult OpenAnafAccountPage()
        {
            TaskResult result = new TaskResult();
            // verifica daca certificatul este valid
            if (global.SmartCard.SelectedCertificate == null)
            {
                result.Message = "Certificat invalid!";
                return result;
            }

            // verifica daca s-a logat la anaf
            AnafWebPage page = new AnafWebPage();
            page._url = _mainAnafURL;
            page.cert = global.SmartCard.SelectedCertificate;
            page._method = "GET";
            page._saveCookies = true;
            // A failed request is returned as is, so login is not tried.
            result = page.Navigate();
            if (!result.Success)
            {
                return result;
            }

            // The text "displayFile.do" in the response is taken to mean the session is already
            // logged in; otherwise the login result replaces this one.
            if (!page._raspuns.Contains(@"displayFile.do"))
            {
                // nu s-a logat la anaf
                // login to ANAF
                result = LoginToAnaf();
            }

            return result;
        }
    }
}
