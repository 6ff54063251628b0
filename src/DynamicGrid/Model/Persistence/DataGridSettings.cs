/*
 * Keeps the persisted layout of a grid: a list of per-column property objects plus sorting,
 * paging, printing, font, alarm, start-filter and resizing options. Columns are looked up by
 * case-insensitive name, and the Set methods add a new entry when a column has none, so the list
 * grows as the grid reports changes. Setup and SetupEx rebuild the list against the columns
 * actually present. They reuse stored entries, create the others subject to a hiding threshold,
 * and clear a sorted column that has disappeared. GetNotVisibleColumns combines the hidden flags
 * with sorting and alarm state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using magazyn.Commons.Utils;
using magazyn.Controls.DynamicGrid.Model.Alarms;
using System.Drawing.Printing;
using magazyn.DynamicGrid.Model.Filters;

namespace magazyn.DynamicGrid.Model.Persistence
{
    public class DataGridSettings
    {
        /// <summary>
        /// After Setup or SetupEx this list follows the data source's column order, and entries for
        /// columns missing from the source are gone.
        /// </summary>
        List<DGCColumnProperties> m_properties = new List<DGCColumnProperties>();

        public List<DGCColumnProperties> Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }
        string m_sortedColumn;

        public string SortedColumn
        {
            get { return m_sortedColumn; }
            set { m_sortedColumn = value; }
        }

        bool m_sortAscending = true;

        public bool SortAscending
        {
            get { return m_sortAscending; }
            set { m_sortAscending = value; }
        }

        bool m_isMultiSorting;

        public bool IsMultiSorting
        {
            get { return m_isMultiSorting; }
            set { m_isMultiSorting = value; }
        }

        /// <summary>
        /// IsColumnSorted reads this list only while IsMultiSorting is true; otherwise SortedColumn
        /// and SortAscending describe the sort.
        /// </summary>
        List<ColumnSorting> m_multiSorting = new List<ColumnSorting>();

        public List<ColumnSorting> MultiSorting
        {
            get { return m_multiSorting; }
            set { m_multiSorting = value; }
        }
            
        bool m_pagingMode = true;

        public bool PagingMode
        {
            get { return m_pagingMode; }
            set { m_pagingMode = value; }
        }
        

        /// <summary>
        /// Stays at -1 until a height is stored; FontSize below uses the same starting value.
        /// </summary>
        int m_rowTemplateHeight = -1;
        public int RowTemplateHeight
        {
            get { return m_rowTemplateHeight; }
            set { m_rowTemplateHeight = value; }
        }

        bool m_printoutLandscapeSetting;
        public bool PrintoutLandscapeSetting
        {
            get { return m_printoutLandscapeSetting; }
            set { m_printoutLandscapeSetting = value; }
        }

        Margins m_printoutMarginsSettings;
        public Margins PrintoutMarginsSettings
        {
            get { return m_printoutMarginsSettings; }
            set { m_printoutMarginsSettings = value; }
        }

        float m_fontSize = -1;

        public float FontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }

        string m_fontFamilyName = "";
        public string FontFamilyName
        {
            get { return m_fontFamilyName; }
            set { m_fontFamilyName = value; }
        }

        AlarmCollection m_alarms = new AlarmCollection();
        public AlarmCollection Alarms
        {
            get { return m_alarms; }
            set { m_alarms = value; }
        }

        /// <summary>
        /// The getter keeps only alarms whose Serializable is true and calls Nullify on each one
        /// before returning them. The setter calls UnNullify on every incoming alarm and replaces
        /// the whole collection through SetAlarms, so the two form a save-and-restore pair.
        /// </summary>
        public Alarm[] SerializableAlarms
        {
            get
            {
                List<Alarm> ret = new List<Alarm>();
                foreach (Alarm alarm in m_alarms.GetAlarms())
                {
                    if (!alarm.Serializable) continue;
                    alarm.Nullify();
                    ret.Add(alarm);
                }
                return ret.ToArray();
            }
            set
            {
                List<Alarm> alarmsToInsert = new List<Alarm>();
                foreach (Alarm alarm in value)
                {
                    alarm.UnNullify();
                    alarmsToInsert.Add(alarm);
                }
                m_alarms.SetAlarms(alarmsToInsert);
            }
        }

        Filter m_startFilter;
        public Filter StartFilter
        {
            get { return m_startFilter; }
            set { m_startFilter = value; }
        }

        bool m_allowUserToResizeRows;
        public bool AllowUserToResizeRows
        {
            get { return m_allowUserToResizeRows; }
            set { m_allowUserToResizeRows = value; }
        }

        bool m_allowUserToResizeColumns = true;
        public bool AllowUserToResizeColumns
        {
            get { return m_allowUserToResizeColumns; }
            set { m_allowUserToResizeColumns = value; }
        }

        public bool Groupping { get; set; }

        public DataGridSettings()
        {
        }

        /// <summary>
        /// Searches linearly and ignores case. With duplicate names the first entry wins. No match
        /// returns null, which the getters below turn into defaults.
        /// </summary>
        public DGCColumnProperties GetColumnProperties(string columnName)
        {
            foreach (DGCColumnProperties values in m_properties)
            {
                if (string.Compare(values.Name, columnName, true) == 0)
                {
                    return values;
                }
            }
            return null;
        }

        public int GetDisplayIndex(string columnName)
        {
            DGCColumnProperties p = GetColumnProperties(columnName);
            if (p != null) { return p.DisplayIndex; }
            return -1;
        }

        /// <summary>
        /// When the column has no entry, creates one through the naming constructor, so setting an
        /// index for an unknown column also fixes its caption and precision.
        /// </summary>
        public void SetDisplayIndex(string columnName, int index)
        {
            DGCColumnProperties p = GetColumnProperties(columnName);
            if (p != null) { p.DisplayIndex = index; return; }
            p = new DGCColumnProperties(columnName);
            p.DisplayIndex = index;
            m_properties.Add(p);
        }

        /// <summary>
        /// A column with no entry reports AUTO_WIDTH, the same value a fresh entry starts with.
        /// </summary>
        public int GetColumnWidth(string columnName)
        {
            DGCColumnProperties p = GetColumnProperties(columnName);
            if (p != null) { return p.Width; }
            return DGCColumnProperties.AUTO_WIDTH;
        }

        public void SetColumnWidth(string columnName, int width)
        {
            DGCColumnProperties p = GetColumnProperties(columnName);
            if (p != null) { p.Width = width; return;  }
            p = new DGCColumnProperties(columnName);
            p.Width = width;
            m_properties.Add(p);
        }

        /// <summary>
        /// A column with no entry counts as hidden, as does one whose Hidden flag is set.
        /// </summary>
        public bool IsColumnHidden(string columnName)
        {
            DGCColumnProperties p = GetColumnProperties(columnName);
            if (p == null || p.Hidden) { return true;  }
            return false;
        }

        /// <summary>
        /// Stores visible inverted in Hidden, and creates a new entry for an unknown column.
        /// </summary>
        public void SetColumnVisibility(string columnName, bool visible)
        {
            DGCColumnProperties p = GetColumnProperties(columnName);
            if (p != null) { p.Hidden = !visible; }
            else
            {
                p = new DGCColumnProperties(columnName);
                p.Hidden = !visible;
                m_properties.Add(p);
            }
        }

        /// <summary>
        /// Rebuilds the list in DataTable column order. Columns named in columnsToHide are left out
        /// and do not advance count. A stored entry is reused with its Hidden flag intact. A new
        /// entry is hidden once count reaches hiddenColumnsThreshold, and count is checked before
        /// it is incremented. With threshold 3, the first three kept columns stay visible and any
        /// later new ones are hidden; threshold 0 hides every new column.
        /// </summary>
        public void Setup(DataTable dataTable,  List<string> columnsToHide, int hiddenColumnsThreshold)
        {
            List<DGCColumnProperties> p = new List<DGCColumnProperties>();
            int count = 0;
            foreach (DataColumn column in dataTable.Columns)
            {
                if (columnsToHide.Contains(column.ColumnName)) continue;
                DGCColumnProperties cp = GetColumnProperties(column.ColumnName);
                if (cp != null) { p.Add(cp); }
                else
                {
                    cp = new DGCColumnProperties(column.ColumnName);
                    p.Add(cp);
                    if (count >= hiddenColumnsThreshold)
                    {
                        cp.Hidden = true;
                    }
                }
                // This method only switches these two flags on. An entry that already has a flag
                // set keeps it, whatever the column's current type.
                if (TypeUtils.IsFloating(column.DataType))
                {
                    cp.IsPrecisionable = true;
                }
                if (TypeUtils.IsNumeric(column.DataType))
                {
                    cp.IsSummable = true;
                }
                count++;
            }
            // Replacing the list discards entries for columns that are no longer in the table or
            // that are listed in columnsToHide.
            m_properties = p;

            // Clears a sort column that lost its entry, so IsColumnSorted no longer refers to it.
            if (!string.IsNullOrEmpty(m_sortedColumn) && (this.GetColumnProperties(m_sortedColumn) == null))
            {
                m_sortedColumn = null;
            }
        }

        /// <summary>
        /// Performs the same rebuild as Setup, driven by parallel arrays of names and SQL type
        /// names. columnsTypes is read at the same index as columns, so it needs at least as many
        /// items. A null columns array returns without touching the stored list.
        /// </summary>
        public void SetupEx(
              string[] columns,
              string[] columnsTypes,
              List<string> columnsToHide,
              int hiddenColumnsThreshold
            )
        {
            if (columns == null) return;
            List<DGCColumnProperties> p = new List<DGCColumnProperties>();
            int count = 0;
            for (int column = 0; column < columns.Length; column++)
            {
                if (columnsToHide.Contains(columns[column])) continue;
                // Names starting with _HIDDEN_ are skipped like those in columnsToHide and never
                // get an entry.
                if (columns[column].StartsWith("_HIDDEN_")) continue;
                // Counted before the threshold test, and only a threshold above zero enables
                // hiding. With threshold 3, the first three kept columns stay visible and the
                // fourth new one is hidden; a threshold of 0 or less never hides anything.
                count++;
                DGCColumnProperties cp = GetColumnProperties(columns[column]);
                if (cp != null) { p.Add(cp); }
                else
                {
                    cp = new DGCColumnProperties(columns[column]);
                    p.Add(cp);
                    if (hiddenColumnsThreshold > 0
                        && count > hiddenColumnsThreshold
                        )
                    {
                        cp.Hidden = true;
                    }
                }
                if (SqlUtils.IsPrecisionable(columnsTypes[column]))
                {
                    cp.IsPrecisionable = true;
                }
                if (SqlUtils.IsSummable(columnsTypes[column]))
                {
                    cp.IsSummable = true;
                }
                // Overwritten on every call, unlike the two flags above, which are only ever
                // switched on.
                cp.SqlTypeName = columnsTypes[column];
            }
            m_properties = p;

            if (!string.IsNullOrEmpty(m_sortedColumn) && (this.GetColumnProperties(m_sortedColumn) == null))
            {
                m_sortedColumn = null;
            }
        }

        /// <summary>
        /// Returns hidden columns that are neither sorted nor alarmed, so a hidden column still
        /// needed for sorting or for an alarm is left out of the result. A null list yields an
        /// empty result.
        /// </summary>
        public List<string> GetNotVisibleColumns()
        {
            List<string> ret = new List<string>();
            if (this.m_properties == null) return ret;
            foreach (DGCColumnProperties prop in m_properties)
            {
                if (prop.Hidden && !IsColumnSorted(prop.Name) && !this.m_alarms.IsColumnAlarmed(prop.Name))
                {
                    ret.Add(prop.Name);
                }
            }
            return ret;
        }

        /// <summary>
        /// Compares names without regard to case. In multi-sort mode only MultiSorting counts;
        /// otherwise only SortedColumn counts, and a null SortedColumn matches nothing.
        /// </summary>
        public bool IsColumnSorted(string col)
        {
            if (IsMultiSorting)
            {
                foreach (ColumnSorting sorting in MultiSorting)
                {
                    if (string.Compare(sorting.Column, col, true) == 0) { return true; }
                }
            }
            else
            {
                if (SortedColumn != null && string.Compare(SortedColumn, col, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One entry of MultiSorting: a column name and its sort direction.
        /// </summary>
        public class ColumnSorting
        {
            public string Column;
            public bool Ascending;

            public ColumnSorting()
            {
            }

            public ColumnSorting(string col, bool asc)
            {
                Column = col;
                Ascending = asc;
            }
        }
    }
}
