/*
 * Exercises the main window's menu commands, either in the test process through the Interfata
 * helpers or in a separate child process built by CopiePornita. In-process tests clear the
 * database, create declaration folders with Fisiere, open Form_MAIN on a folder and register a
 * handler for the expected dialog before clicking the menu item, so the handler is in place when
 * the dialog opens. Commands that start external programs or stop the program run in a child copy,
 * where a small compiled launcher sets the settings and clicks the named items after the first
 * background load. The update tests start a local server script whose data folder holds
 * versiune.txt, the version being offered.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Forms;
using DeclaratiiANAF.Properties;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    /// <summary>
    /// Meniul programului: setarile, ajutorul, asistenta la distanta, despre, actualizarea automata
    /// si inchiderea ferestrei.
    /// </summary>
    public class MeniulProgramuluiTests
    {
        /// <summary>
        /// Assembly version of the program under test; the update tests derive a newer version from
        /// it by adding one to Revision only, so the comparison has to look at the fourth
        /// component.
        /// </summary>
        private static readonly Version VersiuneProgram = typeof(Form_MAIN).Assembly.GetName().Version;
        /// <summary>
        /// Folderul testelor (cu DeclaratiiANAF.exe si ce are langa el); xunit incarca din copii.
        /// </summary>
        private static readonly string FolderTeste = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Looks up a menu item by its field name on the form, the same names the child launcher
        /// resolves by reflection.
        /// </summary>
        private static ToolStripItem Meniu(Form_MAIN form, string nume)
        {
            return Interfata.Camp<ToolStripItem>(form, nume);
        }

        /// <summary>
        /// Apasa comanda din meniu si intoarce textul casetei de mesaj pe care o arata (o inchide).
        /// </summary>
        private static string Mesaj(Form_MAIN form, string comanda)
        {
            string mesaj = null;
            // Registered before the click so the handler exists when the box opens; it stores the
            // text and closes the box, which lets the flow started by the click go on.
            Interfata.LaDeschidere<Form_MessageBox>(caseta =>
            {
                mesaj = Interfata.TextMesaj(caseta);
                caseta.Close();
            });
            Meniu(form, comanda).PerformClick();
            // If no box appears within the wait, mesaj is still null and the caller's comparison
            // gets null.
            Interfata.Asteapta(() => mesaj != null, 30);
            return mesaj;
        }

        /// <summary>
        /// Polls every 100 ms, so the loop runs at most secunde * 10 times, e.g. 600 checks for the
        /// default 60 seconds, and stops early once the file exists and is non-empty. The assertion
        /// afterwards checks only that the file exists.
        /// </summary>
        internal static void AsteaptaFisier(string fisier, int secunde = 60)
        {
            // Fisierul apare inainte sa fie scris: se asteapta si continutul lui.
            for (int i = 0; i < secunde * 10 && !(File.Exists(fisier) && new FileInfo(fisier).Length > 0); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(fisier), fisier + " nu a aparut");
        }

        /// <summary>
        /// Porneste inlocuitorul serverului de actualizari pe folderul de date dat.
        /// </summary>
        private static Process ServerActualizari(string date)
        {
            // Four levels above the test output folder is taken as the root that holds
            // stubs/actualizare/server.py.
            string radacina = Path.GetFullPath(Path.Combine(FolderTeste, "..", "..", "..", ".."));
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{radacina}/stubs/actualizare/server.py\" \"{date}\"") { UseShellExecute = false });
            // Tries up to 100 connections 100 ms apart, about ten seconds; a successful connection
            // means the server is listening, and the client is disposed at once. If the server
            // process exits meanwhile, the assertion fails early with a hint that its port is
            // busy.
            for (int i = 0; i < 100; i++)
            {
                Assert.False(server.HasExited, "serverul de actualizari nu a pornit (adresa 127.0.0.3:443 ocupata?)");
                try
                {
                    using (new TcpClient("127.0.0.3", 443))
                        return server;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // When every attempt failed, the process is killed so it does not outlive the test,
            // and the start is reported as failed.
            server.Kill();
            throw new Exception("serverul de actualizari nu a pornit");
        }

        /// <summary>
        /// Compiles C# source into an executable with CodeDom, referencing the given assemblies;
        /// all compiler errors are joined into the assertion message so a broken build shows them.
        /// </summary>
        private static void Compileaza(string exe, string sursa, params string[] referinte)
        {
            var parametri = new CompilerParameters(referinte) { GenerateExecutable = true, OutputAssembly = exe };
            CompilerResults rezultat = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parametri, sursa);
            Assert.False(rezultat.Errors.HasErrors, string.Join(Environment.NewLine, rezultat.Errors.Cast<CompilerError>()));
        }

        /// <summary>
        /// Programul pornit ca proces separat, dintr-o copie a folderului cu DeclaratiiANAF.exe,
        /// UpdateProgram.exe, Ajutor.html si AsistentaRemote (langa program, acolo unde le cauta).
        /// Procesul are un nume al testului (UpdateProgram opreste procesele dupa nume); dupa prima
        /// sincronizare apasa comenzile de meniu date.
        /// </summary>
        private class CopiePornita : IDisposable
        {
            /// <summary>
            /// The launcher executable is named after this value, so both the process name and the
            /// expected downloaded file name (Setup plus Nume) derive from it.
            /// </summary>
            public readonly string Nume = "DeclaratiiTest" + new Random().Next(1000, 9999);
            /// <summary>
            /// Unique temporary root; App holds the copied program and the update test looks for a
            /// Download folder under this same root, so deleting it in Dispose removes both.
            /// </summary>
            public readonly string Radacina = Path.Combine(Path.GetTempPath(), "meniutest_" + Guid.NewGuid().ToString("N"));
            public readonly string Folder;
            public readonly Process Proces;

            public CopiePornita(string folderDeclaratii, string[] variabile, params string[] comenzi)
            {
                // Only top-level files of the test folder are copied, putting UpdateProgram.exe,
                // Ajutor.html and the assemblies next to the launcher.
                Folder = Directory.CreateDirectory(Path.Combine(Radacina, "App")).FullName;
                foreach (string fisier in Directory.GetFiles(FolderTeste))
                    File.Copy(fisier, Path.Combine(Folder, Path.GetFileName(fisier)));
                // The launcher sets ConnectionString from DECLARATII_TEST_DB and
                // CaleFolderDeclaratii from its first argument through reflection on the settings
                // instance, assigns the global form before running it, and on each completion of
                // backgroundWorker_LoadData clicks every further argument as a menu field. It
                // references the copied DeclaratiiANAF.exe and ControlLibrary2015.dll.
                Compileaza(Path.Combine(Folder, Nume + ".exe"), @"
using System; using System.ComponentModel; using System.Configuration; using System.Reflection; using System.Windows.Forms;
using DeclaratiiANAF.Classes; using DeclaratiiANAF.Forms;
class Pornire
{
    [STAThread]
    static void Main(string[] comenzi)
    {
        var setari = (SettingsBase)typeof(Form_MAIN).Assembly.GetType(""DeclaratiiANAF.Properties.Settings"").GetProperty(""Default"").GetValue(null, null);
        setari[""ConnectionString""] = Environment.GetEnvironmentVariable(""DECLARATII_TEST_DB"");
        setari[""CaleFolderDeclaratii""] = comenzi[0];
        @global.frmMain = new Form_MAIN();
        BindingFlags campuri = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        ((BackgroundWorker)typeof(Form_MAIN).GetField(""backgroundWorker_LoadData"", campuri).GetValue(@global.frmMain)).RunWorkerCompleted += delegate
        {
            for (int i = 1; i < comenzi.Length; i++)
                ((ToolStripItem)typeof(Form_MAIN).GetField(comenzi[i], campuri).GetValue(@global.frmMain)).PerformClick();
        };
        Application.Run(@global.frmMain);
    }
}", "System.dll", "System.Configuration.dll", "System.Windows.Forms.dll", Path.Combine(Folder, "DeclaratiiANAF.exe"), Path.Combine(Folder, "ControlLibrary2015.dll"));
                // The declarations folder is quoted because it is a path; the command names are
                // field names and are passed unquoted after it.
                var start = new ProcessStartInfo("mono", $"\"{Path.Combine(Folder, Nume + ".exe")}\" \"{folderDeclaratii}\" " + string.Join(" ", comenzi)) { UseShellExecute = false };
                // variabile alternates name and value, e.g. { "OPENER_LOG", path } sets one
                // environment variable of the child.
                for (int i = 0; i < variabile.Length; i += 2)
                    start.EnvironmentVariables[variabile[i]] = variabile[i + 1];
                Proces = Process.Start(start);
            }

            public void Dispose()
            {
                // Kills the child only if it is still running, because the update test expects it
                // to have exited on its own; then removes the whole temporary root recursively.
                if (!Proces.HasExited)
                    Proces.Kill();
                Directory.Delete(Radacina, true);
            }
        }

        [Fact]
        public void SetarileArataValorileSalveazaFolderulNouSiResincronizeazaDinEl()
        {
            Interfata.GolesteBaza();
            string folderVechi = Fisiere.FolderNou();
            Fisiere.Xml(folderVechi, "a_ian.xml", Fisiere.D112("111", "Alfa SRL", 1, 2024));
            string folderNou = Fisiere.FolderNou();
            // Un subfolder vechi: nu s-a modificat de la ultima sincronizare a folderului anterior.
            string sub = Directory.CreateDirectory(Path.Combine(folderNou, "beta")).FullName;
            Fisiere.Xml(sub, "b_ian.xml", Fisiere.D300("222", "Beta SA", 1, 2023));
            Directory.SetLastWriteTime(sub, new DateTime(2020, 1, 1));
            string dukIntegrator = Settings.Default.CaleFolderDukIntegrator;
            bool oauth2 = Settings.Default.UseOauth2;
            // Forcing UseOauth2 on makes the checkbox value known ("True"); the original value is
            // restored and saved in finally.
            Settings.Default.UseOauth2 = true;
            try
            {
                Interfata.Ruleaza(() =>
                {
                    Form_MAIN form = Interfata.Deschide(folderVechi);
                    string[] valori = null;
                    // Reads all four controls before changing anything, checkboxes as True or
                    // False and the rest by Text, then enters the new folder and confirms with OK.
                    Interfata.LaDeschidere<Form_Setari>(setari =>
                    {
                        valori = new[] { "txt_CaleFolderDeclaratii", "txt_CaleFolderDukIntegrator", "chk_UseOauth2", "chk_DescarcareAutomataRecipise" }
                            .Select(nume => setari.Controls.Find(nume, true)[0]).Select(c => c is CheckBox chk ? chk.Checked.ToString() : c.Text).ToArray();
                        setari.Controls.Find("txt_CaleFolderDeclaratii", true)[0].Text = folderNou;
                        ((Button)setari.Controls.Find("btn_OK", true)[0]).PerformClick();
                    });
                    bool sincronizat = false;
                    // Subscribed before the click so the completion of the load that the test
                    // expects after OK is not missed.
                    form.backgroundWorker_LoadData.RunWorkerCompleted += (sender, e) => sincronizat = true;
                    form.toolStripMenuItem_Setari.PerformClick();
                    Interfata.Asteapta(() => sincronizat);
                    Assert.Equal(new[] { folderVechi, dukIntegrator, "True", Settings.Default.DescarcareAutomataRecipise.ToString() }, valori);
                    Assert.Equal(folderNou, Settings.Default.CaleFolderDeclaratii);
                    // Finding b_ian.xml shows the new folder's subfolder was loaded despite its
                    // old write time.
                    Assert.NotNull(Interfata.Rand(form, "b_ian.xml"));
                    form.Close();
                });
            }
            finally
            {
                Settings.Default.UseOauth2 = oauth2;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void AjutorulAsistentaLaDistantaSiDespreIsiFacFiecareParteaLor()
        {
            Interfata.GolesteBaza();
            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = Interfata.Deschide(Fisiere.FolderNou());
                // The About box is expected to show the program name and the assembly version on
                // two lines.
                Assert.Equal("Declaratii ANAF" + Environment.NewLine + "Versiune " + VersiuneProgram, Mesaj(form, "toolStripMenuItemCustomText_Despre"));
                form.Close();
            });

            string jurnale = Fisiere.FolderNou();
            string deschise = Path.Combine(jurnale, "opener.log");
            string asistenta = Path.Combine(jurnale, "asistenta.log");
            // The two log paths reach the child as environment variables; the test then expects
            // the opener log to name the copied help file and the assistance log to mention the
            // program folder.
            using (var copie = new CopiePornita(Fisiere.FolderNou(), new[] { "OPENER_LOG", deschise, "ASISTENTA_LOG", asistenta },
                "toolStripMenuItem_Ajutor", "toolStripMenuItemCustomText_AsistentaRemote"))
            {
                AsteaptaFisier(deschise);
                AsteaptaFisier(asistenta);
                // The logged path may be quoted, so whitespace is trimmed first and then the quote
                // characters.
                Assert.Equal(Path.Combine(copie.Folder, "Ajutor.html"), File.ReadAllText(deschise).Trim().Trim('"'));
                Assert.Contains(" " + copie.Folder, File.ReadAllText(asistenta));
                Assert.Contains("<title>Declaratii ANAF", File.ReadAllText(Path.Combine(copie.Folder, "Ajutor.html")));
            }
        }

        [Fact]
        public void ActualizareaDescarcaSetupulIarUpdateProgramOpresteProgramulSiPornesteSetupul()
        {
            Interfata.GolesteBaza();
            string date = Fisiere.FolderNou();
            File.WriteAllText(Path.Combine(date, "versiune.txt"), new Version(VersiuneProgram.Major, VersiuneProgram.Minor, VersiuneProgram.Build, VersiuneProgram.Revision + 1) + "\n");
            // Setup-ul de pe server scrie langa el un fisier marcaj cu calea lui.
            string marcaj = Path.Combine(date, "setup-pornit.txt");
            // The setup writes its own location into the marker, which shows which file was
            // started.
            Compileaza(Path.Combine(date, "SetupDeclaratiiANAF.exe"),
                "class Setup { static void Main() { System.IO.File.WriteAllText(@\"" + marcaj + "\", System.Reflection.Assembly.GetEntryAssembly().Location); } }");
            Process server = ServerActualizari(date);
            try
            {
                using (var copie = new CopiePornita(Fisiere.FolderNou(), new string[0], "toolStripMenuItemCustomText_ActualizareAutomata"))
                {
                    // Waits up to 90 seconds for the child to exit on its own, without Dispose
                    // killing it.
                    Assert.True(copie.Proces.WaitForExit(90000), "programul nu s-a oprit");
                    AsteaptaFisier(marcaj);
                    // The setup is expected in a Download folder under the temporary root, named
                    // Setup plus the process name, with exactly the bytes served.
                    string setup = Path.Combine(copie.Radacina, "Download", "Setup" + copie.Nume + ".exe");
                    Assert.Equal(setup, File.ReadAllText(marcaj));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(date, "SetupDeclaratiiANAF.exe")), File.ReadAllBytes(setup));
                }
            }
            finally
            {
                // The server is killed even when an assertion fails.
                server.Kill();
            }
        }

        /// <summary>
        /// Aceeasi versiune: nimic nou; una mai noua (si doar cu revizia): actualizarea merge mai
        /// departe, la UpdateProgram.exe de langa programul care ruleaza (runner-ul testelor nu il
        /// are); un raspuns fara numar de versiune: eroare.
        /// </summary>
        [Fact]
        public void ActualizareaComparaVersiuneaServeruluiCuAProgramului()
        {
            Interfata.GolesteBaza();
            string date = Fisiere.FolderNou();
            Process server = ServerActualizari(date);
            try
            {
                Interfata.Ruleaza(() =>
                {
                    Form_MAIN form = Interfata.Deschide(Fisiere.FolderNou());
                    // Writes the version the server will return, then runs the update command and
                    // returns the message shown.
                    Func<string, string> raspuns = versiune =>
                    {
                        File.WriteAllText(Path.Combine(date, "versiune.txt"), versiune);
                        return Mesaj(form, "toolStripMenuItemCustomText_ActualizareAutomata");
                    };
                    // Same version followed by CRLF counts as the latest, so the trailing line
                    // break is tolerated.
                    Assert.Equal("Aveti ultima versiune.", raspuns(VersiuneProgram + "\r\n"));
                    // A newer revision moves on to UpdateProgram.exe next to the running test
                    // host, where it is missing.
                    Assert.Equal($"Programul de actualizare {Path.Combine(Application.StartupPath, "UpdateProgram.exe")} lipseste!",
                        raspuns(new Version(VersiuneProgram.Major, VersiuneProgram.Minor, VersiuneProgram.Build, VersiuneProgram.Revision + 1).ToString()));
                    // A response that is not a version number produces an error message with this
                    // prefix.
                    Assert.StartsWith("Nu s-a putut verifica versiunea noua", raspuns("<html>pagina de intretinere</html>"));
                    form.Close();
                });
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void InchidereaInTimpulSincronizariiOpresteSincronizareaSiInchideFereastraCandSeTermina()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou();
            // 120 files keep the load running long enough to close mid-way; months cycle through i
            // % 12 + 1, e.g. i = 13 gives 2, and CIFs run from 100 to 119 plus beyond, 100 + i.
            for (int i = 0; i < 120; i++)
                Fisiere.Xml(folder, $"d112_{i}.xml", Fisiere.D112((100 + i).ToString(), "Firma " + i, i % 12 + 1, 2024));
            Interfata.Ruleaza(() =>
            {
                Settings.Default.CaleFolderDeclaratii = folder;
                // Built by hand rather than through Deschide so Close can happen while the first
                // load is still running; the global reference is set as the launcher does.
                Form_MAIN form = new Form_MAIN();
                @global.frmMain = form;
                bool anulata = false;
                form.backgroundWorker_LoadData.RunWorkerCompleted += (sender, e) => anulata = e.Cancelled;
                form.Show();
                // Closes as soon as the first row has arrived, i.e. during the load.
                Interfata.Asteapta(() => form.ds_Main.declaratii.Rows.Count > 0);
                form.Close();
                // Fereastra asteapta sfarsitul sincronizarii oprite.
                Assert.False(form.IsDisposed);
                Interfata.Asteapta(() => form.IsDisposed);
                Assert.True(anulata);
                // A cancelled load leaves LastSync at DateTime.MinValue, so no sync time is
                // recorded.
                Assert.Equal(DateTime.MinValue, Config.LastSync);
            });
        }

        [Fact]
        public void InchidereaInTimpulDescarcariiRecipiselorInchideFereastraCandSeTermina()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou();
            Fisiere.Xml(folder, "a_ian.xml", Fisiere.D112("111", "Alfa SRL", 1, 2024));
            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = Interfata.Deschide(folder);
                // Close is called right after the receipt download starts; the window is expected
                // to stay open until it finishes, within 20.
                Meniu(form, "toolStripMenuItemCustomText_TopDescarcaRecipise").PerformClick();
                form.Close();
                Assert.False(form.IsDisposed);
                Interfata.Asteapta(() => form.IsDisposed, 20);
            });
        }
    }
}
