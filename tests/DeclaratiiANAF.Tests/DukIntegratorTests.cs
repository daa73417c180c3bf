/*
 * Drives the main window's DUKIntegrator actions and its update dialog end to end, plus
 * DukIntegrator.GetNewVersion on its own. Each test works in fresh temp folders. InstalareDuk
 * copies the DUKIntegrator installation that sits next to the tests and points
 * Settings.Default.CaleFolderDukIntegrator at the copy. The update tests also start a python3 HTTP
 * server on a loopback port. ListaVersiuni fills the folder that server serves, and the server's
 * address goes into the copy's config.properties. UI steps run on the shared STA thread via
 * Interfata.Ruleaza, and private handlers are reached by reflection. Apasa treats an empty status
 * label as the end of a run, and finally blocks kill the server process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Forms;
using DeclaratiiANAF.Properties;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    /// <summary>
    /// DUKIntegrator (inlocuitorul din stubs/DUKIntegrator, construit langa teste in folderul
    /// DUKIntegrator) si actualizarea lui de pe site-ul inlocuitor din stubs/DUKIntegratorActualizari.
    /// </summary>
    public class DukIntegratorTests
    {
        // Inlocuitorul DUKIntegrator verifica cifra de control a codului fiscal.
        private const string CifValid = "12345674", CifGresit = "12345675";

        /// <summary>
        /// Folder of the test assembly, taken from CodeBase as a file URI and turned into a local
        /// path. Both the DUKIntegrator folder and the relative path to server.py are resolved from
        /// it.
        /// </summary>
        private static string FolderTeste => Path.GetDirectoryName(new Uri(typeof(DukIntegratorTests).Assembly.CodeBase).LocalPath);

        /// <summary>
        /// O copie a instalarii DUKIntegrator de langa teste, cu versiuniCurente.txt si adresa listei date.
        /// </summary>
        private static string InstalareDuk(string versiuniCurente = null, string urlVersiuni = null)
        {
            string folder = Fisiere.FolderNou();
            // Recursive listing of files only, so subfolders of the installation are recreated one
            // by one below.
            foreach (string fisier in Directory.GetFiles(Path.Combine(FolderTeste, "DUKIntegrator"), "*", SearchOption.AllDirectories))
            {
                // Keeps the relative layout by cutting the source root off each path and appending
                // the rest to the new folder. For example, <tests>/DUKIntegrator/config/a.txt
                // becomes <folder>/config/a.txt.
                string copie = folder + fisier.Substring(Path.Combine(FolderTeste, "DUKIntegrator").Length);
                // GetFiles returns no directories, so each file's parent folder is created before
                // the copy.
                Directory.CreateDirectory(Path.GetDirectoryName(copie));
                File.Copy(fisier, copie);
            }
            // Null keeps the copied versiuniCurente.txt. An empty string writes an empty file,
            // which the last test expects GetNewVersion to report as an install error.
            if (versiuniCurente != null)
                File.WriteAllText(Path.Combine(folder, "config", "versiuniCurente.txt"), versiuniCurente);
            // Replaces config.properties with a single urlVersiuni line, so any other keys of the
            // copied file are dropped.
            if (urlVersiuni != null)
                File.WriteAllText(Path.Combine(folder, "config", "config.properties"), "urlVersiuni=" + urlVersiuni + "\n");
            // Global setting read by the application. Callers that ignore the return value rely on
            // this side effect alone.
            Settings.Default.CaleFolderDukIntegrator = folder;
            return folder;
        }

        /// <summary>
        /// Porneste site-ul de actualizari pe un port liber, servind folderul dat.
        /// </summary>
        private static Process SiteActualizari(string date, out string adresa)
        {
            // Binding to port 0 lets the operating system pick a free port. The listener is
            // stopped right away so the Python server can bind that number.
            var ascultator = new TcpListener(IPAddress.Loopback, 0);
            ascultator.Start();
            int port = ((IPEndPoint)ascultator.LocalEndpoint).Port;
            ascultator.Stop();
            // server.py is found four folders above the test assembly folder, under
            // stubs/DUKIntegratorActualizari.
            string server = Path.GetFullPath(Path.Combine(FolderTeste, "..", "..", "..", "..", "stubs", "DUKIntegratorActualizari", "server.py"));
            // Runs python3 from a fixed path with the served folder and the port as arguments.
            // Both paths are quoted so spaces survive.
            Process proces = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{server}\" \"{date}\" {port}") { UseShellExecute = false });
            // The trailing slash lets ListaVersiuni append file names directly to the address.
            adresa = $"http://127.0.0.1:{port}/";
            // Polls for about 10 seconds (100 tries, 100 ms apart) until a TCP connect succeeds.
            // After the last failed try the process is returned anyway.
            for (int i = 0; i < 100; i++)
            {
                // A successful connect disposes the client and leaves the loop. A refused connect
                // throws SocketException and waits before the next try.
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            return proces;
        }

        /// <summary>
        /// versiuni.xml in forma citita de DukIntegrator.LoadFromANAF; fiecare declaratie are
        /// fisierele J, P si documentatia pe site.
        /// </summary>
        private static void ListaVersiuni(string date, string adresa, string versiune, params string[] declaratii)
        {
            // The integrator header carries only the version, and its jar, file and documentation
            // lists are empty, so only declaration entries lead to downloads.
            var xml = new System.Text.StringBuilder($"<versiuni><integrator><versiune>{versiune}</versiune><dJars/><zJars/><iJars/><sJars/><cFisiere/><documentatie/></integrator><declaratii>");
            foreach (string declaratie in declaratii)
            {
                // Each entry has the form Name;JVersion;PVersion, with the J/P prefixes kept. For
                // example, "D300;J1.1.0;P1.0.0" gives parti = [D300, J1.1.0, P1.0.0].
                string[] parti = declaratie.Split(';');
                // The J, P and documentation URLs point at Name.jar, Name_P.jar and Name.pdf under
                // the served address.
                xml.Append($"<{parti[0]}><versiuneJ>{parti[1]}</versiuneJ><versiuneP>{parti[2]}</versiuneP><JURL>{adresa}{parti[0]}.jar</JURL><PURL>{adresa}{parti[0]}_P.jar</PURL><DURL>{adresa}{parti[0]}.pdf</DURL></{parti[0]}>");
                // Each served file's content is the whole entry plus its suffix, for example
                // "D394;J2.0.0;P2.0.0.pdf". This lets a test tell which entry a downloaded file
                // came from.
                foreach (string fisier in new[] { ".jar", "_P.jar", ".pdf" })
                    File.WriteAllText(Path.Combine(date, parti[0] + fisier), declaratie + fisier);
            }
            // The closing tags are appended here because the builder leaves the declaratii element
            // open.
            File.WriteAllText(Path.Combine(date, "versiuni.xml"), xml + "</declaratii></versiuni>");
        }

        /// <summary>
        /// Inchide urmatoarea caseta de mesaj si ii intoarce textul.
        /// </summary>
        private static Func<string> Mesaj()
        {
            // Stays null until a Form_MessageBox is shown and the hook closes it. Calling the
            // returned function earlier gives null.
            string text = null;
            // LaDeschidere polls on a WinForms timer, so the hook must be registered before the
            // action that shows the box. It fires only while the UI thread pumps messages, which
            // Asteapta does.
            Interfata.LaDeschidere<Form_MessageBox>(f => { text = Interfata.TextMesaj(f); f.Close(); });
            return () => text;
        }

        /// <summary>
        /// Apasa butonul (handlerul lui, cum il leaga designerul) si asteapta sfarsitul rularii DUKIntegrator.
        /// </summary>
        private static void Apasa(Form_MAIN form, string handler)
        {
            // Calls the private Click handler directly, with the form as sender, instead of
            // clicking a control.
            typeof(Form_MAIN).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
            // Asteapta pumps messages while waiting and fails the test after 60 seconds.
            Interfata.Asteapta(() => Interfata.Camp<ToolStripStatusLabel>(form, "toolStripStatusLabel_Info").Text == "");
        }

        /// <summary>
        /// Validates a good D112 and one with a wrong control digit, then creates a plain PDF and a
        /// signed PDF from the selected rows, checking row columns after each step.
        /// </summary>
        [Fact]
        public void ValideazaSiFacePdfSimplusiSemnatPentruRandurileSelectate()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou();
            // The two declarations differ in fiscal code and company name, so only the code can
            // make gresit.xml fail validation.
            Fisiere.Xml(folder, "bun.xml", Fisiere.D112(CifValid, "Alfa SRL", 1, 2024));
            Fisiere.Xml(folder, "gresit.xml", Fisiere.D112(CifGresit, "Beta SRL", 1, 2024));
            InstalareDuk();
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                DataRow bun = Interfata.Rand(form, "bun.xml"), gresit = Interfata.Rand(form, "gresit.xml");
                // Both rows are ticked, so each later action is expected to filter out the invalid
                // one by itself.
                bun["use"] = gresit["use"] = true;
                Apasa(form, "vistaButton_Valideaza_Click");
                Assert.Equal("ok", bun["declaratie_stare"]);
                // declaratie_stare holds "ok" or the validator's message, and is_valid is 0 for
                // the rejected file.
                Assert.Equal($"Cod fiscal invalid in angajator/@cif: {CifGresit}", gresit["declaratie_stare"]);
                Assert.Equal(0, Convert.ToInt32(gresit["is_valid"]));

                // No PDF is written for the invalid row. The new bun.pdf shows up as its own row,
                // valid and unsigned.
                Apasa(form, "vistaButton_CreeazaPdf_Click");
                Assert.False(File.Exists(Path.Combine(folder, "gresit.pdf")));
                DataRow pdf = Interfata.Rand(form, "bun.pdf");
                Assert.Equal(1, Convert.ToInt32(pdf["is_valid"]));
                Assert.Equal(0, Convert.ToInt32(pdf["is_signed"]));

                // Clicked through PerformClick rather than Apasa, so the status-label wait is
                // repeated by hand.
                Interfata.Camp<Button>(form, "vistaButton_CreeazaPdfSemnat").PerformClick();
                Interfata.Asteapta(() => Interfata.Camp<ToolStripStatusLabel>(form, "toolStripStatusLabel_Info").Text == "");
                Assert.Equal(1, Convert.ToInt32(Interfata.Rand(form, "bun.pdf")["is_signed"]));
                // The image column must hold the very bitmap instance from the global resources,
                // since Assert.Same compares references.
                Assert.Same(@global.bmp_PdfSigned, Interfata.Rand(form, "bun.pdf")["imagine"]);
                // Three rows (two XMLs and one PDF) means signing updated bun.pdf's existing row
                // instead of adding a new one.
                Assert.Equal(3, form.ds_Main.declaratii.Rows.Count);
                form.Close();
            });
        }

        /// <summary>
        /// Checks, in order, the messages for a missing DUKIntegrator path, for missing Java, and
        /// for Java present but not opening .jar files.
        /// </summary>
        [Fact]
        public void FaraFolderJavaSauAsociereJarNuPornesteDukIntegrator()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou();
            Fisiere.Xml(folder, "bun.xml", Fisiere.D112(CifValid, "Alfa SRL", 1, 2024));
            // PATH and JAVA_HOME are process-wide, so the originals are saved and restored in
            // finally for the tests that follow.
            string path = Environment.GetEnvironmentVariable("PATH"), javaHome = Environment.GetEnvironmentVariable("JAVA_HOME");
            // Java home is taken as two folders above the java executable; for example,
            // /opt/jdk/bin/java gives /opt/jdk.
            string java = Path.GetDirectoryName(Path.GetDirectoryName(@global.GetJavaExecutable()));
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                Interfata.Rand(form, "bun.xml")["use"] = true;
                try
                {
                    // An empty installation path makes validation ask for the path and open
                    // Settings. Both hooks close their dialogs so Apasa can return.
                    Settings.Default.CaleFolderDukIntegrator = "";
                    bool setariDeschise = false;
                    Func<string> mesaj = Mesaj();
                    Interfata.LaDeschidere<Form_Setari>(f => { setariDeschise = true; f.Close(); });
                    Apasa(form, "vistaButton_Valideaza_Click");
                    Assert.Equal("Alegeti calea catre programul DUKIntegrator.", mesaj());
                    Assert.True(setariDeschise);

                    // From here on, a real installation copy is present, so only the Java checks
                    // can stop validation.
                    InstalareDuk();
                    Environment.SetEnvironmentVariable("PATH", "/nu-exista");
                    Environment.SetEnvironmentVariable("JAVA_HOME", null);
                    mesaj = Mesaj();
                    Apasa(form, "vistaButton_Valideaza_Click");
                    Assert.Equal("Nu aveti Java instalat.", mesaj());

                    // Java gasit prin JAVA_HOME, dar .jar nu se deschide cu el (java lipseste din PATH).
                    Environment.SetEnvironmentVariable("JAVA_HOME", java);
                    mesaj = Mesaj();
                    Apasa(form, "vistaButton_Valideaza_Click");
                    Assert.Equal("Programul DUKIntegrator nu este setat sa se deschida cu JAVA. Schimbati setarile din Windows.", mesaj());
                    // None of the refusals reached the declaration, so its status stays empty.
                    Assert.Equal("", Interfata.Rand(form, "bun.xml")["declaratie_stare"].ToString());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                    Environment.SetEnvironmentVariable("JAVA_HOME", javaHome);
                    form.Close();
                }
            });
        }

        /// <summary>
        /// Apasa "Verifica actualizari DUKIntegrator" intr-o fereastra noua si ruleaza actiunea pe
        /// dialogul de actualizare care se deschide.
        /// </summary>
        private static void VerificaActualizari(Action<Form_DukUpdate> peDialog)
        {
            // Opens a main window on an empty folder so the startup sync has nothing to load.
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(Fisiere.FolderNou());
                bool inchis = false;
                // inchis is set as soon as peDialog returns, so the wait below ends then, whether
                // or not the dialog has closed.
                Interfata.LaDeschidere<Form_DukUpdate>(f =>
                {
                    peDialog(f);
                    inchis = true;
                });
                // The hook has to be registered before this click, because the click opens the
                // dialog.
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItemCustomText_CheckDukIntegrator").PerformClick();
                Interfata.Asteapta(() => inchis);
                form.Close();
            });
        }

        /// <summary>Un clic pe coloana de bifare a randului dat.</summary>
        private static void Bifeaza(Form_DukUpdate f, int rand)
        {
            // Calls the dialog's private CellClick handler with the grid as sender and the
            // Column_Use index. rand is a grid row index, not a declaration name.
            f.GetType().GetMethod("extendedDataGridView1_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(f, new object[] { Interfata.Camp<DataGridView>(f, "extendedDataGridView1"), new DataGridViewCellEventArgs(Interfata.Camp<DataGridViewColumn>(f, "Column_Use").Index, rand) });
        }

        [Fact]
        public void ActualizareaListeazaDescarcaBifateleSiRescrieVersiunile()
        {
            Interfata.GolesteBaza();
            string date = Fisiere.FolderNou();
            using (Process site = SiteActualizari(date, out string adresa))
            {
                try
                {
                    // The site offers D112 unchanged, D300 with a newer J version, and D394 and
                    // D406 not installed. Its integrator version equals the installed one.
                    ListaVersiuni(date, adresa, "1.0.0", "D112;J1.0.0;P1.0.0", "D300;J1.1.0;P1.0.0", "D394;J2.0.0;P2.0.0", "D406;J1.0.0;P1.0.0");
                    // Installed: integrator 1.0.0, D112 and D300 at J1.0.0/P1.0.0, written with a
                    // trailing newline.
                    string duk = InstalareDuk("1.0.0\nD112;J1.0.0;P1.0.0\nD300;J1.0.0;P1.0.0\n", adresa + "versiuni.xml");
                    // The doc folder is created in the copy before the download; D394.pdf is later
                    // read from it.
                    Directory.CreateDirectory(Path.Combine(duk, "doc"));
                    string[] listate = null;
                    VerificaActualizari(f =>
                    {
                        // Names are read from the DeclaratieDuk items bound to the grid rows,
                        // before anything is ticked.
                        listate = Interfata.Camp<DataGridView>(f, "extendedDataGridView1").Rows.Cast<DataGridViewRow>().Select(r => ((DeclaratieDuk)r.DataBoundItem).Nume).ToArray();
                        // Se bifeaza D300 (noua) si D394 (lipsa), cu un clic pe coloana de bifare; D406 ramane.
                        foreach (string nume in new[] { "D300", "D394" })
                            Bifeaza(f, Array.IndexOf(listate, nume));
                        Interfata.Camp<Button>(f, "btn_Descarca").PerformClick();
                    });
                    // D112 is up to date and is not listed. Order is not checked, since both sides
                    // are sorted.
                    Assert.Equal(new[] { "D300", "D394", "D406" }, listate.OrderBy(n => n));
                    // lib must end up holding exactly the J and P jars of the two ticked
                    // declarations, and nothing else.
                    Assert.Equal(new[] { "D300.jar", "D300_P.jar", "D394.jar", "D394_P.jar" }, Directory.GetFiles(Path.Combine(duk, "lib")).Select(Path.GetFileName).OrderBy(n => n));
                    // The content proves the file came from the D394 entry on the site.
                    Assert.Equal("D394;J2.0.0;P2.0.0.pdf", File.ReadAllText(Path.Combine(duk, "doc", "D394.pdf")));
                    // Expected file: D300 raised to J1.1.0, D394 appended, D112 kept. It has no
                    // trailing newline, unlike the file written at install.
                    string versiuni = "1.0.0\nD112;J1.0.0;P1.0.0\nD300;J1.1.0;P1.0.0\nD394;J2.0.0;P2.0.0";
                    Assert.Equal(versiuni, File.ReadAllText(Path.Combine(duk, "config", "versiuniCurente.txt")));

                    // D406 lipseste de pe site: descarcarea esueaza, iar versiunile raman cele de dinainte.
                    File.Delete(Path.Combine(date, "D406.jar"));
                    string eroare = null;
                    VerificaActualizari(f =>
                    {
                        // Ticks grid row 0, then captures the message the failing download shows.
                        Bifeaza(f, 0);
                        Func<string> mesaj = Mesaj();
                        Interfata.Camp<Button>(f, "btn_Descarca").PerformClick();
                        eroare = mesaj();
                        // This dialog is closed explicitly, and inchis is then set by
                        // VerificaActualizari.
                        f.Close();
                    });
                    Assert.StartsWith("Nu s-au putut descarca:", eroare);
                    // The failed download leaves versiuniCurente.txt exactly as the first round
                    // wrote it.
                    Assert.Equal(versiuni, File.ReadAllText(Path.Combine(duk, "config", "versiuniCurente.txt")));
                }
                finally
                {
                    // Killing in finally stops the server even when an assertion fails; using then
                    // disposes the process handle.
                    site.Kill();
                }
            }
        }

        /// <summary>
        /// Calls GetNewVersion directly, without the UI, against a site list, a maintenance page
        /// and an empty local version file.
        /// </summary>
        [Fact]
        public void GetNewVersionComparaDeclaratiileSiSemnaleazaMentenantaSiInstalareaGoala()
        {
            string date = Fisiere.FolderNou();
            using (Process site = SiteActualizari(date, out string adresa))
            {
                try
                {
                    // Remote integrator 1.1.0 against installed 1.0.0. D300 differs only in its P
                    // version, and D100 is installed but absent from the site.
                    ListaVersiuni(date, adresa, "1.1.0", "D112;J1.0.0;P1.0.0", "D300;J1.0.0;P1.1.0", "D394;J2.0.0;P2.0.0");
                    InstalareDuk("1.0.0\nD112;J1.0.0;P1.0.0\nD300;J1.0.0;P1.0.0\nD100;J1.0.0;P1.0.0", adresa + "versiuni.xml");
                    DukIntegrator nou = DukIntegrator.GetNewVersion();
                    Assert.Equal("1.0.0", nou.VersiuneVeche);
                    Assert.Equal("1.1.0", nou.Versiune);
                    // Labels use this order of checks: not installed gives "lipsa", installed and
                    // new gives "nou", anything else gives "instalat". D100 is absent, so only
                    // site entries are listed, in site order.
                    Assert.Equal(new[] { "D112 instalat", "D300 nou", "D394 lipsa" },
                        nou.Declaratii.Select(d => d.Nume + (!d.IsInstalled ? " lipsa" : d.IsNew ? " nou" : " instalat")));

                    // A non-XML page served in place of versiuni.xml is expected to set
                    // IsMentenanta.
                    File.WriteAllText(Path.Combine(date, "versiuni.xml"), "<html>Mentenanta sistem</html>");
                    Assert.True(DukIntegrator.GetNewVersion().IsMentenanta);

                    // A fresh installation copy whose versiuniCurente.txt is empty; the site list
                    // still points at the maintenance page.
                    InstalareDuk("", adresa + "versiuni.xml");
                    Assert.StartsWith("Eroare cititre declaratii instalate!", DukIntegrator.GetNewVersion().InstallError);
                }
                finally
                {
                    site.Kill();
                }
            }
        }
    }
}
