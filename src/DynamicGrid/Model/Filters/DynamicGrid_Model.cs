/*
 * Turns a per-column filter model into SQL WHERE text, either with the values written inline or
 * with them passed as SqlParameter objects, and saves or loads that model as XML. A Filter holds
 * at most one SubFilter per column name, and each SubFilter holds an ordered list of SubFilterItem
 * rows: a relation, a literal value or another column, and the join word to the next row. Filter
 * walks its subfilters, asks each one for its fragment, wraps the fragment in parentheses and
 * joins the fragments with AND or OR according to SubFilterJoinOperator. Relation and join words
 * are matched against static arrays that every Filter constructor rewrites, so all instances read
 * the same current entries. The DAO namespace adds a column summary record and a table holder
 * filled from a SqlDataReader schema.
 */
using magazyn.Commons.Utils;
using magazyn.Controls.DynamicGrid.Model.Alarms;
using magazyn.Controls.DynamicGrid.Model.Filters;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace magazyn.DynamicGrid.Model.Filters
{
    /// <summary>
    /// Owns the list of subfilters and raises FilterChangedEventHandler when that list or the join
    /// mode changes through its own methods. Items added straight to the list returned by
    /// SubFilters do not raise the event.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Raised by OnFilterChanged after the SubFilters setter, AddSubFilter, RemoveSubFilter,
        /// Clear, and any real change of SubFilterJoinOperator.
        /// </summary>
        public event EventHandler FilterChangedEventHandler;

        /// <summary>
        /// These three raw words are written into the shared arrays by the constructor, either as
        /// they stand or passed through T.R.
        /// </summary>
        private static string ZAWIERA = "ZAWIERA";

        private static string ORAZ = "ORAZ";

        private static string LUB = "LUB";

        /// <summary>
        /// Relations that CheckRelation accepts as plain SQL comparison operators. They are written
        /// into the SQL exactly as stored.
        /// </summary>
        public static string[] RELATION_NUMERIC = new string[] { ">", "=", "<>", "<", "<=", ">=" };

        public static string[] RELATION_GROUPED = new string[] { "=", "<>" };

        /// <summary>
        /// Entries 6 to 9 are the day-count relations that INX_DAYS_LEFT through
        /// INX_NOT_DAYS_PASSED point at. Their text comes from T.R once, when the type is
        /// initialised, and relations stored in items must equal these exact strings to be
        /// recognised.
        /// </summary>
        public static string[] RELATION_DATE = new string[]
        {
            ">",
            "=",
            "<>",
            "<",
            "<=",
            ">=",
            T.R("POZOSTAŁO DNI"),
            T.R("NIE POZOSTAŁO DNI"),
            T.R("MINĘŁO DNI"),
            T.R("NIE MINĘŁO DNI")
        };

        /// <summary>
        /// Entries 0, 1 and 2 are matched by position in SubFilter to produce LIKE '%v%', NOT LIKE
        /// '%v%' and LIKE 'v%'. The constructor overwrites entry 0.
        /// </summary>
        public static string[] RELATION_STRING = new string[]
        {
            T.R("ZAWIERA"),
            T.R("NIE ZAWIERA"),
            T.R("ZACZYNA SIĘ OD"),
            "=",
            "<>"
        };

        public static string[] RELATION_OTHERS = new string[] { "=", "<>" };

        /// <summary>
        /// Index-aligned with OPERATORS_JOIN_EN. An item's Operator is looked up here and the
        /// English word at the same index is emitted, so "ORAZ" at index 1 becomes "AND". The
        /// constructor rewrites both entries, and an operator saved under a different language's
        /// text will no longer be found.
        /// </summary>
        public static string[] OPERATORS_JOIN = new string[] { "LUB", "ORAZ" };

        public static string[] OPERATORS_JOIN_EN = new string[] { "OR", "AND" };

        /// <summary>
        /// Positions in RELATION_STRING. Changing the array order without changing these indices
        /// swaps the LIKE patterns.
        /// </summary>
        public const int ZAWIERA_INX = 0;

        public const int NIE_ZAWIERA_INX = 1;

        public const int ZACZYNA_SIE_OD_INX = 2;

        /// <summary>
        /// Positions in RELATION_DATE of the four relations that compare a whole number of days
        /// instead of a date.
        /// </summary>
        public const int INX_DAYS_LEFT = 6;

        public const int INX_NOT_DAYS_LEFT = 7;

        public const int INX_DAYS_PASSED = 8;

        public const int INX_NOT_DAYS_PASSED = 9;

        /// <summary>
        /// Positions in OPERATORS_JOIN and OPERATORS_JOIN_EN.
        /// </summary>
        public const int OPERATORS_JOIN_OR_INX = 0;

        public const int OPERATORS_JOIN_AND_INX = 1;

        private List<SubFilter> m_subFilters = new List<SubFilter>();

        /// <summary>
        /// True joins the subfilters with AND and false joins them with OR. A new filter starts
        /// with AND.
        /// </summary>
        private bool m_subFilterJoinOperator = true;

        public List<SubFilter> SubFilters
        {
            get
            {
                return this.m_subFilters;
            }
            set
            {
                // Replaces the whole list and raises the change event even when the same list is
                // assigned again.
                this.m_subFilters = value;
                this.OnFilterChanged();
            }
        }

        public bool SubFilterJoinOperator
        {
            get
            {
                return this.m_subFilterJoinOperator;
            }
            set
            {
                // The event fires only when the value actually flips, so assigning the current
                // value again is silent.
                bool changed = false;
                if (value != this.m_subFilterJoinOperator)
                {
                    changed = true;
                }
                this.m_subFilterJoinOperator = value;
                if (changed)
                {
                    this.OnFilterChanged();
                }
            }
        }

        /// <summary>
        /// Rewrites the shared static arrays on every construction, so the last Filter created
        /// decides the join and "contains" text that all filters and all static lookups compare
        /// against. For language "PL" the raw words are stored, and otherwise the T.R results are
        /// stored.
        /// </summary>
        public Filter()
        {
            if (T.Language != "PL")
            {
                Filter.RELATION_STRING[Filter.ZAWIERA_INX] = T.R(Filter.ZAWIERA);
                Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_OR_INX] = T.R(Filter.LUB);
                Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_AND_INX] = T.R(Filter.ORAZ);
                return;
            }
            Filter.RELATION_STRING[Filter.ZAWIERA_INX] = Filter.ZAWIERA;
            Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_OR_INX] = Filter.LUB;
            Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_AND_INX] = Filter.ORAZ;
        }

        /// <summary>
        /// Replaces any subfilter on the column with a date range. With an end date it builds two
        /// rows, "&gt;= start" joined by AND to "&lt;= end". When end is DateTime.MinValue it
        /// builds a single "&gt;= start" row, and that row's OR operator is never emitted because
        /// it is the last row.
        /// </summary>
        public void FilterDateColumn(string columnName, DateTime start, DateTime end)
        {
            SubFilter subFilter = new SubFilter(columnName, typeof(DateTime));
            string oper = Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_OR_INX];
            if (end != DateTime.MinValue)
            {
                oper = Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_AND_INX];
            }
            subFilter.AddRow(">=", start, oper);
            if (end != DateTime.MinValue)
            {
                subFilter.AddRow("<=", end, Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_OR_INX]);
            }
            // Any existing subfilter for the column is dropped before the new one is added.
            // AddSubFilter raises the change event once.
            SubFilter subFilter2 = this.GetSubFilter(columnName);
            if (subFilter2 != null)
            {
                this.m_subFilters.Remove(subFilter2);
            }
            this.AddSubFilter(subFilter);
        }

        public void FilterValueColumn(string column, object value)
        {
            // The column type comes from the runtime type of the value, and value must not be
            // null. The value is stored as the typed object itself.
            SubFilter subFilter = new SubFilter(column, value.GetType());
            // A single equality row. Its join operator has no effect because the last row's
            // operator is never written into the SQL.
            subFilter.AddRow("=", value, Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_OR_INX]);
            SubFilter subFilter2 = this.GetSubFilter(column);
            if (subFilter2 != null)
            {
                this.m_subFilters.Remove(subFilter2);
            }
            this.AddSubFilter(subFilter);
        }

        /// <summary>
        /// Compares against the current OR entry, so the result depends on which language the
        /// latest Filter constructor applied.
        /// </summary>
        public static bool IsAlternative(string rel)
        {
            if (rel == Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_OR_INX])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps at most one subfilter per column name by removing an earlier one with the same
        /// name first. The new subfilter is always appended at the end, so replacing a column moves
        /// it to the last position in the generated SQL.
        /// </summary>
        public void AddSubFilter(SubFilter subFilter)
        {
            SubFilter subFilter2 = this.GetSubFilter(subFilter.ColumnName);
            if (subFilter2 != null)
            {
                this.m_subFilters.Remove(subFilter2);
            }
            this.m_subFilters.Add(subFilter);
            this.OnFilterChanged();
        }

        /// <summary>
        /// Linear search using case-sensitive string equality that returns the first match, or null
        /// when the column has no subfilter.
        /// </summary>
        public SubFilter GetSubFilter(string columnName)
        {
            foreach (SubFilter subFilter in this.m_subFilters)
            {
                if (subFilter.ColumnName == columnName)
                {
                    return subFilter;
                }
            }
            return null;
        }

        public bool ContainsSubFilter(string col)
        {
            return this.GetSubFilter(col) != null;
        }

        /// <summary>
        /// Raises the change event even when no subfilter matched the column.
        /// </summary>
        public void RemoveSubFilter(string col)
        {
            SubFilter subFilter = this.GetSubFilter(col);
            if (subFilter != null)
            {
                this.m_subFilters.Remove(subFilter);
            }
            this.OnFilterChanged();
        }

        /// <summary>
        /// Checks only the number of subfilters, so a subfilter with no items still makes the
        /// filter non-empty.
        /// </summary>
        public bool IsEmpty()
        {
            if (this.m_subFilters.Count > 0)
            {
                return false;
            }
            return true;
        }

        public void Clear()
        {
            this.m_subFilters.Clear();
            this.OnFilterChanged();
        }

        /// <summary>
        /// Returns an empty string for an empty filter. Otherwise it returns " ( A ) " for one
        /// subfilter and " ( A )  AND  ( B ) " for two, with OR used instead when
        /// SubFilterJoinOperator is false. Values are written into the text by
        /// SubFilter.ToSimpleSqlString, not passed as parameters.
        /// </summary>
        public string ToSimpleSqlString()
        {
            string sql = "";
            foreach (SubFilter subFilter in this.m_subFilters)
            {
                if (!string.IsNullOrEmpty(sql))
                {
                    sql = string.Concat(new string[]
                    {
                        sql,
                        (!this.SubFilterJoinOperator) ? " OR " : " AND ",
                        " ( ",
                        subFilter.ToSimpleSqlString(),
                        " ) "
                    });
                }
                else
                {
                    sql = sql + " ( " + subFilter.ToSimpleSqlString() + " ) ";
                }
            }
            return sql;
        }

        /// <summary>
        /// A null column list means no subfilter is skipped.
        /// </summary>
        public KeyValuePair<string, SqlParameter[]> ToParametrizedSqlString()
        {
            return this.ToParametrizedSqlString(null);
        }

        /// <summary>
        /// Builds the same AND/OR structure as ToSimpleSqlString but with SqlParameter objects.
        /// Subfilters on columns missing from fetchedColumns are only traced, and subfilters whose
        /// fragment is empty add neither text nor parameters. Because of this the joining keyword
        /// appears only between fragments that are actually present.
        /// </summary>
        public KeyValuePair<string, SqlParameter[]> ToParametrizedSqlString(string[] fetchedColumns)
        {
            string sql = "";
            List<SqlParameter> parameters = new List<SqlParameter>();
            foreach (SubFilter subFilter in this.m_subFilters)
            {
                // Array.IndexOf matches exactly, so a difference in case or spacing between the
                // column names counts as missing.
                if (fetchedColumns != null && Array.IndexOf<string>(fetchedColumns, subFilter.ColumnName) == -1)
                {
                    Trace.TraceInformation("Filtrowanej kolumny " + subFilter.ColumnName + " nie ma na liście pobranych kolumn. Pomijam filtrowanie: " + subFilter.ToSimpleSqlString());
                }
                else
                {
                    KeyValuePair<string, SqlParameter[]> keyValuePair = subFilter.ToParametrizedSqlString();
                    if (!string.IsNullOrEmpty(keyValuePair.Key))
                    {
                        if (!string.IsNullOrEmpty(sql))
                        {
                            sql = string.Concat(new string[]
                            {
                                sql,
                                (!this.SubFilterJoinOperator) ? " OR " : " AND ",
                                " ( ",
                                keyValuePair.Key,
                                " ) "
                            });
                        }
                        else
                        {
                            sql = sql + " ( " + keyValuePair.Key + " ) ";
                        }
                        // Parameters are collected in the same order as their fragments appear in
                        // the text.
                        parameters.AddRange(keyValuePair.Value);
                    }
                }
            }
            return new KeyValuePair<string, SqlParameter[]>(sql, parameters.ToArray());
        }

        /// <summary>
        /// Swaps DBNull values for null before serializing and restores them afterwards, so the XML
        /// never has to hold DBNull. If Serialize throws, UnNullify does not run and the items keep
        /// their null values.
        /// </summary>
        public static string ToXml(Filter filter)
        {
            XmlSerializer xmlSerializer = SelvaRioSerializerFactory.Create(typeof(Filter));
            StringWriter stringWriter = new StringWriter();
            filter.Nullify();
            xmlSerializer.Serialize(stringWriter, filter);
            filter.UnNullify();
            return stringWriter.ToString();
        }

        /// <summary>
        /// Deserializes and then turns every null item value into DBNull, the same state ToXml
        /// started from. The cast throws if the XML root holds another type.
        /// </summary>
        public static Filter FromXml(string xml)
        {
            XmlSerializer xmlSerializer = SelvaRioSerializerFactory.Create(typeof(Filter));
            StringReader textReader = new StringReader(xml);
            Filter filter = (Filter)xmlSerializer.Deserialize(textReader);
            filter.UnNullify();
            return filter;
        }

        public void Nullify()
        {
            foreach (SubFilter subFilter in this.SubFilters)
            {
                foreach (SubFilterItem item in subFilter.SubFilterItems)
                {
                    // Compares against the DBNull.Value singleton. Any other value is left as it
                    // is.
                    if (item.Value == DBNull.Value)
                    {
                        item.Value = null;
                        // Puts the item in serializing mode, where the Value and SerializableValue
                        // setters only write while the slot is still null or DBNull.
                        item.IsSerializing = true;
                    }
                }
            }
        }

        public void UnNullify()
        {
            foreach (SubFilter subFilter in this.SubFilters)
            {
                foreach (SubFilterItem item in subFilter.SubFilterItems)
                {
                    // Every null value becomes DBNull, including values that were null before
                    // Nullify ran, and serializing mode is turned off first.
                    if (item.Value == null)
                    {
                        item.IsSerializing = false;
                        item.Value = DBNull.Value;
                    }
                }
            }
        }

        private void OnFilterChanged()
        {
            if (this.FilterChangedEventHandler != null)
            {
                // The handlers run synchronously on the caller's thread with an empty EventArgs.
                this.FilterChangedEventHandler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds a new Filter, which also rewrites the shared arrays through the constructor. The
        /// copy has no event handlers. Subfilters are added through the list directly, so no change
        /// event fires, and each copy is a plain SubFilter whatever the source's runtime type.
        /// CopyFrom clones the items, but their Value and ValueMode objects are shared with the
        /// original.
        /// </summary>
        public Filter CreateCopy()
        {
            Filter filter = new Filter();
            filter.SubFilterJoinOperator = this.SubFilterJoinOperator;
            foreach (SubFilter source in this.m_subFilters)
            {
                SubFilter subFilter = new SubFilter();
                subFilter.CopyFrom(source);
                filter.SubFilters.Add(subFilter);
            }
            return filter;
        }

        /// <summary>
        /// True only for the four day-count entries at indices 6 to 9, compared against their
        /// current text.
        /// </summary>
        public static bool IsRelationDateToInteger(string relation)
        {
            if (!(relation == Filter.RELATION_DATE[Filter.INX_DAYS_LEFT]) && !(relation == Filter.RELATION_DATE[Filter.INX_DAYS_PASSED]) && !(relation == Filter.RELATION_DATE[Filter.INX_NOT_DAYS_LEFT]) && !(relation == Filter.RELATION_DATE[Filter.INX_NOT_DAYS_PASSED]))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Signature for a check run against a filter and a proposed name. It reports a status and
        /// also returns a message through the out parameter.
        /// </summary>
        public delegate FilterVerifySatus FilterVerificationRoutine(Filter filter, string name, out string message);

        public enum FilterVerifySatus
        {
            OK = 0,
            AlreadyExists = 1,
            WrongColumns = 2,
            WrongName = 3
        }
    }
}

namespace magazyn.DynamicGrid.Model.Filters
{
    /// <summary>
    /// XmlInclude lets the XmlSerializer read and write Alarm objects in places typed as SubFilter.
    /// </summary>
    [XmlInclude(typeof(Alarm))]
    public class SubFilter
    {
        private string m_columnName;

        /// <summary>
        /// Serialized through StringColumnType, because ColumnType itself is marked XmlIgnore.
        /// </summary>
        private Type m_columnType;

        private List<SubFilterItem> m_subFilterItems;

        public string ColumnName
        {
            get
            {
                return this.m_columnName;
            }
            set
            {
                this.m_columnName = value;
            }
        }

        [XmlIgnore]
        public Type ColumnType
        {
            get
            {
                return this.m_columnType;
            }
            set
            {
                this.m_columnType = value;
            }
        }

        /// <summary>
        /// The getter throws when no type is set. Type.GetType with a FullName resolves only core
        /// library types and types from the calling assembly, so "System.DateTime" round-trips,
        /// while an unresolved name leaves the type null.
        /// </summary>
        public string StringColumnType
        {
            get
            {
                return this.m_columnType.FullName;
            }
            set
            {
                this.m_columnType = Type.GetType(value);
            }
        }

        /// <summary>
        /// Null after the parameterless constructor until the XmlSerializer or CopyFrom assigns a
        /// list.
        /// </summary>
        public List<SubFilterItem> SubFilterItems
        {
            get
            {
                return this.m_subFilterItems;
            }
            set
            {
                this.m_subFilterItems = value;
            }
        }

        /// <summary>
        /// Defaults to true and is not copied by CopyFrom.
        /// </summary>
        public bool Serializable { get; set; } = true;

        /// <summary>
        /// Used by the XmlSerializer and by CopyFrom. It leaves the item list null, so AddRow
        /// throws until a list is assigned.
        /// </summary>
        public SubFilter()
        {
        }

        public SubFilter(string colName, Type colType)
        {
            this.m_columnName = colName;
            this.m_columnType = colType;
            this.m_subFilterItems = new List<SubFilterItem>();
        }

        /// <summary>
        /// Appends a literal-value row whose column name is copied from this subfilter. Items are
        /// evaluated in the order they were added.
        /// </summary>
        public void AddRow(string relation, object value, string oper)
        {
            SubFilterItem item = new SubFilterItem();
            item.Relation = relation;
            item.ColumnName = this.m_columnName;
            item.Operator = oper;
            item.Value = value;
            // Sets the shared ValueModeItem.Value instance, not a new object per row.
            item.ValueMode = ValueModeItem.Value;
            this.m_subFilterItems.Add(item);
        }

        /// <summary>
        /// Replaces the column and type and rebuilds the item list from clones, so the lists of the
        /// two subfilters can later change independently.
        /// </summary>
        public virtual void CopyFrom(SubFilter subFilter)
        {
            this.ColumnName = subFilter.ColumnName;
            this.ColumnType = subFilter.ColumnType;
            this.m_subFilterItems = new List<SubFilterItem>(subFilter.SubFilterItems.Count);
            foreach (SubFilterItem item in subFilter.SubFilterItems)
            {
                this.m_subFilterItems.Add(item.Clone());
            }
        }

        /// <summary>
        /// Writes the values into the SQL as text. Numeric columns produce bare numbers and other
        /// columns produce quoted strings. Column names pass through T.R and then QuoteName,
        /// whereas the parametrized form quotes the raw name.
        /// </summary>
        public string ToSimpleSqlString()
        {
            string sql = "";
            for (int i = 0; i < this.m_subFilterItems.Count; i++)
            {
                string value = "";
                // A null ValueMode is treated the same as the literal-value mode.
                if (this.m_subFilterItems[i].ValueMode == null || this.m_subFilterItems[i].ValueMode.ValueModeType == magazyn.Controls.DynamicGrid.Model.Filters.ValueModeTypes.Value)
                {
                    if (this.m_subFilterItems[i].Value == null)
                    {
                        value = "";
                    }
                    else if (TypeUtils.IsNumeric(this.m_columnType))
                    {
                        // For numeric columns the value's own ToString is used, and
                        // DBNull.ToString gives an empty string.
                        value = this.m_subFilterItems[i].Value.ToString();
                    }
                    else if (this.m_subFilterItems[i].Value != null && this.m_subFilterItems[i].Value is DateTime)
                    {
                        // A DateTime uses its default ToString, which follows the current culture.
                        value = ((DateTime)this.m_subFilterItems[i].Value).ToString();
                    }
                    else if (this.m_subFilterItems[i].Value != null && this.m_subFilterItems[i].Value != DBNull.Value)
                    {
                        value = this.m_subFilterItems[i].Value.ToString();
                    }
                    // Every literal goes through SqlUtils.SecureString, including numbers and
                    // dates, before it is placed in the text.
                    value = SqlUtils.SecureString(value);
                    // The LIKE relations are matched against the current RELATION_STRING entries
                    // by exact text and take priority over the column type.
                    if (this.m_subFilterItems[i].Relation == Filter.RELATION_STRING[Filter.ZAWIERA_INX])
                    {
                        sql = string.Concat(new string[]
                        {
                            sql,
                            SubFilter.QuoteName(T.R(this.m_columnName)),
                            " LIKE '%",
                            value,
                            "%'"
                        });
                    }
                    else if (this.m_subFilterItems[i].Relation == Filter.RELATION_STRING[Filter.NIE_ZAWIERA_INX])
                    {
                        sql = string.Concat(new string[]
                        {
                            sql,
                            SubFilter.QuoteName(T.R(this.m_columnName)),
                            " NOT LIKE '%",
                            value,
                            "%'"
                        });
                    }
                    else if (this.m_subFilterItems[i].Relation == Filter.RELATION_STRING[Filter.ZACZYNA_SIE_OD_INX])
                    {
                        sql = string.Concat(new string[]
                        {
                            sql,
                            SubFilter.QuoteName(T.R(this.m_columnName)),
                            " LIKE '",
                            value,
                            "%'"
                        });
                    }
                    else if (TypeUtils.IsNumeric(this.m_columnType))
                    {
                        sql = string.Concat(new string[]
                        {
                            sql,
                            SubFilter.QuoteName(T.R(this.m_columnName)),
                            " ",
                            SubFilter.CheckRelation(this.m_subFilterItems[i].Relation),
                            " ",
                            value
                        });
                    }
                    else
                    {
                        sql = string.Concat(new string[]
                        {
                            sql,
                            SubFilter.QuoteName(T.R(this.m_columnName)),
                            " ",
                            SubFilter.CheckRelation(this.m_subFilterItems[i].Relation),
                            " '",
                            value,
                            "'"
                        });
                    }
                }
                else
                {
                    // Column-to-column comparison: the other column name is bracket-quoted but,
                    // unlike the left-hand column, not passed through T.R.
                    value = this.m_subFilterItems[i].ValueMode.ColumnName;
                    value = SubFilter.QuoteName(value);
                    sql = string.Concat(new string[]
                    {
                        sql,
                        SubFilter.QuoteName(T.R(this.m_columnName)),
                        " ",
                        SubFilter.CheckRelation(this.m_subFilterItems[i].Relation),
                        " ",
                        value
                    });
                }
                // The join word after row i is written only when another row follows and the
                // operator is non-empty. With an empty operator the two comparisons are placed
                // next to each other with no keyword between them.
                if (i < this.m_subFilterItems.Count - 1 && !string.IsNullOrEmpty(this.m_subFilterItems[i].Operator))
                {
                    // Converts the stored join text to the English keyword by position, and text
                    // that is not in OPERATORS_JOIN throws.
                    int operatorIndex = Array.IndexOf<string>(Filter.OPERATORS_JOIN, this.m_subFilterItems[i].Operator);
                    if (operatorIndex < 0)
                    {
                        throw new Exception(T.R("Niewłaściwa wartość w filtrze") + ": " + this.m_subFilterItems[i].Operator);
                    }
                    sql = sql + " " + Filter.OPERATORS_JOIN_EN[operatorIndex] + " ";
                }
            }
            return sql;
        }

        public KeyValuePair<string, SqlParameter[]> ToParametrizedSqlString()
        {
            string invalidChars = " \t\n~`!@#$%^&*()-_=+[{]}'\"\\|;:/?.>,<";
            string paramStem = Str.Replace(this.ColumnName, invalidChars, '_');
            // After this step the stem contains only characters for which char.IsLetterOrDigit
            // holds, plus underscores, whatever Str.Replace produced.
            paramStem = new string(paramStem.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
            // The raw column name is quoted here, without T.R.
            string column = SubFilter.QuoteName(this.m_columnName);
            string sql = "";
            List<SqlParameter> parameters = new List<SqlParameter>();
            for (int i = 0; i < this.m_subFilterItems.Count; i++)
            {
                sql += " ( ";
                if (this.m_subFilterItems[i].ValueMode == null || this.m_subFilterItems[i].ValueMode.ValueModeType == magazyn.Controls.DynamicGrid.Model.Filters.ValueModeTypes.Value)
                {
                    bool isNull = false;
                    // Using the row index keeps parameter names unique within this subfilter.
                    string paramName = "@" + paramStem + "_" + i.ToString();
                    // Both null and DBNull become a DBNull parameter, and isNull marks that case so
                    // "=" and "<>" below turn into NULL tests instead of comparisons that never
                    // match.
                    if (this.m_subFilterItems[i].Value == null || this.m_subFilterItems[i].Value is DBNull)
                    {
                        // DBNull.Value is used because SqlParameter needs it to send a database
                        // NULL.
                        parameters.Add(new SqlParameter(paramName, DBNull.Value));
                        isNull = true;
                    }
                    else
                    {
                        parameters.Add(new SqlParameter(paramName, this.m_subFilterItems[i].Value));
                    }
                    // The LIKE patterns are built in SQL by adding '%' around the parameter, so
                    // the value itself travels unchanged.
                    if (this.m_subFilterItems[i].Relation == Filter.RELATION_STRING[Filter.ZAWIERA_INX])
                    {
                        sql = string.Concat(new string[]
                        {
                            sql,
                            column,
                            " LIKE '%' + ",
                            paramName,
                            " + '%'"
                        });
                    }
                    else if (this.m_subFilterItems[i].Relation == Filter.RELATION_STRING[Filter.NIE_ZAWIERA_INX])
                    {
                        sql = string.Concat(new string[]
                        {
                            sql,
                            column,
                            " NOT LIKE '%' + ",
                            paramName,
                            " + '%'"
                        });
                    }
                    else if (this.m_subFilterItems[i].Relation == Filter.RELATION_STRING[Filter.ZACZYNA_SIE_OD_INX])
                    {
                        sql = string.Concat(new string[]
                        {
                            sql,
                            column,
                            " LIKE ",
                            paramName,
                            " + '%'"
                        });
                    }
                    else if (Filter.IsRelationDateToInteger(this.m_subFilterItems[i].Relation))
                    {
                        // "Days left" is true when the number of day boundaries from now to the
                        // column's date is at least n. For a date 10 days ahead and n = 7,
                        // DATEDIFF gives 10 and 10 >= 7 holds.
                        if (this.m_subFilterItems[i].Relation == Filter.RELATION_DATE[Filter.INX_DAYS_LEFT])
                        {
                            sql = string.Concat(new string[]
                            {
                                sql,
                                "DATEDIFF(day, GETDATE(), ",
                                column,
                                ") >= ",
                                paramName
                            });
                        }
                        else if (this.m_subFilterItems[i].Relation == Filter.RELATION_DATE[Filter.INX_NOT_DAYS_LEFT])
                        {
                            sql = string.Concat(new string[]
                            {
                                sql,
                                "NOT(DATEDIFF(day, GETDATE(), ",
                                column,
                                ") >= ",
                                paramName,
                                ")"
                            });
                        }
                        else if (this.m_subFilterItems[i].Relation == Filter.RELATION_DATE[Filter.INX_DAYS_PASSED])
                        {
                            // "Days passed" counts day boundaries from the column's date to now
                            // and requires strictly more than n. For a date 7 days back and n = 7,
                            // the test 7 > 7 is false.
                            sql = string.Concat(new string[]
                            {
                                sql,
                                "DATEDIFF(day, ",
                                column,
                                ", GETDATE() ) > ",
                                paramName
                            });
                        }
                        else if (this.m_subFilterItems[i].Relation == Filter.RELATION_DATE[Filter.INX_NOT_DAYS_PASSED])
                        {
                            sql = string.Concat(new string[]
                            {
                                sql,
                                "NOT (DATEDIFF(day, ",
                                column,
                                ", GETDATE() ) > ",
                                paramName,
                                ")"
                            });
                        }
                    }
                    else
                    {
                        // At this point the relation must be a plain comparison operator, and
                        // anything else throws from CheckRelation.
                        string relation = SubFilter.CheckRelation(this.m_subFilterItems[i].Relation);
                        if (isNull && relation == "=")
                        {
                            // For columns where TypeUtils.IsString holds, NULL and the empty
                            // string are treated alike through ISNULL. Other types use IS NULL.
                            if (TypeUtils.IsString(this.m_columnType))
                            {
                                sql += "ISNULL(";
                                sql += column;
                                sql += ", '') = ''";
                            }
                            else
                            {
                                sql += column;
                                sql += " IS NULL";
                            }
                        }
                        else if (isNull && relation == "<>")
                        {
                            if (TypeUtils.IsString(this.m_columnType))
                            {
                                sql += "ISNULL(";
                                sql += column;
                                sql += ", '') <> ''";
                            }
                            else
                            {
                                sql += column;
                                sql += " IS NOT NULL";
                            }
                        }
                        else
                        {
                            sql = string.Concat(new string[]
                            {
                                sql,
                                column,
                                " ",
                                relation,
                                " ",
                                paramName
                            });
                            // SQL's <> is never true for NULL, so NULL rows are added explicitly.
                            // The OR stays inside this row's parentheses and does not leak into
                            // the joins between rows.
                            if (relation == "<>")
                            {
                                sql = sql + " OR " + column + " IS NULL";
                            }
                        }
                    }
                }
                else
                {
                    // No parameter is created for a column-to-column row, so that row's index is
                    // skipped in the parameter numbering.
                    string columnName = this.m_subFilterItems[i].ValueMode.ColumnName;
                    sql = string.Concat(new string[]
                    {
                        sql,
                        column,
                        " ",
                        SubFilter.CheckRelation(this.m_subFilterItems[i].Relation),
                        " ",
                        SubFilter.QuoteName(columnName)
                    });
                }
                sql += " ) ";
                if (i < this.m_subFilterItems.Count - 1 && !string.IsNullOrEmpty(this.m_subFilterItems[i].Operator))
                {
                    int operatorIndex = Array.IndexOf<string>(Filter.OPERATORS_JOIN, this.m_subFilterItems[i].Operator);
                    if (operatorIndex < 0)
                    {
                        throw new Exception(T.R("Niewłaściwa wartość w filtrze") + ": " + this.m_subFilterItems[i].Operator);
                    }
                    sql = sql + " " + Filter.OPERATORS_JOIN_EN[operatorIndex] + " ";
                }
            }
            return new KeyValuePair<string, SqlParameter[]>(sql, parameters.ToArray());
        }

        private static string QuoteName(string name)
        {
            // Bracket-quotes a name and doubles any closing bracket inside it: "a]b" becomes
            // "[a]]b]" and null becomes "[]".
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Accepts the RELATION_NUMERIC entries and the four day-count relations and returns the
        /// text unchanged. Any other text, including the LIKE relations, throws.
        /// </summary>
        private static string CheckRelation(string relation)
        {
            if (Array.IndexOf<string>(Filter.RELATION_NUMERIC, relation) < 0 && !Filter.IsRelationDateToInteger(relation))
            {
                throw new Exception(T.R("Niewłaściwa wartość w filtrze") + ": " + relation);
            }
            return relation;
        }

        /// <summary>
        /// Falls back to the type name when no column name is set.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.m_columnName))
            {
                return base.ToString();
            }
            return T.R(this.m_columnName);
        }
    }
    /// <summary>
    /// One comparison row. It holds a relation, a literal value or a ValueModeItem pointing at
    /// another column, and the join word to the next row.
    /// </summary>
    public class SubFilterItem
    {
        /// <summary>
        /// When true, the Value setter only writes while the current value is null or DBNull, so a
        /// value that is already filled is not replaced during XML loading.
        /// </summary>
        private bool m_isSerializing;

        /// <summary>
        /// Starts as DBNull, which is what both SQL builders treat as a NULL value.
        /// </summary>
        private object m_value = DBNull.Value;

        private string m_operator;

        private string m_relation;

        private string m_columnName;

        private ValueModeItem m_valueMode;

        [XmlIgnore]
        public bool IsSerializing
        {
            get
            {
                return this.m_isSerializing;
            }
            set
            {
                this.m_isSerializing = value;
            }
        }

        public string Operator
        {
            get
            {
                return this.m_operator;
            }
            set
            {
                this.m_operator = value;
            }
        }

        public object Value
        {
            get
            {
                return this.m_value;
            }
            set
            {
                // In serializing mode a filled value is kept and the new assignment is silently
                // dropped.
                if (this.m_isSerializing)
                {
                    if (this.m_value == null || this.m_value == DBNull.Value)
                    {
                        this.m_value = value;
                        return;
                    }
                }
                else
                {
                    this.m_value = value;
                }
            }
        }

        /// <summary>
        /// The XML-facing view of Value that shows DBNull as null. Its setter also fills only an
        /// empty slot and turns an incoming null back into DBNull, so whichever of Value or
        /// SerializableValue first sets a real value wins.
        /// </summary>
        public object SerializableValue
        {
            get
            {
                if (this.m_value == DBNull.Value)
                {
                    return null;
                }
                return this.m_value;
            }
            set
            {
                if (this.m_value == null || this.m_value == DBNull.Value)
                {
                    this.m_value = value;
                    if (this.m_value == null)
                    {
                        this.m_value = DBNull.Value;
                    }
                }
            }
        }

        public string Relation
        {
            get
            {
                return this.m_relation;
            }
            set
            {
                this.m_relation = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return this.m_columnName;
            }
            set
            {
                this.m_columnName = value;
            }
        }

        /// <summary>
        /// Read-only, and only T.R applied to the column name.
        /// </summary>
        public string ColumnDisplayName
        {
            get
            {
                return T.R(this.m_columnName);
            }
        }

        public ValueModeItem ValueMode
        {
            get
            {
                return this.m_valueMode;
            }
            set
            {
                this.m_valueMode = value;
            }
        }

        /// <summary>
        /// Inspects the immediate caller. When that caller's declaring type name contains
        /// "Microsoft.Xml.Serialization", the item starts in serializing mode, so the setters used
        /// during loading only fill empty values.
        /// </summary>
        public SubFilterItem()
        {
            StackTrace stackTrace = new StackTrace();
            if (stackTrace.FrameCount > 1 && stackTrace.GetFrame(1).GetMethod().DeclaringType.FullName.Contains("Microsoft.Xml.Serialization"))
            {
                this.m_isSerializing = true;
            }
        }

        /// <summary>
        /// Assigns the fields directly, bypassing the Value setter guard, and leaves serializing
        /// mode off.
        /// </summary>
        public SubFilterItem(string name, string rel, string oper, object val, ValueModeItem valMode)
        {
            this.m_columnName = name;
            this.m_relation = rel;
            this.m_operator = oper;
            this.m_value = val;
            this.m_valueMode = valMode;
        }

        /// <summary>
        /// A shallow copy: Value and ValueMode are the same objects as in the original, and
        /// IsSerializing is not carried over.
        /// </summary>
        public SubFilterItem Clone()
        {
            return new SubFilterItem(this.ColumnName, this.Relation, this.Operator, this.Value, this.ValueMode);
        }

        /// <summary>
        /// Compares Relation, not Operator, with the current AND entry of OPERATORS_JOIN.
        /// </summary>
        public bool IsConjunction()
        {
            if (this.Relation == Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_AND_INX])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares Relation with the current OR entry of OPERATORS_JOIN.
        /// </summary>
        public bool IsAlternative()
        {
            if (this.Relation == Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_OR_INX])
            {
                return true;
            }
            return false;
        }
    }
}

namespace magazyn.DynamicGrid.Model.DAO
{
    /// <summary>
    /// Describes one column summary: the column, a label, a precision that defaults to 2, and a
    /// value slot.
    /// </summary>
    public class ColumnSumarizeItem
    {
        private string m_column;

        private string m_label;

        private object m_value;

        private int m_precision = 2;

        public string Column
        {
            get
            {
                return this.m_column;
            }
            set
            {
                this.m_column = value;
            }
        }

        public string Label
        {
            get
            {
                return this.m_label;
            }
            set
            {
                this.m_label = value;
            }
        }

        public object Value
        {
            get
            {
                return this.m_value;
            }
            set
            {
                this.m_value = value;
            }
        }

        public int Precision
        {
            get
            {
                return this.m_precision;
            }
            set
            {
                this.m_precision = value;
            }
        }

        public ColumnSumarizeItem(string col, string lab, int prec)
        {
            this.m_column = col;
            this.m_label = lab;
            this.m_precision = prec;
        }

        /// <summary>
        /// Copies all four fields, and the Value object is shared, not duplicated.
        /// </summary>
        public ColumnSumarizeItem(ColumnSumarizeItem copy)
        {
            this.m_column = copy.m_column;
            this.m_label = copy.m_label;
            this.m_precision = copy.m_precision;
            this.m_value = copy.m_value;
        }

        /// <summary>
        /// string.Concat treats a null value as empty, so a missing value leaves nothing after
        /// "Value: ".
        /// </summary>
        public override string ToString()
        {
            string text = "";
            text = string.Concat(new string[]
            {
                text,
                "Column: ",
                this.m_column,
                " Label: ",
                this.m_label,
                " Precision: ",
                this.m_precision.ToString(),
                " Value: ",
                (this.m_value != null) ? this.m_value.ToString() : null
            });
            return text;
        }

        /// <summary>
        /// Two items are equal when their column names match ignoring case, so "Qty" equals "QTY"
        /// whatever their label, precision or value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is ColumnSumarizeItem && string.Compare(((ColumnSumarizeItem)obj).Column, this.Column, true) == 0)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    /// <summary>
    /// Holds rows as object arrays next to the column names and SQL type names read from a reader's
    /// schema.
    /// </summary>
    public class DGDataTable
    {
        private List<object[]> m_rows;

        private string[] m_columnsNames;

        private string[] m_sqlTypesNames;

        private int m_columnsCount;

        public List<object[]> Rows
        {
            get
            {
                return this.m_rows;
            }
        }

        public string[] ColumnsNames
        {
            get
            {
                return this.m_columnsNames;
            }
        }

        public string[] SqlTypesNames
        {
            get
            {
                return this.m_sqlTypesNames;
            }
        }

        public int ColumnsCount
        {
            get
            {
                return this.m_columnsCount;
            }
        }

        /// <summary>
        /// Reads only the schema: names and data type names for each field. Rows starts as an empty
        /// list and no data rows are read here.
        /// </summary>
        public DGDataTable(SqlDataReader reader)
        {
            // A closed reader throws ArgumentException before any field is read.
            if (reader.IsClosed)
            {
                throw new ArgumentException("SqlDataReader closed!");
            }
            this.m_rows = new List<object[]>();
            this.m_columnsNames = new string[reader.FieldCount];
            this.m_sqlTypesNames = new string[reader.FieldCount];
            this.m_columnsCount = reader.FieldCount;
            for (int i = 0; i < reader.FieldCount; i++)
            {
                this.m_columnsNames[i] = reader.GetName(i);
                // GetDataTypeName returns the server-side type name such as "int" or "nvarchar",
                // not a .NET type.
                this.m_sqlTypesNames[i] = reader.GetDataTypeName(i);
            }
        }

        /// <summary>
        /// Leaves the rows and name arrays null and ColumnsCount at zero.
        /// </summary>
        public DGDataTable()
        {
        }
    }
}
