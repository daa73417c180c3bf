/*
 * Runs the separate UpdateProgram assembly in two ways. Its non-public static Main is invoked by
 * reflection on another thread to capture the message shown for a missing argument. A copy of the
 * executable is started under mono to check that it stops a named process and launches a setup
 * program from the Download folder beside its own folder. The second test builds its whole
 * environment in a fresh temporary folder and deletes it at the end.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    public class UpdateProgramTests
    {
        /// <summary>
        /// throwOnError makes a missing UpdateProgram assembly fail in this static initializer, so
        /// every test of the class fails instead of working with null.
        /// </summary>
        private static readonly Type ProgramActualizare = Type.GetType("UpdateProgram.Program, UpdateProgram", true);

        [Fact]
        public void FaraParametruArataMesajulSiNuPornesteNimic()
        {
            // Download is the sibling of the startup folder; its existence is recorded so the test
            // can check that the invalid call neither created nor removed it.
            string descarcari = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "Download"));
            bool existaDescarcari = Directory.Exists(descarcari);
            string mesaj = null;
            // Interfata.Porneste runs Main on another thread and signals gata when it returns,
            // leaving this thread free to find and close the message box.
            ManualResetEventSlim gata = Interfata.Porneste(() => ProgramActualizare.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }));
            // Polls every 100 ms, at most 100 times (about 10 seconds), until a window whose type
            // name contains MessageBox appears.
            for (int i = 0; i < 100 && mesaj == null; i++)
            {
                Thread.Sleep(100);
                Form caseta = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (caseta == null) continue;
                mesaj = TextCaseta(caseta);
                // The box belongs to the thread running Main, so Close is sent to that thread
                // through BeginInvoke.
                caseta.BeginInvoke(new Action(caseta.Close));
            }
            Assert.True(gata.Wait(10000), "Main nu s-a terminat dupa inchiderea mesajului");
            Assert.Equal("Parametru invalid!", mesaj);
            Assert.Equal(existaDescarcari, Directory.Exists(descarcari));
        }

        /// <summary>
        /// Textul unei casete MessageBox din Mono sta intr-un camp al formularului ei.
        /// </summary>
        private static string TextCaseta(Form caseta)
        {
            // Walks from the concrete type up to, but not including, Form because GetFields
            // without DeclaredOnly omits inherited private fields; the first non-empty string
            // field wins, with the caption as fallback.
            for (Type tip = caseta.GetType(); tip != typeof(Form); tip = tip.BaseType)
                foreach (FieldInfo camp in tip.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Where(c => c.FieldType == typeof(string)))
                    if ((camp.GetValue(caseta) as string)?.Length > 0)
                        return (string)camp.GetValue(caseta);
            return caseta.Text;
        }

        [Fact]
        public void CuNumeOpresteProceseleSiPornesteSetupDinDownload()
        {
            string radacina = Path.Combine(Path.GetTempPath(), "updtest_" + Guid.NewGuid().ToString("N"));
            string aplicatie = Directory.CreateDirectory(Path.Combine(radacina, "App")).FullName;
            string descarcari = Directory.CreateDirectory(Path.Combine(radacina, "Download")).FullName;
            // Placing the copy in App makes its ../Download resolve to the Download folder created
            // beside it.
            File.Copy(ProgramActualizare.Assembly.Location, Path.Combine(aplicatie, "UpdateProgram.exe"));
            // Procesul de oprit: o copie a lui sleep cu un nume al testului.
            string numeProces = "UpdTest" + new Random().Next(1000, 9999);
            File.Copy("/bin/sleep", Path.Combine(radacina, numeProces));
            Process.Start("chmod", $"+x {Path.Combine(radacina, numeProces)}").WaitForExit();
            // sleep 300 keeps the process alive long enough that, within the test, only the
            // updater can end it.
            Process deOprit = Process.Start(Path.Combine(radacina, numeProces), "300");
            // Setup-ul: un program care lasa un fisier marcaj langa el.
            string marcaj = Path.Combine(descarcari, "setup-pornit.txt");
            // The setup executable is compiled from source with CodeDom and named Setup plus the
            // same process name later passed to the updater.
            var parametri = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(descarcari, $"Setup{numeProces}.exe") };
            CompilerResults rezultat = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parametri,
                "class Setup { static void Main() { System.IO.File.WriteAllText(@\"" + marcaj + "\", \"da\"); } }");
            Assert.False(rezultat.Errors.HasErrors);

            Process actualizare = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(aplicatie, "UpdateProgram.exe")}\" {numeProces}") { UseShellExecute = false });
            Assert.True(actualizare.WaitForExit(30000));
            // The sleeping process ending within 5 seconds shows the updater stopped it.
            Assert.True(deOprit.WaitForExit(5000));
            MeniulProgramuluiTests.AsteaptaFisier(marcaj, 10);
            Assert.Equal("da", File.ReadAllText(marcaj));
            Directory.Delete(radacina, true);
        }
    }
}
