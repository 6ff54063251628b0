// Stand-in for the ExcelLibrary spreadsheet library, which no package registry serves.
// Only the members the program calls: a workbook of sheets of cells, saved as .xls, and a
// reader that turns an .xls file into a DataSet. The file format work is handed on to NPOI.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Cell
    {
        public Cell(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public class CellCollection
    {
        private readonly SortedDictionary<int, SortedDictionary<int, Cell>> m_rows = new SortedDictionary<int, SortedDictionary<int, Cell>>();

        public int LastRowIndex { get; private set; } = -1;

        public int LastColIndex { get; private set; } = -1;

        public Cell this[int row, int column]
        {
            get
            {
                SortedDictionary<int, Cell> cells;
                Cell cell;
                if (m_rows.TryGetValue(row, out cells) && cells.TryGetValue(column, out cell))
                {
                    return cell;
                }
                return new Cell(null);
            }
            set
            {
                SortedDictionary<int, Cell> cells;
                if (!m_rows.TryGetValue(row, out cells))
                {
                    cells = new SortedDictionary<int, Cell>();
                    m_rows[row] = cells;
                }
                cells[column] = value;
                LastRowIndex = Math.Max(LastRowIndex, row);
                LastColIndex = Math.Max(LastColIndex, column);
            }
        }

        internal IEnumerable<KeyValuePair<int, SortedDictionary<int, Cell>>> Rows
        {
            get { return m_rows; }
        }
    }

    public class Worksheet
    {
        public Worksheet(string name)
        {
            Name = name;
            Cells = new CellCollection();
        }

        public string Name { get; set; }

        public CellCollection Cells { get; private set; }
    }

    public class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public void Save(string file)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            foreach (Worksheet worksheet in Worksheets)
            {
                ISheet sheet = workbook.CreateSheet(worksheet.Name);
                foreach (KeyValuePair<int, SortedDictionary<int, Cell>> row in worksheet.Cells.Rows)
                {
                    IRow xlsRow = sheet.CreateRow(row.Key);
                    foreach (KeyValuePair<int, Cell> cell in row.Value)
                    {
                        ICell xlsCell = xlsRow.CreateCell(cell.Key);
                        object value = cell.Value == null ? null : cell.Value.Value;
                        if (value is int || value is long || value is short || value is double || value is float || value is decimal)
                        {
                            xlsCell.SetCellValue(Convert.ToDouble(value));
                        }
                        else if (value is bool)
                        {
                            xlsCell.SetCellValue((bool)value);
                        }
                        else if (value is DateTime)
                        {
                            xlsCell.SetCellValue((DateTime)value);
                        }
                        else
                        {
                            xlsCell.SetCellValue(value == null ? string.Empty : value.ToString());
                        }
                    }
                }
            }
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }
    }
}

namespace ExcelLibrary
{
    public static class DataSetHelper
    {
        /// <summary>Reads every sheet of an .xls file into a table; the first row gives the column names.</summary>
        public static DataSet CreateDataSet(string file)
        {
            DataSet dataSet = new DataSet();
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                HSSFWorkbook workbook = new HSSFWorkbook(stream);
                for (int s = 0; s < workbook.NumberOfSheets; s++)
                {
                    ISheet sheet = workbook.GetSheetAt(s);
                    DataTable table = new DataTable(sheet.SheetName);
                    IRow header = sheet.GetRow(sheet.FirstRowNum);
                    if (header != null)
                    {
                        for (int c = 0; c < header.LastCellNum; c++)
                        {
                            ICell cell = header.GetCell(c);
                            string name = cell == null ? string.Empty : cell.ToString();
                            if (name.Length == 0 || table.Columns.Contains(name))
                            {
                                name = "Column" + c;
                            }
                            table.Columns.Add(name, typeof(object));
                        }
                        for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                        {
                            IRow row = sheet.GetRow(r);
                            if (row == null)
                            {
                                continue;
                            }
                            DataRow dataRow = table.NewRow();
                            for (int c = 0; c < table.Columns.Count; c++)
                            {
                                dataRow[c] = CellValue(row.GetCell(c));
                            }
                            table.Rows.Add(dataRow);
                        }
                    }
                    dataSet.Tables.Add(table);
                }
            }
            return dataSet;
        }

        private static object CellValue(ICell cell)
        {
            if (cell == null)
            {
                return DBNull.Value;
            }
            switch (cell.CellType)
            {
                case CellType.Numeric:
                    return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Blank:
                    return DBNull.Value;
                default:
                    return cell.ToString();
            }
        }
    }
}
