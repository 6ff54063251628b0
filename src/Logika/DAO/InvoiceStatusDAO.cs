/*
 * Reads invoice status names and single columns from the InvoiceStatus table by ID, and lists all
 * statuses as combo items of name and ID. Column names are spliced into the SQL text, so they are
 * bracket-quoted after EscapeColumn doubles any closing bracket, while the ID stays a parameter.
 * It does not inherit BaseDAO and defines its own SelectString.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.DAO
{
    class InvoiceStatusDAO
    {
        private static InvoiceStatusDAO m_instance;

        public static InvoiceStatusDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new InvoiceStatusDAO();
                return m_instance;
            }
        }

        private InvoiceStatusDAO() { }

        /// <summary>
        /// Doubling ] keeps the name inside the brackets the callers add: a]b becomes a]]b, which
        /// SQL Server reads back as the single name a]b. Null becomes an empty string.
        /// </summary>
        private static string EscapeColumn(string column)
        {
            return column == null ? "" : column.Replace("]", "]]");
        }

        public object SelectObj(string column, int id)
        {
            return db.SqlObjectQ("SELECT [" + EscapeColumn(column) + "] FROM [dbo].[InvoiceStatus] WHERE [IDInvoiceStatus] = @ID",
                new SqlParameter("@ID", id));
        }

        public string SelectString(string column, int id)
        {
            return db.SqlStringQ("SELECT [" + EscapeColumn(column) + "] FROM [dbo].[InvoiceStatus] WHERE [IDInvoiceStatus] = @ID",
                new SqlParameter("@ID", id));
        }

        public string GetName(int id)
        {
            return SelectString("Name", id);
        }

        /// <summary>
        /// Reads every row with no filter or ordering, so the list follows the order the database
        /// returns; the using block disposes the reader.
        /// </summary>
        public List<ComboItem<int>> GetAvailableStatuses()
        {
            var items = new List<ComboItem<int>>();
            using (dbReader r = new dbReader("select IDInvoiceStatus, Name from InvoiceStatus"))
            {
                while (r.Read())
                {
                    items.Add(new ComboItem<int>(r.Column("Name"), r.ColumnInt("IDInvoiceStatus")));
                }
            }
            return items;
        }
    }
}
