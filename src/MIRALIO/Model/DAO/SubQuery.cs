/*
 * Describes one subquery that DataManager runs once per main row. It holds the SQL text, extra SQL
 * parameters, hidden columns, description-row column names and optimisation flags. DataManager
 * reads these settings when it binds row values, trims the column list, sums values and decides
 * which reader columns to keep. HideColumn and IsHidden share one normalisation, so bracketed and
 * differently cased names match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace magazyn.MIRALIO.Model.DAO
{
    public class SubQuery
    {
        string m_name;
        string m_query;
        bool m_isOptimized;
        /// <summary>
        /// Defaults to true, so the two-argument and params constructors allow column trimming
        /// unless it is turned off.
        /// </summary>
        bool m_optimizable = true;
        bool m_accurateSummary;
        /// <summary>
        /// When set, a subquery containing @ may run with no bound parameters and is not rejected
        /// by LoadRows.
        /// </summary>
        bool m_ignoreIDParam;
        string m_descRowsNullColumn;
        string m_descRowNrColumn;
        string m_descRowTextColumn;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public string Query
        {
            get { return m_query; }
            set { m_query = value; }
        }
        public bool IsOptimized
        {
            get { return m_isOptimized; }
            set { m_isOptimized = value; }
        }
        public bool Optimizable
        {
            get { return m_optimizable; }
            set { m_optimizable = value; }
        }
        public List<SqlParameter> SqlParams
        {
            get { return m_sqlParams; }
            set { m_sqlParams = value; }
        }
        /// <summary>
        /// Computed fresh from the current SqlParams on every read.
        /// </summary>
        public string[] SqlParamsNames
        {
            get
            {
                return m_sqlParams.Select(x => x.ParameterName).ToArray();
            }
        }
        public List<string> ColumnsToHide
        {
            get { return m_columnsToHide; }
            set { m_columnsToHide = value; }
        }
        public bool ReplaceSubqueryColumns
        {
            get { return m_replaceSubqueryColumns; }
            set { m_replaceSubqueryColumns = value; }
        }
        public bool AccurateSummary
        {
            get { return m_accurateSummary; }
            set { m_accurateSummary = value; }
        }
        public bool IgnoreIDParam
        {
            get { return m_ignoreIDParam; }
            set { m_ignoreIDParam = value; }
        }
        public string DescRowsNullColumn
        {
            get { return m_descRowsNullColumn; }
            set { m_descRowsNullColumn = value; }
        }
        public string DescRowNrColumn
        {
            get { return m_descRowNrColumn; }
            set { m_descRowNrColumn = value; }
        }
        public string DescRowTextColumn
        {
            get { return m_descRowTextColumn; }
            set { m_descRowTextColumn = value; }
        }

        List<SqlParameter> m_sqlParams = new List<SqlParameter>();
        List<string> m_columnsToHide = new List<string>();
        bool m_replaceSubqueryColumns = true;


        public SubQuery(string name, string sql)
        {
            m_query = sql;
            m_name = name;
        }

        public SubQuery(string name, string sql, params SqlParameter[] sqlParams)
            : this(name, sql, true, sqlParams)
        {
        }

        public SubQuery(string name, string sql, bool optimizable, params SqlParameter[] sqlParams)
        {
            m_query = sql;
            m_name = name;
            m_optimizable = optimizable;

            foreach (SqlParameter p in sqlParams)
            {
                // New SqlParameter objects are built from each name and value, so the parameters
                // passed in are not added to this list themselves.
                m_sqlParams.Add(new SqlParameter(p.ParameterName, p.Value));
            }
        }

        public void HideColumn(string column)
        {
            if (string.IsNullOrEmpty(column))
            {
                throw new ArgumentNullException("column");
            }

            // Brackets are trimmed and the name is lowercased, so "[Cena]" and "cena" are stored
            // as the same entry. Null or empty names throw.
            column = column.Trim(new char[] { '[', ']' });
            column = column.ToLower();

            if (!m_columnsToHide.Contains(column))
            {
                m_columnsToHide.Add(column);
            }
        }

        public bool IsHidden(string column)
        {
            if (string.IsNullOrEmpty(column))
            {
                throw new ArgumentNullException("column");
            }

            // Same normalisation as HideColumn, so the check ignores case and surrounding
            // brackets.
            column = column.Trim(new char[] { '[', ']' });
            column = column.ToLower();

            return m_columnsToHide.Contains(column);
        }

        internal void SetDescriptionRows(magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dynamicGrid)
        {
            // Description columns are copied only when the grid allows description rows; otherwise
            // the earlier values are kept.
            if (dynamicGrid.AllowDescriptionRows)
            {
                DescRowNrColumn = dynamicGrid.DescRowNrColumn;
                DescRowsNullColumn = dynamicGrid.DescRowsNullColumn;
                DescRowTextColumn = dynamicGrid.DescRowTextColumn;
            }
        }
    }
}
