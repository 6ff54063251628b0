/*
 * A date and time picker used as a DataGridView cell editor. The cell assigns the grid and the
 * starting value, then clears EditingControlValueChanged. After that, each value change the picker
 * reports marks the control changed and the current cell dirty, which lets the grid commit the
 * edit. The formatted value travels as the DateTime's default string and is parsed back on set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Controls.DynamicGrid.UI.Controls
{
    class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl, DGCEditingControl
    {
        DataGridView dataGridView;
        bool valueChanged = false;
        int rowIndex;

        public object EditingControlFormattedValue
        {
            get
            {
                // Uses the default DateTime format, not CustomFormat, so this text differs from
                // what the picker shows.
                return this.Value.ToString();
            }
            set
            {
                // Unparseable text keeps the current value; now is used only when there is no
                // current value. Mono's grid sets the text the getter gave after the cell initialized the
                // picker; it would drop the value's fraction of a second and count as a change.
                if (value is String && (String)value != this.Value.ToString())
                {
                    DateTime? oldVal = null;
                    if (Value is DateTime)
                        oldVal = Value;
                    try
                    {
                        Value = DateTime.Parse((String)value);
                    }
                    catch
                    {
                        // When have problem with parse
                        if (!(oldVal is DateTime))
                            Value = DateTime.Now;
                    }
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Only the key code is tested, so modifiers do not matter and Shift+Left is also kept
            // by the picker.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    // Any other key goes to the picker only when the grid has not claimed it.
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {

        }

        public bool RepositionEditingControlOnValueChange
        {
            // The grid keeps the editor's size and place when the date changes.
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            valueChanged = true;
            // EditingControlDataGridView must be set first, or this line throws. CalendarCell
            // assigns it before it sets Value.
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }

        public CalendarEditingControl()
        {
            this.Format = DateTimePickerFormat.Custom;
            // Shows date and time to the second, with the month's full name.
            this.CustomFormat = "dd MMMM yyyy HH:mm:ss";
        }

        public object CurrentValue
        {
            // The picker's DateTime, boxed.
            get { return Value; }
        }
    }
}
