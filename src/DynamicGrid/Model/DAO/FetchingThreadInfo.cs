using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.DynamicGrid.Model.Filters;
using magazyn.DynamicGrid.UI.Controls;

namespace magazyn.DynamicGrid.Model.DAO
{
    /// <summary>
    /// Holds one background fetch request: the query, the page window, the filter, the sorting and
    /// the totals settings. The key ties the eventual result back to this request.
    /// </summary>
    class FetchingThreadInfo
    {
        /// <summary>
        /// The m_key
        /// </summary>
        private ThreadKey m_key;

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        public ThreadKey Key
        {
            get { return this.m_key; }
            set { this.m_key = value; }
        }

        /// <summary>
        /// The m_sql
        /// </summary>
        private string m_sql;

        /// <summary>
        /// Gets or sets the SQL.
        /// </summary>
        public string Sql
        {
            get { return this.m_sql; }
            set { this.m_sql = value; }
        }

        /// <summary>
        /// The m_top item index
        /// </summary>
        private int m_topItemIndex;

        /// <summary>
        /// Gets or sets the top item index.
        /// </summary>
        public int TopItemIndex
        {
            // This is the index of the first row of the requested page, used together with
            // ItemsPerPage. For example, a value of 40 with 20 items per page asks for rows 40 to
            // 59.
            get { return this.m_topItemIndex; }
            set { this.m_topItemIndex = value; }
        }

        /// <summary>
        /// The m_items per page
        /// </summary>
        private int m_itemsPerPage;

        /// <summary>
        /// Gets or sets the items per page.
        /// </summary>
        public int ItemsPerPage
        {
            get { return this.m_itemsPerPage; }
            set { this.m_itemsPerPage = value; }
        }

        /// <summary>
        /// The m_filter
        /// </summary>
        private Filter m_filter;

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        public Filter Filter
        {
            get { return this.m_filter; }
            set { this.m_filter = value; }
        }
        /// <summary>
        /// The m_id column
        /// </summary>
        private string m_idColumn;
        /// <summary>
        /// Gets or sets the id column.
        /// </summary>
        public string IdColumn
        {
            get { return this.m_idColumn; }
            set { this.m_idColumn = value; }
        }

        /// <summary>
        /// The m_columns to sum
        /// </summary>
        private List<ColumnSumarizeItem> m_columnsToSum;

        /// <summary>
        /// Gets or sets the columns to sum.
        /// </summary>
        public List<ColumnSumarizeItem> ColumnsToSum
        {
            get { return this.m_columnsToSum; }
            set { this.m_columnsToSum = value; }
        }

        /// <summary>
        /// The m_perform calculations
        /// </summary>
        private bool m_performCalculations = true;

        /// <summary>
        /// Gets or sets a value indicating whether [perform calculations].
        /// </summary>
        /// <value><c>true</c> if [perform calculations]; otherwise, <c>false</c>.</value>
        public bool PerformCalculations
        {
            // This is true unless a caller turns it off. A fetch built without setting it will
            // therefore also request column totals.
            get { return this.m_performCalculations; }
            set { this.m_performCalculations = value; }
        }

        /// <summary>
        /// The m_SQL parameters
        /// </summary>
        private SqlParameter[] m_sqlParameters;

        /// <summary>
        /// Gets or sets the SQL parameters.
        /// </summary>
        public SqlParameter[] SqlParameters
        {
            get { return this.m_sqlParameters; }
            set { this.m_sqlParameters = value; }
        }

        /// <summary>
        /// The m_where clause
        /// </summary>
        private string m_whereClause;

        /// <summary>
        /// Gets or sets the where clause.
        /// </summary>
        public string WhereClause
        {
            get { return this.m_whereClause; }
            set { this.m_whereClause = value; }
        }

        /// <summary>
        /// The m_columns not visible
        /// </summary>
        private List<string> m_columnsNotVisible = new List<string>();

        /// <summary>
        /// Gets or sets the columns not visible.
        /// </summary>
        /// <value>The columns not visible.</value>
        public List<string> ColumnsNotVisible
        {
            // This starts as an empty list, not null. The setter can still replace it with null,
            // because nothing here guards against that.
            get { return this.m_columnsNotVisible; }
            set { this.m_columnsNotVisible = value; }
        }

        /// <summary>
        /// The m_sorting info
        /// </summary>
        private DGCSortingInformations m_sortingInfo;

        /// <summary>
        /// Gets or sets the sorting info.
        /// </summary>
        /// <value>The sorting info.</value>
        public DGCSortingInformations SortingInfo
        {
            get { return this.m_sortingInfo; }
            set { this.m_sortingInfo = value; }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Repeated string concatenation is acceptable here because this text is only for
            // diagnostics. The number of parameters and summed columns is expected to be small.
            String colsToSumArr = "";
            if (this.ColumnsToSum != null)
            {
                foreach (ColumnSumarizeItem sumItem in this.ColumnsToSum)
                {
                    colsToSumArr += " [" + sumItem.ToString() + "] ";
                }
            }

            String sqlParams = "";
            if (this.SqlParameters != null)
            {
                foreach (SqlParameter sqp in this.SqlParameters)
                {
                    // A parameter whose Value is null prints as empty text. A DBNull value prints
                    // through its own ToString.
                    sqlParams += " [" + sqp.ParameterName + " : " + (sqp.Value != null ? sqp.Value.ToString() : "") + " ] ";
                }
            }

            String filter = "";
            if (this.Filter != null)
            {
                // When Filter is null, this line is empty. Only a present filter contributes its
                // simple SQL form.
                filter = this.Filter.ToSimpleSqlString();
            }

            String key = "";
            // Only this null check prevents an exception here. ThreadKey.Empty is not null but has
            // a null Key, so it prints as an empty value.
            if (this.Key != null)
            {
                key = this.Key.Key;
            }

            // SortingInfo and ColumnsNotVisible are not part of this text. Each value after the
            // first is placed on its own tab-indented line.
            return
                "" +
                "ColumnsToSum: " + colsToSumArr + "\n\t" +
                "Filter: " + filter + "\n\t" +
                "IdColumn: " + this.IdColumn + "\n\t" +
                "ItemsPerPage: " + this.ItemsPerPage + "\n\t" +
                "Key: " + key + "\n\t" +
                "PerformCalculations: " + this.PerformCalculations + "\n\t" +
                "Sql: " + this.Sql + "\n\t" +
                "SqlParameters: " + sqlParams + "\n\t" +
                "TopItemIndex: " + this.TopItemIndex + "\n\t" +
                "WhereClause: " + this.WhereClause + "\n\t";
        }
    }
}
