using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Forms;
using DeclaratiiANAF.Properties;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DeclaratiiANAF.Tests
{
    /// <summary>
    /// Ruleaza fereastra principala pe un fir STA cu bucla de mesaje, pe baza de date de test
    /// (scripts/test.sh o creeaza goala si o da in DECLARATII_TEST_DB).
    /// </summary>
    public static class Interfata
    {
        public static void GolesteBaza()
        {
            Settings.Default["ConnectionString"] = Environment.GetEnvironmentVariable("DECLARATII_TEST_DB");
            using (var cn = @global.GetDataConnection())
            {
                cn.Open();
                foreach (string tabel in new[] { "declaratii", "mesaje_spv", "config" })
                    new FbCommand("DELETE FROM " + tabel, cn).ExecuteNonQuery();
            }
        }

        private static readonly System.Collections.Concurrent.BlockingCollection<Action> _actiuni = new System.Collections.Concurrent.BlockingCollection<Action>();

        /// <summary>
        /// Toate testele de interfata ruleaza pe acelasi fir STA: contextul de sincronizare
        /// WinForms din Mono ramane legat de primul fir de interfata.
        /// </summary>
        public static void Ruleaza(Action actiune)
        {
            Exception eroare = null;
            ManualResetEventSlim gata = Porneste(() =>
            {
                try { actiune(); }
                catch (Exception ex) { eroare = ex; }
            });
            Assert.True(gata.Wait(120000), "testul de interfata nu s-a terminat");
            if (eroare != null) throw new Exception("Eroare in firul interfetei", eroare);
        }

        /// <summary>
        /// Pune actiunea pe firul interfetei fara sa astepte; evenimentul se semnaleaza la sfarsit.
        /// </summary>
        public static ManualResetEventSlim Porneste(Action actiune)
        {
            if (_firInterfata == null)
            {
                _firInterfata = new Thread(() => { foreach (Action a in _actiuni.GetConsumingEnumerable()) a(); }) { IsBackground = true };
                _firInterfata.SetApartmentState(ApartmentState.STA);
                _firInterfata.Start();
            }
            var gata = new ManualResetEventSlim();
            _actiuni.Add(() =>
            {
                try { actiune(); }
                catch { }
                finally { gata.Set(); }
            });
            return gata;
        }

        private static Thread _firInterfata;

        public static void Asteapta(Func<bool> conditie, int secunde = 60)
        {
            DateTime limita = DateTime.Now.AddSeconds(secunde);
            while (!conditie())
            {
                Assert.True(DateTime.Now < limita, "conditia nu s-a indeplinit la timp");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Deschide fereastra pe folderul dat si asteapta sfarsitul sincronizarii de la pornire.
        /// </summary>
        public static Form_MAIN Deschide(string folder)
        {
            Settings.Default.CaleFolderDeclaratii = folder;
            Form_MAIN form = new Form_MAIN();
            @global.frmMain = form;
            AsteaptaSincronizarea(form, form.Show);
            return form;
        }

        public static void Sincronizeaza(Form_MAIN form)
        {
            AsteaptaSincronizarea(form, form.RefreshData);
        }

        private static void AsteaptaSincronizarea(Form_MAIN form, Action porneste)
        {
            bool terminat = false;
            form.backgroundWorker_LoadData.RunWorkerCompleted += (sender, e) => terminat = true;
            porneste();
            Asteapta(() => terminat);
        }

        /// <summary>
        /// Ruleaza actiunea pe firul interfetei si inchide casetele de mesaj pe care le deschide;
        /// intoarce textele lor, in ordine.
        /// </summary>
        public static List<string> Mesaje(Action actiune)
        {
            var mesaje = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form_MessageBox caseta in Application.OpenForms.OfType<Form_MessageBox>().ToList())
                {
                    mesaje.Add(TextMesaj(caseta));
                    caseta.Close();
                }
            };
            timer.Start();
            try { actiune(); }
            finally { timer.Dispose(); }
            return mesaje;
        }

        /// <summary>Un camp al ferestrei (controalele designerului sunt private).</summary>
        public static T Camp<T>(object obiect, string nume)
        {
            return (T)obiect.GetType().GetField(nume, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(obiect);
        }

        public static string TextMesaj(Form_MessageBox caseta)
        {
            return caseta.Controls.Find("label_Message", true)[0].Text;
        }

        /// <summary>
        /// Cand se deschide o fereastra de tipul T (de obicei un dialog modal), ruleaza actiunea pe ea.
        /// </summary>
        public static void LaDeschidere<T>(Action<T> actiune) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T fereastra = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (fereastra == null) return;
                timer.Dispose();
                actiune(fereastra);
            };
            timer.Start();
        }

        public static DataRow Rand(Form_MAIN form, string numeFisier)
        {
            foreach (DataRow rand in form.ds_Main.declaratii.Rows)
                if (rand.RowState != DataRowState.Deleted && rand["declaratie_fisier"].ToString().EndsWith(numeFisier.ToLower()))
                    return rand;
            return null;
        }
    }
}
