// Stand-in for the ExcelDataReader.DataSet package, which no package registry serves.
// Only what the program calls: AsDataSet with its two configuration types. The reading
// itself is done by ExcelDataReader's own IExcelDataReader.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        /// <summary>Reads every sheet into a table; with UseHeaderRow the first row names the columns.</summary>
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration)
        {
            DataSet dataSet = new DataSet();
            do
            {
                ExcelDataTableConfiguration tableConfiguration = configuration != null && configuration.ConfigureDataTable != null
                    ? configuration.ConfigureDataTable(reader)
                    : new ExcelDataTableConfiguration();
                DataTable table = new DataTable(reader.Name);
                bool first = true;
                while (reader.Read())
                {
                    if (first)
                    {
                        for (int c = 0; c < reader.FieldCount; c++)
                        {
                            string name = tableConfiguration.UseHeaderRow ? Convert.ToString(reader.GetValue(c)) : null;
                            if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                            {
                                name = "Column" + c;
                            }
                            // Every column is typed object here, while ExcelDataReader's own
                            // AsDataSet has UseColumnDataType on by default and types each column
                            // from its cell values.
                            table.Columns.Add(name, typeof(object));
                        }
                        first = false;
                        if (tableConfiguration.UseHeaderRow)
                        {
                            continue;
                        }
                    }
                    DataRow row = table.NewRow();
                    for (int c = 0; c < table.Columns.Count && c < reader.FieldCount; c++)
                    {
                        object value = reader.GetValue(c);
                        row[c] = value ?? DBNull.Value;
                    }
                    table.Rows.Add(row);
                }
                dataSet.Tables.Add(table);
            } while (reader.NextResult());
            return dataSet;
        }
    }
}
