/*
 * Creates a uniquely named work table in the database from a set of named, typed columns, fills it
 * one row at a time and drops it afterwards. Columns must be registered with AddColumn before
 * CreateTable, which generates the table name and an identity key column. Insert then sends
 * positional values for the registered columns, and DeleteTable drops whatever name CreateTable
 * produced. The column map is the shared state: its key enumeration order fixes both the column
 * order in CREATE TABLE and which Insert argument goes into which column.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using System.Diagnostics;

namespace magazyn
{
    namespace Logika.DbUtils
    {
        public class DBTempTable
        {
            /// <summary>
            /// SQL type texts meant for the type argument of AddColumn; they are pasted verbatim
            /// into the CREATE TABLE statement.
            /// </summary>
            public const string Type_NVARCHAR255 = "NVARCHAR(255)";
            public const string Type_DECIMAL_18_7 = "DECIMAL(18,7)";
            public const string Type_INT = "INT";

            /// <summary>
            /// Trimmed prefix from the constructor; it starts the table name and, after "ID", names
            /// the identity column.
            /// </summary>
            private string m_namePrefix;
            /// <summary>
            /// Null until CreateTable runs, and DeleteTable treats null as nothing to drop.
            /// </summary>
            private string m_dbTableName;
            private string m_idColumn;

            public string DbTableName
            {
                get { return m_dbTableName; }
                set { m_dbTableName = value; }
            }


            public Dictionary<string, string> MapColumnType
            {
                get { return m_mapColumnType; }
                set { m_mapColumnType = value; }
            }

            /// <summary>
            /// Maps column name to SQL type text; Insert walks the same Keys sequence, so the i-th
            /// value passed to Insert lands in the i-th key.
            /// </summary>
            private Dictionary<string, string> m_mapColumnType = new Dictionary<string, string>();

            public DBTempTable(string namePrefix)
            {
                if (Str.IsEmpty(namePrefix)) throw new ArgumentNullException("namePrefix is empty");
                m_namePrefix = namePrefix.Trim();
            }

            /// <summary>
            /// A name already present throws, so each column appears once in both the CREATE and
            /// the INSERT statement.
            /// </summary>
            internal void AddColumn(string name, string type)
            {
                if (m_mapColumnType.ContainsKey(name))
                {
                    throw new Exception("column " + name + " already exists");
                }

                m_mapColumnType.Add(name, type);

            }


            internal void CreateTable()
            {
                if(m_mapColumnType.Count == 0)
                {
                    throw new Exception("no columns defined");
                }
                // Each call builds a new name, e.g. prefix "Imp" gives "Imp_" followed by a GUID
                // with dashes turned into underscores, so repeated runs do not collide.
                m_dbTableName = m_namePrefix + "_" + System.Guid.NewGuid().ToString().Replace("-", "_");
                //ustaw nazwe id tabeli
                m_idColumn = "ID" + m_namePrefix;

                // The identity column counts from 1 in steps of 1 and is filled by the server,
                // which is why Insert never lists it; with prefix "Imp" it is named "IDImp".
                string sqlCreate = "CREATE TABLE dbo." + m_dbTableName + " ( " + m_idColumn + " [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;

                //dodaj kolumny
                foreach (string k in m_mapColumnType.Keys)
                {
                    string type = m_mapColumnType[k];
                    // Every column is nullable and ends with a comma; the last comma is consumed
                    // by the CONSTRAINT clause appended next.
                    sqlCreate += "[" + k + "] " + type + " NULL,";
                }
                sqlCreate += "CONSTRAINT [PK_" + m_dbTableName + "] PRIMARY KEY CLUSTERED ( [" + m_idColumn + "] ASC )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON))";
                
                bool ok = db.SqlNonQueryQ(sqlCreate);
                // A false result becomes an exception carrying db.LastError, so a caller does not
                // continue with a table that was not created.
                if(!ok)
                {
                    throw new Exception("Error creating table " + m_dbTableName + ": " + db.LastError);

                }
                
            }

            internal void Insert(params object[] parameters)
            {
                string sqlQuery = "INSERT INTO [" + m_dbTableName + "] (";
                string sqlValues = " VALUES (";
                List<SqlParameter> paramList = new List<SqlParameter>();

                int idx = 0;
                foreach (string k in m_mapColumnType.Keys)
                {
                    sqlQuery += "[" + k + "],";
                    string sqlparamName = "@" + SqlUtils.ReplaceForbiddenChars(k);
                    sqlValues += sqlparamName + ",";
                    paramList.Add(new SqlParameter(sqlparamName, parameters[idx++] ?? DBNull.Value));
                }
                //usun ostatnie przecinki
                sqlQuery = sqlQuery.Trim(',') + ")" + sqlValues.Trim(',') + ");";

                bool ok = db.SqlNonQueryQ(sqlQuery, paramList.ToArray());
                if(!ok)
                {
                    throw new Exception(db.LastError);
                }


            }

            /// <summary>
            /// Returns true when no table name is set, and false with a trace warning when the DROP
            /// fails; it does not throw on failure and leaves the stored name in place.
            /// </summary>
            public bool DeleteTable()
            {
                if (m_dbTableName == null) return true;

                bool ok = db.SqlNonQueryQ("DROP TABLE [" + m_dbTableName + "]");
                if (!ok)
                {
                    Trace.TraceWarning("Nie udało się usunąć tabeli" + m_dbTableName + ": " + db.LastError);
                    return false;
                }
                else
                {
                    return true;
                }

            }


            /// <summary>
            /// Returns the generated table name, or null before CreateTable.
            /// </summary>
            public override string ToString()
            {
                return m_dbTableName;
            }
        }
    }
}
