using System;
using System.Windows.Forms;

namespace DeclaratiiANAF.Classes
{
    public class DriveDetectorEventArgs : System.EventArgs
    {
        public bool Cancel;							//  Allow/Deny or process/ignore event
        public string Drive;							//  Drive letter (or UNC path)
        public bool HookQueryRemove;                    //  Hook handle Query Remove event?

        /// <summary>
        /// Defaults let the event proceed, name no drive and skip hooking query-remove.
        /// </summary>
        public DriveDetectorEventArgs()
        {
            Cancel = false;
            Drive = "";
            HookQueryRemove = false;
        }
    }
}
