using System;
using System.Windows.Forms;
using magazyn.Controls.DynamicGrid.UI.Controls;

namespace magazyn.Controls.DynamicGrid.UI.CustomCells
{
    /// <summary>
    /// Grid text cell edited with a date picker; its value is always treated as a DateTime.
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
        { }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell would put its own text box in place of this cell's editing control.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CalendarEditingControl ctl = this.DataGridView.EditingControl as CalendarEditingControl;
            // Mono gives the editing control its grid only after this call; the picker's OnValueChanged uses it.
            ctl.EditingControlDataGridView = this.DataGridView;
            // A cell that is empty or DBNull opens the picker at the current time, because the
            // picker cannot show no date.
            if (this.Value == null || this.Value == DBNull.Value)
            {
                ctl.Value = (DateTime)DefaultNewRowValue;
            }
            else
            {
                ctl.Value = (DateTime)this.Value;
            }
            // As .NET does after this call: the value set here is no change of the user's.
            ctl.EditingControlValueChanged = false;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            return !LeftUnchanged(this) && base.SetValue(rowIndex, value);
        }

        /// <summary>
        /// Mono's grid commits every edit it ends, and reports the cell changed; .NET commits only a cell whose
        /// editing control was changed, so under Mono a cell left unchanged keeps its value.
        /// </summary>
        internal static bool LeftUnchanged(DataGridViewCell cell)
        {
            IDataGridViewEditingControl ctl = cell.DataGridView == null ? null : cell.DataGridView.EditingControl as IDataGridViewEditingControl;
            return Type.GetType("Mono.Runtime") != null && ctl != null && cell.DataGridView.CurrentCell == cell && !ctl.EditingControlValueChanged;
        }

        public override Type EditType
        {
            get
            {
                return typeof(CalendarEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return DateTime.Now;
            }
        }
    }
}
