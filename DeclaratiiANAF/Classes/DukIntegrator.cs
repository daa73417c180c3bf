/*
 * Compares the DUKIntegrator declarations installed locally with the list published online.
 * GetNewVersion first calls LoadCurrentVersion to read versiuniCurente.txt from the configured
 * folder. It then calls LoadFromANAF, which takes the versions URL from config.properties and
 * downloads and parses the XML list of integrator files and declarations. Last, it marks each
 * online declaration as installed and/or changed. A null result means a local file, the request or
 * the XML could not be read. InstallError and IsMentenanta carry the other outcomes.
 * IsValidInstall checks the folder setting, Java and the file association, showing a message for
 * the first check that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ControlLibrary2015.Forms;
using System.Xml;

namespace DeclaratiiANAF.Classes
{
    public class DukIntegrator
    {
        /// <summary>
        /// An empty string means no error, and GetNewVersion relies on exactly that comparison.
        /// </summary>
        public string InstallError { get; set; } = "";
        public string VersiuneVeche
        {
            get { return _versiuneVeche; }
            set { _versiuneVeche = value; }
        }
        public string Versiune
        {
            get { return _versiune; }
            set { _versiune = value; }
        }
        public List<string> LibUrls
        {
            get { return _libUrls; }
            set { _libUrls = value; }
        }
        public List<string> MainUrls
        {
            get { return _mainUrls; }
            set { _mainUrls = value; }
        }
        public List<string> ConfigUrls
        {
            get { return _configUrls; }
            set { _configUrls = value; }
        }
        public List<string> DocUrls
        {
            get { return _docUrls; }
            set { _docUrls = value; }
        }
        public List<DeclaratieDuk> Declaratii
        {
            get { return _declaratii; }
            set { _declaratii = value; }
        }

        /// <summary>
        /// When set, the instance carries no version, URLs or declarations.
        /// </summary>
        public bool IsMentenanta { get => _isMentenanta; }

        private static DukIntegrator LoadCurrentVersion()
        {
            string fileVersiuneCurenta;
            try
            {
                // Any read failure, including a missing file, returns null rather than setting
                // InstallError.
                fileVersiuneCurenta = File.ReadAllText(Path.GetFullPath(Properties.Settings.Default.CaleFolderDukIntegrator) + "\\config\\versiuniCurente.txt");
            }
            catch (Exception) { return null; }

            var dukIntegrator = new DukIntegrator();
            // An empty file yields an instance whose only content is InstallError.
            if (fileVersiuneCurenta == "")
            {
                dukIntegrator.InstallError = "Eroare cititre declaratii instalate! Verificati daca DUKIntegrator este instalat corect in calea " + Environment.NewLine +
                    Properties.Settings.Default.CaleFolderDukIntegrator;
                return dukIntegrator;
            }

            // Rows must be separated by Environment.NewLine, and blank lines are dropped. For
            // example, "1.2.3", then "D112;1;2" gives Versiune "1.2.3" and one declaration D112
            // with VersiuneJ "1" and VersiuneP "2".
            var rows = fileVersiuneCurenta.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            dukIntegrator.Versiune = rows[0];
            string[] split;
            DeclaratieDuk declaratieDuk;
            for (int i = 1; i < rows.Length; i++)
            {
                // Empty fields are dropped, so "D112;;2" has only two parts and indexing the third
                // throws; every row needs three non-empty fields.
                split = rows[i].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                declaratieDuk = new DeclaratieDuk();
                declaratieDuk.Nume = split[0];
                declaratieDuk.VersiuneJ = split[1];
                declaratieDuk.VersiuneP = split[2];
                dukIntegrator.Declaratii.Add(declaratieDuk);
            }

            return dukIntegrator;
        }

        private static DukIntegrator LoadFromANAF()
        {
            string fileConfig;
            try
            {
                fileConfig = File.ReadAllText(Path.GetFullPath(Properties.Settings.Default.CaleFolderDukIntegrator + "\\config\\config.properties"));
            }
            catch { return null; }
            string urlVersiuni = "http://static.anaf.ro/static/10/Anaf/update1/versiuni.xml";
            // The last line starting with "urlVersiuni" wins, and without one the built-in address
            // is used. The value is the text between the first "=" and the next one, so
            // "urlVersiuni=x" gives "x" and a line with nothing after "=" throws.
            foreach (var item in fileConfig.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                if (item.StartsWith("urlVersiuni"))
                    urlVersiuni = item.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];

            System.Net.HttpWebRequest request;
            System.Net.HttpWebResponse response;
            try { request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(urlVersiuni)); }
            catch (Exception) { return null; }
            request.Method = "GET";
            // GetResponse throws on HTTP error statuses as well as on connection failures, and
            // both cases return null.
            try { response = request.GetResponse() as System.Net.HttpWebResponse; }
            catch (Exception) { return null; }
            var streamReader = new StreamReader(response.GetResponseStream());
            var fileVersiuni = streamReader.ReadToEnd();
            streamReader.Close();
            response.Close();
            request = null;
            var dukIntegrator = new DukIntegrator();

            // The marker is checked in the raw text before XML parsing, so a maintenance page that
            // is not XML still returns an instance instead of null.
            if (fileVersiuni.Contains("Mentenanta sistem"))
            {
                dukIntegrator._isMentenanta = true;
                return dukIntegrator;
            }

            var xmlDoc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the downloaded document
            // are not fetched.
            xmlDoc.XmlResolver = null;
            try { xmlDoc.LoadXml(fileVersiuni); }
            catch { return null; }
            // The root needs an "integrator" element containing versiune, dJars, zJars, iJars,
            // sJars, cFisiere and documentatie. If one is missing, the indexer returns null and
            // the access throws.
            dukIntegrator.Versiune = xmlDoc.DocumentElement["integrator"]["versiune"].InnerText;
            // Both dJars and zJars feed MainUrls, and both iJars and sJars feed LibUrls, in
            // document order.
            foreach (XmlElement element in xmlDoc.DocumentElement["integrator"]["dJars"])
                dukIntegrator.MainUrls.Add(element.InnerText);
            foreach (XmlElement element in xmlDoc.DocumentElement["integrator"]["zJars"])
                dukIntegrator.MainUrls.Add(element.InnerText);
            foreach (XmlElement element in xmlDoc.DocumentElement["integrator"]["iJars"])
                dukIntegrator.LibUrls.Add(element.InnerText);
            foreach (XmlElement element in xmlDoc.DocumentElement["integrator"]["sJars"])
                dukIntegrator.LibUrls.Add(element.InnerText);
            foreach (XmlElement element in xmlDoc.DocumentElement["integrator"]["cFisiere"])
                dukIntegrator.ConfigUrls.Add(element.InnerText);
            foreach (XmlElement element in xmlDoc.DocumentElement["integrator"]["documentatie"])
                dukIntegrator.DocUrls.Add(element.InnerText);

            DeclaratieDuk declaratieDuk;
            // Each child of "declaratii" is one declaration named by its tag. versiuneJ and
            // versiuneP must be present, while the three URL elements may be absent and then stay
            // null.
            foreach (XmlElement element in xmlDoc.DocumentElement["declaratii"])
            {
                declaratieDuk = new DeclaratieDuk();
                declaratieDuk.Nume = element.Name;
                declaratieDuk.VersiuneJ = element["versiuneJ"].InnerText;
                declaratieDuk.VersiuneP = element["versiuneP"].InnerText;
                declaratieDuk.JURL = element["JURL"]?.InnerText;
                declaratieDuk.PURL = element["PURL"]?.InnerText;
                declaratieDuk.DURL = element["DURL"]?.InnerText;
                dukIntegrator.Declaratii.Add(declaratieDuk);
            }

            return dukIntegrator;
        }

        private List<string> _libUrls = new List<string>();
        private List<string> _mainUrls = new List<string>();
        private List<string> _configUrls = new List<string>();
        private List<string> _docUrls = new List<string>();
        private List<DeclaratieDuk> _declaratii = new List<DeclaratieDuk>();
        private string _versiuneVeche;
        private string _versiune;

        public static DukIntegrator GetNewVersion()
        {
            // The local file is read first, so an unreadable installation stops before any network
            // request.
            var dukIntCurrent = LoadCurrentVersion();
            if (dukIntCurrent == null)
                return null;
            if (dukIntCurrent.InstallError != "")
                return dukIntCurrent;

            var dukIntNew = LoadFromANAF();
            if (dukIntNew == null)
                return null;
            // The old version is recorded even for a maintenance result.
            dukIntNew.VersiuneVeche = dukIntCurrent.Versiune;
            if (dukIntNew.IsMentenanta)
                return dukIntNew;
            foreach (var item in dukIntNew.Declaratii)
            {
                // Names must match exactly, case included. Local declarations that are absent
                // online are ignored. For example, local D112 with J "1" and P "2" against online
                // J "1" and P "3" gives IsInstalled true and IsNew true.
                var declaratieCurenta = dukIntCurrent.Declaratii.FirstOrDefault(a => a.Nume == item.Nume);
                if (declaratieCurenta == null)
                    item.IsInstalled = false;
                else
                {
                    item.IsInstalled = true;
                    // IsNew is only ever set to true here; otherwise it keeps its default of
                    // false.
                    if (declaratieCurenta.VersiuneJ != item.VersiuneJ || declaratieCurenta.VersiuneP != item.VersiuneP)
                        item.IsNew = true;
                }
            }

            return dukIntNew;
        }

        public static bool IsValidInstall()
        {
            // An empty path opens the settings menu item before returning false.
            if (Properties.Settings.Default.CaleFolderDukIntegrator.Trim() == "")
            {
                Form_MessageBox.Show("Alegeti calea catre programul DUKIntegrator.", ESVGImage.Warning);
                global.frmMain.toolStripMenuItem_Setari.PerformClick();
                return false;
            }

            // Checks run in order, and only the first failure is reported.
            if (!global.IsJavaInstalled())
            {
                Form_MessageBox.Show("Nu aveti Java instalat.", ESVGImage.Warning);
                return false;
            }

            if (!global.DUKIntegratorApplicationOpensWithJava())
            {
                Form_MessageBox.Show("Programul DUKIntegrator nu este setat sa se deschida cu JAVA. Schimbati setarile din Windows.", ESVGImage.Warning);
                return false;
            }

            return true;
        }

        private bool _isMentenanta = false;
    }
    /// <summary>
    /// Only LoadFromANAF fills JURL, PURL and DURL, and only GetNewVersion sets IsNew and
    /// IsInstalled.
    /// </summary>
    public class DeclaratieDuk
    {
        public string Nume { get; set; }
        public string VersiuneJ { get; set; }
        public string VersiuneP { get; set; }
        public string JURL { get; set; }
        public string PURL { get; set; }
        public string DURL { get; set; }
        public bool IsNew { get; set; }
        public bool IsInstalled { get; set; }
        public bool Use { get; set; }
    }
}
