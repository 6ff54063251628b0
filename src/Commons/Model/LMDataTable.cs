/*
 * Wraps a DataTable behind chainable builders: AddCol, AddStrCols and AddRow return the same
 * instance. The implicit conversion hands out the wrapped table itself, so later changes made
 * through either are shared. Create makes a table with string columns only.
 */
using System;
using System.Data;


namespace magazyn.Commons.Model
{
    class LMDataTable
    {
        DataTable dataTable;
        public int RowCount
        {
            get { return dataTable.Rows.Count; }
        }

        public static implicit operator DataTable(LMDataTable d)
        {
            return d.dataTable;
        }
        public LMDataTable()
        {
            dataTable = new DataTable();
        }

        public LMDataTable AddCol(string col, Type type)
        {
            dataTable.Columns.Add(col, type);
            return this;
        }

        public LMDataTable AddStrCols(params string[] cols)
        {
            foreach (var col in cols)
                dataTable.Columns.Add(col, typeof(string));
            return this;
        }


        /// <summary>
        /// Values fill the columns in order; more values than columns makes Rows.Add throw.
        /// </summary>
        public LMDataTable AddRow(params object[] row)
        {
            dataTable.Rows.Add(row);
            return this;
        }

        public static LMDataTable Create(params string[] cols)
        {
            var lml = new LMDataTable();
            lml.AddStrCols(cols);
            return lml;
        }
    }
}
