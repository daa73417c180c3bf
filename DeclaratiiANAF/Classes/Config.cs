/*
 * Reads and writes the last synchronization time, kept in row id 1 of the Firebird config table.
 * Each access opens its own connection. IsValid and the LastSync getter both read through
 * CitesteLastSync and turn any exception into a logged error with false or DateTime.MinValue. The
 * setter upserts the row without catching errors, then shows the new time on the main form when
 * that form exists.
 */
using System;
using ControlLibrary2015;
using FirebirdSql.Data.FirebirdClient;

namespace DeclaratiiANAF.Classes
{
    /// <summary>
    /// Setarile pastrate in baza de date (tabela config): data ultimei sincronizari.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Fals cand tabela config nu poate fi citita (baza de date lipseste sau nu raspunde).
        /// </summary>
        public static bool IsValid
        {
            get
            {
                // The value read is thrown away; only whether the read throws decides the result.
                try
                {
                    CitesteLastSync();
                    return true;
                }
                catch (Exception ex)
                {
                    @global.LogError(ex);
                    return false;
                }
            }
        }

        public static DateTime LastSync
        {
            get
            {
                try
                {
                    return CitesteLastSync();
                }
                catch (Exception ex)
                {
                    @global.LogError(ex);
                    // CitesteLastSync also returns DateTime.MinValue for an empty value, so a
                    // caller cannot tell a failed read from a missing timestamp.
                    return DateTime.MinValue;
                }
            }
            set
            {
                using (FbConnection cn = @global.GetDataConnection())
                {
                    FbCommand cmd = cn.CreateCommand();
                    // MATCHING (id) updates row 1 when it exists and inserts it otherwise, so
                    // repeated sets keep a single settings row.
                    cmd.CommandText = "UPDATE OR INSERT INTO config (id, last_sync) VALUES (1, @last_sync) MATCHING (id)";
                    cmd.Parameters.Add("@last_sync", FbDbType.TimeStamp).Value = value;
                    Functions.OpenConnection(cn);
                    cmd.ExecuteNonQuery();
                }
                // This runs only after ExecuteNonQuery returns. The null-conditional call skips
                // the display while frmMain is still unset.
                @global.frmMain?.AfiseazaUltimaSincronizare(value);
            }
        }

        private static DateTime CitesteLastSync()
        {
            using (FbConnection cn = @global.GetDataConnection())
            {
                FbCommand cmd = cn.CreateCommand();
                cmd.CommandText = "SELECT last_sync FROM config WHERE id=1";
                Functions.OpenConnection(cn);
                object lastSync = cmd.ExecuteScalar();
                // ExecuteScalar gives null when row 1 does not exist. That case, and anything
                // IsNullOrEmpty treats as empty, becomes DateTime.MinValue; any other value is
                // cast directly to DateTime.
                return lastSync.IsNullOrEmpty() ? DateTime.MinValue : (DateTime)lastSync;
            }
        }
    }
}
