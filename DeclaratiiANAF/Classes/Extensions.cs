/*
 * Clears the given table, adds one single-value row per list item in order, and returns that same
 * table.
 */
using System.Collections.Generic;
using System.Data;

namespace DeclaratiiANAF.Classes
{
    static public class Extensions
    {
        public static DataTable CopyToDataTable(this List<string> list, DataTable dataTable)
        {
            dataTable.Clear();
            foreach (var item in list)
                dataTable.Rows.Add(new object[] { item });
            return dataTable;
        }
    }
}
