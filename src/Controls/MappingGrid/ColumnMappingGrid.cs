/*
 * A grid that maps each MappingItem row to a FieldValueItem picked in a combo column: a fixed
 * empty, true or false value, a dedicated column of the row's table, or a saved text value.
 * InitMapping must run once after construction, since the constructor builds nothing. It creates
 * the columns, binds Mapping, fills each row's combo according to the row's Type, and then
 * restores the choice saved in settings under "KSEFMAP_" plus the item name.
 */
using magazyn.Commons.Extensions;
using magazyn.Logika.DAO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Controls.MappingGrid
{
    partial class ColumnMappingGrid: DataGridView
    {
        public BindingList<MappingItem> Mapping;
        /// <summary>
        /// Index of the combo column in Columns, 1 by default; set it before InitMapping, which
        /// casts that column to a combo column.
        /// </summary>
        public int ColComboInx { get; set; } = 1;

        public ColumnMappingGrid() : base ()
        {

        }

        public void InitMapping(List<MappingItem> defaultMapping)
        {
            InitializeComponent();

            AutoGenerateColumns = false;

            var colCombo = (DataGridViewComboBoxColumn)Columns[ColComboInx];
            // Rebinds the combo column to FieldValue, with items shown by DisplayName and Self
            // used as the value, so the bound property holds FieldValueItem objects.
            colCombo.DataPropertyName = "FieldValue";
            colCombo.DisplayMember = "DisplayName";
            colCombo.ValueMember = "Self";
            colCombo.ValueType = typeof(FieldValueItem);
            colCombo.Items.Add(FieldValueItem.Empty);

            Mapping = new BindingList<MappingItem>(defaultMapping);
            DataSource = new BindingSource()
            {
                DataSource = Mapping
            };

            // Bool rows offer True and False, start at False and lose the Empty entry; other rows
            // start at Empty. Both then get the table's columns of the matching kind, and any
            // saved choice overrides the starting value.
            for (int i = 0; i < Mapping.Count; i++)
            {
                DataGridViewComboBoxCell fieldCombo = (DataGridViewComboBoxCell)this[colCombo.Index, i];
                MappingItem item = (MappingItem)Rows[i].DataBoundItem;

                if (item.Type == typeof(bool))
                {
                    fieldCombo.Items.Add(FieldValueItem.True);
                    fieldCombo.Items.Add(FieldValueItem.False);
                    fieldCombo.Value = FieldValueItem.False;
                    fieldCombo.Items.Remove(FieldValueItem.Empty);
                }
                else
                {
                    fieldCombo.Value = FieldValueItem.Empty;
                }

                fieldCombo.Items.AddRange(GetFieldsForType(item.TableName, item.Type));
                SetCellValue(fieldCombo, item);
            }
        }

        /// <summary>
        /// Leaves the starting value when nothing is saved. A saved column is matched by Value
        /// among the cell's column items and is ignored if none matches; a saved text value is
        /// added to the items if absent, since the combo can only show listed items; other kinds
        /// are set directly.
        /// </summary>
        private void SetCellValue(DataGridViewComboBoxCell cell, MappingItem item)
        {
            var savedValue = Ustawienia.WczytajUstawienie("KSEFMAP_" + item.Name);
            var savedCombo = FieldValueItem.FromString(savedValue);

            if(savedCombo != null)
            {
                if (savedCombo.ValueType == FieldValueTypes.Column)
                {
                    foreach (var cellItem in cell.Items)
                    {
                        if (cellItem is FieldValueItem c && c.ValueType == FieldValueTypes.Column && c.Value == savedCombo.Value)
                        {
                            cell.Value = c;
                            return;
                        }
                    }
                }
                else if (savedCombo.ValueType == FieldValueTypes.String)
                {
                    if (!cell.Items.Contains(savedCombo))
                        cell.Items.Add(savedCombo);

                    cell.Value = savedCombo;

                }
                else
                {
                    cell.Value = savedCombo;
                }
            }
        }

        /// <summary>
        /// Maps bool, decimal and string to dedicated column kinds and throws for any other type,
        /// so every MappingItem passed to InitMapping must use one of these three.
        /// </summary>
        private FieldValueItem[] GetFieldsForType(string tableName, Type type)
        {
            List<DedicatedColumn> columns;
            if (type == typeof(bool))
                columns = DedicatedColumnsDAO.Instance.GetDedicatedColumnsT(tableName, true, new string[] { "Bool" });
            else if (type == typeof(decimal))
                columns = DedicatedColumnsDAO.Instance.GetDedicatedColumnsT(tableName, true, new string[] { "Decimal" });
            else if (type == typeof(string))
                columns = DedicatedColumnsDAO.Instance.GetDedicatedColumnsT(tableName, true, new string[] { "String", "Combo", "ComboDef" });
            else
                throw new Exception("unsupported type: " + type);

            var items = new List<FieldValueItem>();
            foreach (var col in columns)
            {
                items.Add(new FieldValueItem(col.Column, col.Name, type, FieldValueTypes.Column));
            }
            return items.ToArray();
        }

        #region Events
        /// <summary>
        /// Logs the error and clears ThrowException so the grid does not raise it.
        /// </summary>
        private void ColumnMappingGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Trace.TraceError("Błąd: " + e.Exception.Message);
            e.ThrowException = false;
        }
        #endregion Events
    }
}
