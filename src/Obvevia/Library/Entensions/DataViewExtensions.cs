/*
 * Turns a DataView into CSV text. The first line holds the table's column names, and each row the
 * view yields follows as a line of its own, so the view's filter and sort apply. Every field goes
 * through GetWriteableValue for quoting and then has Environment.NewLine replaced by a space.
 */
using System;
using System.Web;
using System.Data;

namespace Obvevia.Library.Entensions
{
    public static class DataViewExtensions
    {
        public static string ToCSV(this DataView dv)
        {
            //creates a new, empty string builder
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            //first loop through and create our headers, these will be the first line in our CSV
            for (int i = 0; i < dv.Table.Columns.Count; i++)
            {
                // The newline is replaced after quoting, so a quoted field keeps its quotes and
                // its line break becomes a space.
                sb.Append(GetWriteableValue(dv.Table.Columns[i].ColumnName).Replace(Environment.NewLine, " "));
                if (i != dv.Table.Columns.Count - 1)
                    sb.Append(",");              
            }
            sb.AppendLine();

            //create the rest of our data rows
            foreach (DataRowView row in dv)
            {
                // A comma goes after every field except the last column.
                for (int i = 0; i < dv.Table.Columns.Count; i++)
                {
                    sb.Append(GetWriteableValue(row[dv.Table.Columns[i].ColumnName]).Replace(Environment.NewLine, " "));
                    if (i != dv.Table.Columns.Count - 1)
                        sb.Append(",");
                }
                sb.AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Null and DBNull become empty fields. A value containing a comma, a quote, CR, LF or a
        /// form feed is wrapped in quotes with its inner quotes doubled, so He said "hi" becomes
        /// "He said ""hi""".
        /// </summary>
        private static string GetWriteableValue(object o)
        {
            if (o == null || o == Convert.DBNull)
                return string.Empty;
            else if (o.ToString().IndexOf(",") == -1 && o.ToString().IndexOf(Environment.NewLine) == -1 && o.ToString().IndexOf("\n") == -1 && o.ToString().IndexOf("\"") == -1 && o.ToString().IndexOf("\f") == -1 && o.ToString().IndexOf("\r") == -1)
                return o.ToString();
            else
                return "\"" + o.ToString().Replace("\"", "\"\"") + "\"";
        }
    }
}
