/*
 * Describes one column of an entity for a form: an internal name, a display label and a column
 * type, plus optional extras chosen by which constructor is used. Each constructor sets the three
 * core fields and then at most one group of extras: a DedicatedColumn, a verify-update SQL value,
 * or a query file with name and id column names and SQL parameters. Every value stays mutable
 * through properties, so callers can also change settings after construction. ToString returns the
 * display name, so lists that show this object show that label.
 */
using magazyn.Logika.Model.DedicatedColumns;
using System;
using System.Data.SqlClient;

namespace magazyn.Forms.Base
{
    public class EntityColumn
    {
        private string m_name;
        private string m_displayName;
        private EntityColumnTypes m_type;

        private string m_lormenexNameColumn;
        private string m_lormenexIdColumn;
        private string m_lormenexFileWithQuery;
        /// <summary>
        /// When set through the params constructor this is never null, because a call with no
        /// trailing arguments yields an empty array; the other constructors leave it null.
        /// </summary>
        private SqlParameter[] m_sqlParams;

        private string m_verifyUpdateSql;
        private DedicatedColumn m_dedicatedColumn;

        /// <summary>
        /// No constructor sets this, so it stays 0 unless assigned through MinValue.
        /// </summary>
        private decimal m_minValue;

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return m_displayName;
            }
            set
            {
                m_displayName = value;
            }
        }

        /// <summary>
        /// Internal, unlike the other properties, so only code in this assembly can read or change
        /// the column type.
        /// </summary>
        internal EntityColumnTypes Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        public string LormenexNameColumn
        {
            get
            {
                return m_lormenexNameColumn;
            }
            set
            {
                m_lormenexNameColumn = value;
            }
        }

        public string LormenexIdColumn
        {
            get
            {
                return m_lormenexIdColumn;
            }
            set
            {
                m_lormenexIdColumn = value;
            }
        }

        public string LormenexFileWithQuery
        {
            get
            {
                return m_lormenexFileWithQuery;
            }
            set
            {
                m_lormenexFileWithQuery = value;
            }
        }

        public SqlParameter[] SqlParams
        {
            get
            {
                return m_sqlParams;
            }
            set
            {
                m_sqlParams = value;
            }
        }

        public string VerifyUpdateSql
        {
            get
            {
                return m_verifyUpdateSql;
            }
            set
            {
                m_verifyUpdateSql = value;
            }
        }

        public DedicatedColumn DedicatedColumn
        {
            get
            {
                return m_dedicatedColumn;
            }
            set
            {
                m_dedicatedColumn = value;
            }
        }

        public decimal MinValue
        {
            get
            {
                return m_minValue;
            }
            set
            {
                m_minValue = value;
            }
        }

        public EntityColumn(string name, string displayName, EntityColumnTypes type)
        {
            m_name = name;
            m_displayName = displayName;
            m_type = type;
        }

        public EntityColumn(string name, string displayName, EntityColumnTypes type, DedicatedColumn dedCol)
        {
            m_name = name;
            m_displayName = displayName;
            m_type = type;
            m_dedicatedColumn = dedCol;
        }

        /// <summary>
        /// The argument is not kept as given; only the result of db.R on it is stored.
        /// </summary>
        public EntityColumn(string name, string displayName, EntityColumnTypes type, string verifyUpdateSqlFile)
        {
            m_name = name;
            m_displayName = displayName;
            m_type = type;

            m_verifyUpdateSql = db.R(verifyUpdateSqlFile);
        }

        /// <summary>
        /// Every field a constructor does not set keeps its default: null for references, 0 for
        /// MinValue.
        /// </summary>
        public EntityColumn(string name, string displayName, EntityColumnTypes type,
            string fileWithQuery, string lormenexNameColumn, string lormenexIdColumn,
            params SqlParameter[] sqlParams)
        {
            m_lormenexIdColumn = lormenexIdColumn;
            m_name = name;
            m_displayName = displayName;
            m_type = type;
            m_sqlParams = sqlParams;

            m_lormenexFileWithQuery = fileWithQuery;
            m_lormenexNameColumn = lormenexNameColumn;
        }

        /// <summary>
        /// Returns null when the column was built with a null display name.
        /// </summary>
        public override string ToString()
        {
            return m_displayName;
        }
    }
}
