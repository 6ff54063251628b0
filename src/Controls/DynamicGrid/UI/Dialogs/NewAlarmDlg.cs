/*
 * Reuses the filter-editing dialog to edit one alarm, replacing the filter text box with a color
 * button and keeping the alarm as the base dialog's SubFilter. Grid edits are parsed here, with
 * column 1 holding the relation and column 3 the value. Date columns switch to integer values for
 * relations that Filter.IsRelationDateToInteger accepts. New rows start with the column type's
 * empty value, and the relation list offered depends on the column type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.Filters;
using magazyn.DynamicGrid.UI.Dialogs;
using magazyn.Commons.Utils;
using System.Drawing;
using magazyn.Controls.DynamicGrid.Model.Alarms;

namespace magazyn.Controls.DynamicGrid.UI.Dialogs
{
    public class NewAlarmDlg : NewFilterDlg
    {
        #region Publiczne

        public Alarm SubAlarm
        {
            // Throws InvalidCastException if SubFilter is not an Alarm; the constructor puts one
            // there when none was passed.
            get { return (Alarm)SubFilter; }
        }

        public NewAlarmDlg(string columnName, Type columnType, Alarm currentSubAlarm, object[] values, List<string> comparableColumns)
            : base(columnName, columnType, currentSubAlarm, values, comparableColumns)
        {
            // The base constructor has already run, and a fresh Alarm for the column replaces
            // SubFilter only when no alarm was given.
            if (currentSubAlarm == null)
                SubFilter = new Alarm(columnName, columnType);

            if (currentSubAlarm == null)
                this.Text = T.R("Nowy alarm dla kolumny") + " " + T.R(columnName);
            else
                this.Text = T.R("Edycja alarmu dla kolumny") + " " + T.R(columnName);

            // The color button is built on Load, so btnColor exists only after the dialog is
            // shown.
            this.Load += NewAlarmDlg_Load;
        }

        #endregion

        #region Prywatne

        void NewAlarmDlg_Load(object sender, EventArgs e)
        {
            TxtFilter.Visible = false;
            LblFilter.Text = T.R("Kolor alarmu:");
            btnColor = new Button();
            btnColor.Size = new Size(30, 30);
            // Sits 10 pixels right of the label, with their top edges aligned.
            btnColor.Location = new Point(LblFilter.Right + 10, LblFilter.Top);
            btnColor.BackColor = SubAlarm.Color;
            btnColor.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            btnColor.Click += new EventHandler(btnColor_Click);
            this.Controls.Add(btnColor);
        }
        void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = SubAlarm.Color;
            // The alarm and the button change only on OK; cancelling keeps the old color.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SubAlarm.Color = dlg.Color;
                btnColor.BackColor = dlg.Color;
            }
        }

        Button btnColor;

        protected override void CellParsing(ref DataGridViewCellParsingEventArgs e)
        {
            // Combo cells take the selected item itself rather than its text. For the relation
            // column this value stays even when the code below returns early.
            if(DGV.CurrentCell.OwningColumn is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxEditingControl dgvc = (DataGridViewComboBoxEditingControl)DGV.EditingControl;
                e.Value = dgvc.SelectedItem;
                e.ParsingApplied = true;
            }

            if (e.ColumnIndex == 3) // Value Parsing
            {
                string str;
                if(DGV.EditingControl is DataGridViewComboBoxEditingControl)
                    str = ((DataGridViewComboBoxEditingControl)DGV.EditingControl).Text;
                else
                    str = ((DataGridViewTextBoxEditingControl)DGV.EditingControl).Text;

                // Example: on a date column with a relation that IsRelationDateToInteger accepts,
                // "3" is parsed as Int32 3 instead of as a date.
                Type type = SubAlarm.ColumnType;

                // Jeśli dla pola DateTime ustawiony jest rodzaj operatora, przypisujacy aktualny tydzien
                if (SubAlarm.ColumnType == typeof(DateTime)
                    && magazyn.DynamicGrid.Model.Filters.Filter.IsRelationDateToInteger(DGV[1, e.RowIndex].Value.ToString()))
                {
                    type = typeof(Int32);
                }

                try
                {
                    // Empty text stores the type's empty value, and a parse failure shows a
                    // warning and stores DBNull. ParsingApplied is set either way, so the grid
                    // keeps e.Value and does not parse the text itself.
                    if(String.IsNullOrEmpty(str))
                        e.Value = TypeUtils.GetEmptyValue(type);
                    else
                        e.Value = TypeUtils.ParseString(str, type);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowWarning("Niepoprawna wartość '@1' dla typu '@2': @3", str, type, ex.Message);
                    e.Value = System.DBNull.Value;
                }
                finally
                {
                    e.ParsingApplied = true;
                }
            }
            else if (e.ColumnIndex == 1) // Relation parsing
            {
                // When the relation on a date column changes, the value cell is reset to the matching type: a
                // number becomes now, a date becomes 0. DBNull values are left alone.
                object value = DGV[3, e.RowIndex].Value;
                if (value is DBNull || SubAlarm.ColumnType != typeof(DateTime))
                    return;
                
                Type type = SubAlarm.ColumnType;
                // Reads the relation being chosen from the editing control, because the cell value
                // is not yet updated while parsing.
                if (magazyn.DynamicGrid.Model.Filters.Filter.IsRelationDateToInteger(((DataGridViewComboBoxEditingControl)DGV.EditingControl).SelectedItem.ToString()))
                {
                    type = typeof(Int32);
                }
                else
                    type = typeof(DateTime);

                if (value is Int32 && type == typeof(DateTime))
                {
                    DGV[3, e.RowIndex].Value = DateTime.Now;
                }
                else if (value is DateTime && type == typeof(Int32))
                {
                    DGV[3, e.RowIndex].Value = 0;
                }
            }
        }

        protected override SubFilterItem GenerateNewSubFilterItem()
        {
            SubFilterItem result = base.GenerateNewSubFilterItem();
            // Replaces whatever value the base item got, so a new row starts with a value typed
            // for the column.
            result.Value = TypeUtils.GetEmptyValue(ColumnType);
            return result;
        }

        protected override void PrepareRelationColumnDataSource(DataGridViewComboBoxColumn relCol)
        {
            // The checks run in this order, so a type that several tests accept gets the first
            // matching list. That list's first entry becomes DefaultOperator.
            if (TypeUtils.IsNumeric(ColumnType))
            {
                relCol.DataSource = magazyn.DynamicGrid.Model.Filters.Filter.RELATION_NUMERIC;
                DefaultOperator = magazyn.DynamicGrid.Model.Filters.Filter.RELATION_NUMERIC[0];
            }
            else if (TypeUtils.IsDate(ColumnType))
            {
                relCol.DataSource = magazyn.DynamicGrid.Model.Filters.Filter.RELATION_DATE;
                DefaultOperator = magazyn.DynamicGrid.Model.Filters.Filter.RELATION_DATE[0];
            }
            else if (TypeUtils.IsString(ColumnType))
            {
                relCol.DataSource = magazyn.DynamicGrid.Model.Filters.Filter.RELATION_STRING;
                DefaultOperator = magazyn.DynamicGrid.Model.Filters.Filter.RELATION_STRING[0];
            }
            else
            {
                // Any other type logs a warning and falls back to RELATION_OTHERS.
                System.Diagnostics.Trace.TraceWarning("Nieobsługiwany typ [" + ColumnType + "]. Przyjmuję domyśle operatory <> =");
                relCol.DataSource = magazyn.DynamicGrid.Model.Filters.Filter.RELATION_OTHERS;
                DefaultOperator = magazyn.DynamicGrid.Model.Filters.Filter.RELATION_OTHERS[0];
            }
        }

        #endregion
    }
}
