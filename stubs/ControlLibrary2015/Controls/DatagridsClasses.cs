// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System.ComponentModel;

namespace ControlLibrary2015.Datagrids.Classes
{
    /// <summary>
    /// The maker's sort helper, one component shared by the form's grids through their
    /// SortExtender property. The program only creates it and hands it to the grids, so the
    /// stand-in has no members of its own: the grids sort as a DataGridView does.
    /// </summary>
    public class SortExtender : Component
    {
    }
}
