/*
 * Runs an SQL query and renders its whole result as a plain HTML table string. CreateHTMLTable
 * fills a DataTable from the query, writes a bold header row from the column names, then one row
 * per data row, and returns the markup. On failure it returns an error message instead of
 * throwing, so callers always receive a string.
 */
using System;
using System.Text;

namespace magazyn
{
    class ExportToHTML
    {
        /// <summary>
        /// Generates an HTML table containing all the columns
        /// returned by the specified query.
        /// </summary>
        /// <param name="query">the SQL query that supplies the data</param>
        /// <returns>a string of the generated HTML</returns>
        public static string CreateHTMLTable(string query)
        {
            StringBuilder returnValue = new StringBuilder();
            try
            {
                // Connect to Database
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, db.GetConnection()))
                using (System.Data.SqlClient.SqlDataAdapter MyDataAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
                {
                    System.Data.DataTable tbl = new System.Data.DataTable("result");
                    MyDataAdapter.Fill(tbl);
                    // The table has a fixed width of 800 with single-pixel borders and no cell
                    // padding or spacing.
                    returnValue.Append("<table border=1 cellpadding=0 cellspacing=0 width=800>");
                    int cols = tbl.Columns.Count;
                    returnValue.Append("<tr>");
                    for (int i = 0x0; i < cols; i++)
                    {
                        returnValue.Append("<td><b>");
                        // Column names and cell text are HTML-encoded, so characters such as < or
                        // & in the data show up as text instead of breaking the markup.
                        returnValue.Append(System.Net.WebUtility.HtmlEncode(tbl.Columns[i].ToString()));
                        returnValue.Append("</b></td>");
                    }
                    returnValue.Append("</tr>");
                    foreach (System.Data.DataRow row in tbl.Rows)
                    {
                        returnValue.Append("<tr>");
                        for (int i = 0x0; i < cols; i++)
                        {
                            if (!Convert.IsDBNull(row[i]))
                            {
                                returnValue.Append("<td>");
                                // Decimal values skip encoding and are formatted with the n2
                                // pattern in the current culture, with two decimals and group
                                // separators, so 1234.5 shows as 1,234.50 under an English
                                // culture.
                                if (row[i] is decimal)
                                {
                                    returnValue.Append(((decimal)row[i]).ToString("n2"));
                                }
                                else
                                {
                                    returnValue.Append(System.Net.WebUtility.HtmlEncode(row[i].ToString()));
                                }
                                returnValue.Append("</td>");
                            }
                            else
                            {
                                // A null value gets a non-breaking space so the empty cell still
                                // draws its border.
                                returnValue.Append("<td>&nbsp;</td>");
                            }
                        }
                        returnValue.Append("</tr>");
                    }
                    returnValue.Append("</table>");
                    tbl.Dispose();
                    MyDataAdapter.Dispose();
                }
            }
            catch (Exception err)
            {
                // The error text takes the place of the table, so the caller shows it as the
                // report body instead of handling an exception.
                return "Podczas generowanie raportu wystąpił błąd:" + err.ToString();
            }
            return returnValue.ToString();
        }
    }
}
