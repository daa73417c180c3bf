/*
 * Holds the program's shared static state and helpers: the main form, the chosen certificate, the
 * status images, factories for Firebird connections and commands on the declaratii table, the
 * certificate check, logging, folder paths and the Java lookup. Each command factory attaches a
 * new, unopened connection to its command and adds null-valued parameters; the caller fills them,
 * opens the connection and runs the command. The connection string and the declarations folder
 * come from Settings.Default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlLibrary2015;
using DeclaratiiANAF.Forms;
using DeclaratiiANAF.Properties;
using FirebirdSql.Data.FirebirdClient;

namespace DeclaratiiANAF.Classes
{
    /// <summary>
    /// Starea comuna a programului: fereastra principala, conexiunea la baza de date, comenzile
    /// tabelei declaratii, imaginile de stare si analiza fisierelor (global.Parse.cs).
    /// </summary>
    public static partial class @global
    {
        /// <summary>
        /// This stays null until the main form assigns it, which is why Config's setter uses a
        /// null-conditional call.
        /// </summary>
        public static Form_MAIN frmMain;
        public static SmartCard SmartCard = new SmartCard();
        public static bool TESTMODE = false;
        public static string cui = string.Empty;
        public static object updateDatabaseLockMain = new object();
        public static CultureInfo culturaRomana = new CultureInfo("ro-RO");
        public static string[] luni = { "Ianuarie", "Februarie", "Martie", "Aprilie", "Mai", "Iunie", "Iulie", "August", "Septembrie", "Octombrie", "Noiembrie", "Decembrie" };

        /// <summary>
        /// The images load once, during type initialization, and are shared; FileInfoPDF.Image
        /// hands out these same instances.
        /// </summary>
        public static Image bmp_Anaf = Resources.anaf;
        public static Image bmp_Pdf = Resources.pdf;
        public static Image bmp_PdfRed = Resources.pdf_red;
        public static Image bmp_PdfSigned = Resources.pdf_signed;
        public static Image bmp_Xml = Resources.xml;
        public static Image bmp_XmlRed = Resources.xml_red;

        public static string ProductName = "Declaratii ANAF";
        public static Version VersiuneProgram = typeof(@global).Assembly.GetName().Version;

        #region Baza de date
        public static FbConnection GetDataConnection()
        {
            // Each call returns a new connection that is not open; the caller opens and disposes
            // it.
            return new FbConnection(Settings.Default.ConnectionString);
        }

        private static FbCommand GetCommand(string commandText, params string[] coloane)
        {
            // The command's Connection property is the only reference to this connection, so
            // whoever runs the command has to open and close it through cmd.Connection.
            FbCommand command = GetDataConnection().CreateCommand();
            command.CommandText = commandText;
            foreach (string coloana in coloane)
                command.Parameters.Add("@" + coloana, null);
            return command;
        }

        /// <summary>
        /// Parametrii poarta numele coloanelor din DS_Main.declaratii, iar Form_MAIN.UpdateDatabase
        /// ii completeaza din rand.
        /// </summary>
        public static FbCommand GetInsertCommand()
        {
            // RETURNING id makes the new row's generated id the command's result.
            return GetCommand("INSERT INTO declaratii (filetype,an,luna,cui,firma,d_tip,d_fisier,d_f_data,rec_id,rec_fisier,rec_data,d_stare,is_valid,is_signed,is_online,is_rectificativa,d_online_data,idm,intern_id) " +
                "VALUES (@fileType,@an,@luna,@cui,@firma,@declaratie_tip,@declaratie_fisier,@declaratie_fisier_data,@recipisa_id,@recipisa_fisier,@recipisa_data,@declaratie_stare,@is_valid,@is_signed,@is_online,@is_rectificativa,@declaratie_online_data,@idM,@intern_id) RETURNING id",
                "fileType", "an", "luna", "cui", "firma", "declaratie_tip", "declaratie_fisier", "declaratie_fisier_data", "recipisa_id", "recipisa_fisier", "recipisa_data",
                "declaratie_stare", "is_valid", "is_signed", "is_online", "is_rectificativa", "declaratie_online_data", "idM", "intern_id");
        }

        public static FbCommand GetUpdateCommand()
        {
            // The WHERE parameter @id is added last; parameters are matched by name, not by
            // position.
            return GetCommand("UPDATE declaratii SET filetype=@fileType,an=@an,luna=@luna,cui=@cui,firma=@firma,d_tip=@declaratie_tip,d_fisier=@declaratie_fisier,d_f_data=@declaratie_fisier_data," +
                "rec_id=@recipisa_id,rec_fisier=@recipisa_fisier,rec_data=@recipisa_data,d_stare=@declaratie_stare,is_valid=@is_valid,is_signed=@is_signed,is_online=@is_online," +
                "is_rectificativa=@is_rectificativa,d_online_data=@declaratie_online_data,idm=@idM,intern_id=@intern_id WHERE id=@id",
                "fileType", "an", "luna", "cui", "firma", "declaratie_tip", "declaratie_fisier", "declaratie_fisier_data", "recipisa_id", "recipisa_fisier", "recipisa_data",
                "declaratie_stare", "is_valid", "is_signed", "is_online", "is_rectificativa", "declaratie_online_data", "idM", "intern_id", "id");
        }

        public static FbCommand GetDeleteCommand()
        {
            return GetCommand("DELETE FROM declaratii WHERE id=@id", "id");
        }

        /// <summary>
        /// Parametrii acestei comenzi sunt completati direct de AnalizeazaFisierDeclaratie.
        /// </summary>
        public static FbCommand GetUpdateDataDeclaratieCommand()
        {
            // Unlike the insert and update, these parameters carry the table's column names
            // (d_f_data, d_stare) instead of DS_Main names.
            return GetCommand("UPDATE declaratii SET d_f_data=@d_f_data,is_valid=@is_valid,is_signed=@is_signed,d_stare=@d_stare WHERE id=@id",
                "id", "d_f_data", "is_valid", "is_signed", "d_stare");
        }
        #endregion

        public static TaskResult IsCertificateOK()
        {
            TaskResult result = new TaskResult();
            if (SmartCard.SelectedCertificate == null)
            {
                result.Message = "Alegeti certificatul digital!";
                return result;
            }
            // NotAfter is compared with local time, so a certificate expiring later today passes
            // until that exact moment.
            if (SmartCard.SelectedCertificate.NotAfter < DateTime.Now)
            {
                result.Message = $"Certificatul digital {SmartCard.SelectedCertificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false)} a expirat!";
                return result;
            }
            result.Success = true;
            return result;
        }

        public static void LogError(Exception ex)
        {
            // The full message chain of the exception is appended to DeclaratiiANAF.log; the call
            // does not wait for the write.
            Functions.AddToLogAsync("DeclaratiiANAF.log", Functions.GetFullErrorMessage(ex));
        }

        public static DateTime TruncateMiliSeconds(DateTime data)
        {
            // Sub-second ticks are dropped and Kind is kept; for example 12:30:45.678 becomes
            // 12:30:45.
            return new DateTime(data.Year, data.Month, data.Day, data.Hour, data.Minute, data.Second, data.Kind);
        }

        /// <summary>
        /// Folderul mesajelor SPV: [folder declaratii]\SPV\[cui] [firma]\[tip]\[an]\[luna].
        /// </summary>
        public static string GetSPVDirectory(string cui, string firma, string tip, DateTime data)
        {
            // The folder is built from the setting, the trimmed "cui firma" text with diacritics
            // replaced, the trimmed type, and the year and month of data. Only characters from
            // GetInvalidPathChars are removed afterwards, and backslashes are not among them, so
            // the separators survive.
            string director = $"{Settings.Default.CaleFolderDeclaratii}\\SPV\\{Functions.ReplaceDiacritics($"{cui} {firma}".Trim())}\\{tip.Trim()}\\{data:yyyy}\\{data:MM}";
            foreach (char caracter in Path.GetInvalidPathChars())
                director = director.Replace(caracter.ToString(), "");
            // CreateDirectory builds every missing level and does nothing when the folder already
            // exists.
            Directory.CreateDirectory(director);
            return director;
        }

        public static string GetLocalTempDirectory()
        {
            string director = Path.Combine(Path.GetTempPath(), "DeclaratiiANAF");
            Directory.CreateDirectory(director);
            return director;
        }

        public static string GetHelpNamespace()
        {
            return Application.StartupPath + "\\Ajutor.html";
        }

        /// <summary>
        /// Denumirea firmei se ia din declaratiile din baza de date; cand nu exista, ramane CUI-ul.
        /// </summary>
        public static async Task<string> GetDenumireFromCUI(string cuiFirma)
        {
            using (FbConnection cn = GetDataConnection())
            {
                FbCommand cmd = cn.CreateCommand();
                // FIRST 1 without ORDER BY returns any matching row. The stored cui is trimmed
                // before comparing, and rows with an empty or null name are excluded. With no
                // match the caller's untrimmed cuiFirma comes back.
                cmd.CommandText = "SELECT FIRST 1 firma FROM declaratii WHERE TRIM(cui)=@cui AND coalesce(firma,'')<>''";
                cmd.Parameters.Add("@cui", FbDbType.VarChar).Value = cuiFirma.Trim();
                await cn.OpenAsync();
                object firma = await cmd.ExecuteScalarAsync();
                return firma.IsNullOrEmpty() ? cuiFirma : firma.ToString();
            }
        }

        public static bool IsJavaInstalled()
        {
            return GetJavaExecutable() != null;
        }

        /// <summary>
        /// DUKIntegrator.jar trebuie sa se deschida cu Java, asa cum il asociaza sistemul.
        /// </summary>
        public static bool DUKIntegratorApplicationOpensWithJava()
        {
            try
            {
                // Only the associated executable's file name is checked, so both java.exe and
                // javaw.exe pass. Any failure is logged and gives false.
                string executabil = FileAssoc.AssocQueryString(FileAssoc.AssocStr.Executable, ".jar");
                return Path.GetFileNameWithoutExtension(executabil).ToLower().StartsWith("java");
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        public static string GetJavaExecutable()
        {
            // JAVA_HOME\bin is searched first, then each PATH entry in order, skipping empty ones.
            // Each folder is tried for java.exe, javaw.exe, then java without an extension. The
            // first full path found is returned, or null when none exists.
            string javaHome = Environment.GetEnvironmentVariable("JAVA_HOME");
            List<string> cai = new List<string>();
            if (!javaHome.IsNullOrEmpty())
                cai.Add(Path.Combine(javaHome, "bin"));
            cai.AddRange((Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator));
            foreach (string cale in cai.Where(c => c != ""))
            {
                foreach (string nume in new[] { "java.exe", "javaw.exe", "java" })
                {
                    if (File.Exists(Path.Combine(cale, nume)))
                        return Path.Combine(cale, nume);
                }
            }
            return null;
        }
    }
}
