/*
 * A grid cell that holds an Int32 item value and is edited through ComboBoxEditingControl. When
 * editing starts, the cell fills that control from its own item list, either bound as a fixed list
 * or loaded as a searchable one. It then selects the item matching the cell value and clears the
 * changed flag. SetValue follows CalendarCell's Mono rule, so an edit left unchanged is not
 * stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using magazyn.Controls.DynamicGrid.UI.Controls;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;

namespace magazyn.Controls.DynamicGrid.UI.CustomCells
{
    public class ComboBoxCell : DataGridViewTextBoxCell
    {
        private bool m_autoComplete = false;
        public bool AutoComplete
        {
            get { return m_autoComplete; }
            set { m_autoComplete = value; }
        }

        /// <summary>
        /// The constructors take this list by reference, so the caller's list and this cell share
        /// changes.
        /// </summary>
        private List<ComboItem> m_items = new List<ComboItem>();

        public ComboBoxCell() 
        {
        }

        public ComboBoxCell(List<ComboItem> items)
        {
            m_items = items;
        }

        public ComboBoxCell(List<ComboItem> items, bool autoComplete)
        {
            this.m_items = items;
            this.m_autoComplete = autoComplete;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            string str, linkAdr;
            // When UrlUtils.IsInternalLinkFormat accepts a string value, the str it gives back is
            // shown instead of the raw text.
            if (value is string && UrlUtils.IsInternalLinkFormat((string)value, out str, out linkAdr))
            {
                return str;
            }

            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(String);
            }
        }

        public override Type EditType
        {
            get
            {
                return typeof(ComboBoxEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(Int32);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return -1;
            }
        }

        public override object Clone()
        {
            object ret = base.Clone();
            // Copies the items and AutoComplete into the clone, so cells the grid clones from this
            // one edit with the same list.
            if (ret is ComboBoxCell)
            {
                ((ComboBoxCell)ret).m_items.Clear();
                ((ComboBoxCell)ret).m_items.AddRange(m_items);
                ((ComboBoxCell)ret).m_autoComplete = m_autoComplete;
            }

            return ret;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell would put its own text box in place of this cell's editing control.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Prepare
            ComboBoxEditingControl ctl = this.DataGridView.EditingControl as ComboBoxEditingControl;

            // Automatyczne wyszukanie dla kolumn typu {lista}, wyświetlanie wszystkiego dla typu {lista z autouzupełnianiem}
            if (m_autoComplete || m_items.Count > 20)
            {
                // Example: 21 items, or any count with AutoComplete, gives an editable searchable
                // list; 20 items without AutoComplete gives a fixed drop-down list.
                ctl.DropDownStyle = ComboBoxStyle.DropDown;
                // Items cannot be changed while DataSource is set, so the binding is dropped
                // before the refill.
                ctl.DataSource = null;
                ctl.Items.Clear();
                ctl.Items.AddRange(m_items.ToArray());
                
                // Must come after the refill, since it snapshots Items.
                ctl.MakeSearchableCombo();
            }
            else
            {
                ctl.DropDownStyle = ComboBoxStyle.DropDownList;
                ctl.MakeNotSearchableCombo();
                // Rebinds only when bound to another list, compared by reference.
                if (ctl.DataSource != m_items)
                {
                    ctl.DataSource = m_items;
                    ctl.DisplayMember = "Text";
                    ctl.ValueMember = "Value";
                }
            }

            // Set
            ctl.Text = "";
            // Clearing Text removes what an earlier filter left. An Int32 value selects by item
            // value, and a string selects by item text with the formatted text as fallback. A null
            // value leaves nothing selected by this code.
            if (this.Value != null)
            {
                if (this.Value is Int32)
                    ComboHelper.SelectItemWithValue(ctl, (int)Value);
                else if (this.Value is string)
                {
                    if (!ComboHelper.SelectItemWithText(ctl, (string)this.Value))
                    {
                        ComboHelper.SelectItemWithText(ctl, initialFormattedValue?.ToString() ?? "");
                    }
                }
            }
            // As .NET does after this call: the item selected here is no pick of the user's.
            ctl.EditingControlValueChanged = false;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            // Returns false without storing when CalendarCell.LeftUnchanged holds, so under Mono
            // an unchanged edit keeps the old value.
            return !CalendarCell.LeftUnchanged(this) && base.SetValue(rowIndex, value);
        }
    }
}
