/*
 * DeclaratieInfo holds the settings for one declaration type: its name, the candidate XML names
 * for the fiscal code and for the company name, and delegates that read a name or a period, parse
 * a document, or load XML. Until they are replaced, the delegates return false, null or default
 * values. Declaratii keeps one static dictionary of Declaratie objects keyed by the integer "id"
 * column of their DataRow. GetDeclaratie(DataRow) reuses a cached entry while its row is still
 * attached, and otherwise replaces it through RemoveDeclaratie, which leaves busy entries in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DeclaratiiANAF.Classes
{
    public class DeclaratieInfo
    {
        public string Nume
        {
            get { return _nume; }
            set { _nume = value; }
        }
        public List<string> Variatii_CodFiscal
        {
            get { return _variatiiCodFiscal; }
            set { _variatiiCodFiscal = value; }
        }
        public List<string> Variatii_Denumire
        {
            get { return _variatiiDenumire; }
            set { _variatiiDenumire = value; }
        }
        public Func<XmlDocument, string> GetDenumire { get; set; }
        public Func<XmlDocument, Perioada> GetPerioada
        {
            get { return _getPerioada; }
            set { _getPerioada = value; }
        }
        /// <summary>
        /// With no parser assigned, every document is rejected with false instead of failing on a
        /// null delegate.
        /// </summary>
        public Func<XmlDocument, IFileInfoPDF, bool> Parse { get; set; } = ((XmlDocument xmlDoc, IFileInfoPDF fileInfo) => false);
        /// <summary>
        /// Until replaced, this returns null for any content, whether or not it names a file.
        /// </summary>
        public Func<string, bool, XmlDocument> LoadXmlCustom { get; set; } = ((string xmlContent, bool fromFile) => null);


        /// <summary>
        /// These are default candidates; setting the property replaces the whole list rather than
        /// adding to it.
        /// </summary>
        private List<string> _variatiiCodFiscal = new List<string> { "cui", "cif" };
        private List<string> _variatiiDenumire = new List<string> { "den", "denumire", "nume1" };
        /// <summary>
        /// Until replaced, the period reader returns default(Perioada) for every document.
        /// </summary>
        private Func<XmlDocument, Perioada> _getPerioada = ((XmlDocument xmlDoc) => default(Perioada));

        private string _nume;
    }
    
    public static class Declaratii
    {
        public static Declaratie GetDeclaratie(System.Data.DataRow drDeclaratie)
        {
            // A missing or non-numeric id makes int.Parse throw, so the row must carry an integer
            // id.
            int ID = int.Parse(drDeclaratie["id"].ToString());
            Declaratie declaratie;
            // A Detached row has been taken out of its table, so a cached entry built on it is not
            // reused.
            if (_declaratii.ContainsKey(ID) && _declaratii[ID].DrDeclaratie.RowState != System.Data.DataRowState.Detached)
                declaratie = _declaratii[ID];
            else
            {
                RemoveDeclaratie(ID);
                declaratie = new Declaratie(drDeclaratie);
                // A busy declaration is not removed above: it keeps its download, and the new row
                // takes its place in the list.
                _declaratii[declaratie.ID] = declaratie;
            }

            return declaratie;
        }

        public static bool ContainsDeclaratie(int id)
        {
            return _declaratii.ContainsKey(id);
        }

        public static Declaratie GetDeclaratie(int id)
        {
            // Throws KeyNotFoundException for an unknown id; call ContainsDeclaratie first.
            return _declaratii[id];
        }

        public static void RemoveDeclaratie(int id)
        {
            if (_declaratii.ContainsKey(id))
            {
                // A busy entry is neither disposed nor removed, and the call returns silently.
                if (_declaratii[id].IsBusy)
                    return;
                _declaratii[id].Dispose();
                _declaratii.Remove(id);
            }
        }

        /// <summary>
        /// This exposes the live cache, not a copy, so changes made by callers alter what
        /// GetDeclaratie finds.
        /// </summary>
        public static Dictionary<int, Declaratie> GetList { get => _declaratii; }

        static Dictionary<int, Declaratie> _declaratii = new Dictionary<int, Declaratie>();
    }
}
