/*
 * Starts the WinForms application: sets the rendering defaults, creates the main form, stores it
 * in @global.frmMain, then runs the message loop on it.
 */
using System;
using System.Windows.Forms;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Forms;

namespace DeclaratiiANAF
{
    static class Program
    {
        /// <summary>
        /// Punctul de intrare principal pentru aplicaţie.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, which is why it comes before the form is
            // constructed.
            Application.SetCompatibleTextRenderingDefault(false);
            // The form is stored before Run, so @global.frmMain holds the same instance that Run
            // shows.
            @global.frmMain = new Form_MAIN();
            Application.Run(@global.frmMain);
        }
    }
}
