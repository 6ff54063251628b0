/*
 * Stages integer keys, each with a decimal value, as rows in dbo.Parameters that share one newly
 * generated GUID, and later deletes those rows by that GUID. The int-only overload feeds the
 * dictionary overload, which bulk-copies the rows and returns the GUID. Callers pass that returned
 * GUID to ClearParametersTable to remove the batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO.Documents
{
    public class BaseDAO
    {
        /// <summary>
        /// Glówek uży do generowania nowego unikanlnego ciągu znaków identyfikujących transakcje
        /// </summary>
        protected string GenerateTransactionGuid()
        {
            string guid = Guid.NewGuid().ToString();
            return guid;
        }
        /// <summary>
        /// Each key gets a decimal of 0, and repeated keys collapse through the indexer, so {5, 5,
        /// 7} yields the two rows (5, 0) and (7, 0).
        /// </summary>
        protected string CopyParametersToDB(IEnumerable<int> intParams)
        {
            Dictionary<int, decimal> map = new Dictionary<int, decimal>();

            foreach (int param in intParams)
            {
                map[param] = 0;
            }

            return CopyParametersToDB(map);
        }
        protected string CopyParametersToDB(Dictionary<int, decimal> map)
        {
            // Nothing is written for null or empty input, and the null result is skipped by
            // ClearParametersTable.
            if (map == null || map.Count == 0)
                return null;

            string guid = Guid.NewGuid().ToString();
            using (DataTable ParametersTable = new DataTable("Parameters"))
            {
                ParametersTable.Columns.Add("GUID", typeof(string));
                ParametersTable.Columns.Add("IntParam", typeof(int));
                ParametersTable.Columns.Add("DecParam", typeof(decimal));
                foreach (var p in map)
                {
                    ParametersTable.Rows.Add(new object[] { guid, p.Key, p.Value });
                }
                using (SqlConnection conn = db.GetConnection())
                using (SqlBulkCopy bcp = new SqlBulkCopy(conn))
                {
                    bcp.DestinationTableName = "dbo.Parameters";
                    // Mapping by name means the destination's column order does not matter.
                    bcp.ColumnMappings.Add("GUID", "GUID");
                    bcp.ColumnMappings.Add("IntParam", "IntParam");
                    bcp.ColumnMappings.Add("DecParam", "DecParam");
                    bcp.WriteToServer(ParametersTable);
                }
            }
            return guid;
        }
        /// <summary>
        /// Usuwa wiersze w tabeli dbo.Parameters dla transakcji o wskazanej guid.
        /// </summary>
        protected void ClearParametersTable(string guid)
        {
            // A null or empty GUID deletes nothing.
            if(!string.IsNullOrEmpty(guid))
                db.SqlNonQueryQ("DELETE FROM dbo.Parameters WHERE GUID = @GUID", new SqlParameter("@GUID", guid));
        }
    }
}
