/*
 * Turns a database value into a DateTime. The first value is used unless it is null or DBNull;
 * then the second is used. DateTime.MinValue comes back when both are missing. Parsing goes
 * through each value's text under the current culture.
 */
using System;
using System.Windows.Forms;
using ControlLibrary2015;
using DeclaratiiANAF.Datasets;
using global = DeclaratiiANAF.Classes.global;
using DeclaratiiANAF.Classes;
using ControlLibrary2015.Buttons;
using ControlLibrary2015.SVG;
using ControlLibrary2015.Menus;
using ControlLibrary2015.Datagrids;
using System.Collections.Concurrent;
using DeclaratiiANAF.Properties;
using FirebirdSql.Data.FirebirdClient;
using System.IO.Compression;
using Aspose.Pdf.Text;
using System.Drawing.Imaging;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN
    {
        public DateTime GetNonDbNullDate(object data, object dataAlternativa)
        {
            DateTime result = DateTime.MinValue;

            if (data is DBNull || data == null)
            {
                if (dataAlternativa is DBNull || dataAlternativa == null)
                    return result;
                else
                {
                    DateTime.TryParse(dataAlternativa.ToString(), out result);
                    return result;
                }

            }
            else
            {
                // An unparsable primary value also yields DateTime.MinValue, because TryParse sets
                // result to its default on failure; in that case the alternative value is not
                // consulted.
                DateTime.TryParse(data.ToString(), out result);
                return result;
            }
        }
    }
}
