/*
 * Declares the handler signature for drive detector events: a sender plus DriveDetectorEventArgs.
 */
using System.Windows.Forms;

namespace DeclaratiiANAF.Classes
{
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);

}
