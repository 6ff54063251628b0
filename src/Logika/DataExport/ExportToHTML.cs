/*
 * Runs a SQL query and renders the whole result as an HTML table string: a bold header row of
 * column names, then one row per record. Decimals get two decimal places, other values are
 * HTML-encoded, and nulls become a non-breaking space. If anything fails, an error message string
 * is returned instead of the table.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using System.Text;

using System.Data.SqlClient;

namespace magazyn.Logika.DataExport
{
    /// <summary>
    /// rozwiązuje eksport drukowanie do HTML'a
    /// </summary>
    class ExportToHTML
    {
        ///<summary>
        /// zwraca wynik zapytania w postaci HTML table
        /// - zakłada że komórki zawierają tylko string, albo inne nie wymagajace przeróbki
        ///</summary>
        public static string CreateHTMLTable(string query)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // The query text is run as given, on the connection returned by
                // db.GetConnection().
                using (SqlCommand command = new SqlCommand(query, db.GetConnection()))
                {
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        DataTable result = new DataTable("result");
                        // Fill loads every result row into memory before any HTML is built.
                        adapter.Fill(result);

                        sb.Append("<table border=1 cellpadding=0 cellspacing=0 width=800>");

                        //ilosc kolumn
                        int count = result.Columns.Count;

                        //naglowki
                        sb.Append("<tr>");
                        for (int i = 0; i < count; i++)
                        {
                            sb.Append("<td><b>");
                            // The header uses the DataColumn's string form, which for a plain
                            // result column is its name, and is not HTML-encoded.
                            sb.Append(result.Columns[i]);
                            sb.Append("</b></td>");
                        }
                        sb.Append("</tr>");

                        //wiersze wyników
                        foreach (DataRow r in result.Rows)
                        {
                            sb.Append("<tr>");
                            for (int i = 0; i < count; i++)
                            {
                                if (!System.Convert.IsDBNull(r[i]))
                                {
                                    sb.Append("<td>");
                                    if (r[i] is Decimal)
                                    {
                                        // The "n2" format uses the current culture, e.g. 1234.5
                                        // becomes "1,234.50" under en-US.
                                        sb.Append(((Decimal)(r[i])).ToString("n2"));
                                    }
                                    else
                                    {
                                        // Text is HTML-encoded, so '<' or '&' in the data is shown
                                        // as text.
                                        sb.Append(System.Net.WebUtility.HtmlEncode(r[i].ToString()));
                                    }
                                    sb.Append("</td>");
                                }
                                else
                                {
                                    // A non-breaking space makes the empty cell keep its border
                                    // and height.
                                    sb.Append("<td>&nbsp;</td>");
                                }
                            }
                            sb.Append("</tr>");
                        }

                        sb.Append("</table>");

                        result.Dispose();
                        adapter.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                // Callers always get a string: either the table, or this message followed by the
                // full exception text.
                return "Podczas generowanie raportu wystąpił błąd:" + e.ToString();
            }

            return sb.ToString();
        }
    }
}
