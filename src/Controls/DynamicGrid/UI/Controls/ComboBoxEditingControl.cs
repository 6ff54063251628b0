/*
 * A combo box editor for grid cells that can work as a type-to-filter list. MakeSearchableCombo
 * snapshots the current items into AllItems. While that snapshot is non-empty, typing opens the
 * drop-down and each text-changing key narrows Items to those containing the text. Closing the
 * drop-down puts the full list back and keeps the pick, and MakeNotSearchableCombo clears the
 * snapshot to turn all of this off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;

namespace magazyn.Controls.DynamicGrid.UI.Controls
{
    class ComboBoxEditingControl : DataGridViewComboBoxEditingControl, DGCEditingControl
    {
        /// <summary>
        /// Zwraca zaznaczoną wartość z kontrolki combo
        /// </summary>
        public object CurrentValue
        {
            get { return ComboHelper.GetSelectedValueInt(this); }
        }

        private List<object> m_allItems = new List<object>();
        public List<object> AllItems
        {
            get { return m_allItems; }
        }

        protected bool IsSearchable 
        {
            // A combo with no items is never searchable, even after MakeSearchableCombo.
            get { return m_allItems.Count > 0; }
        }

        public ComboBoxEditingControl()
        {
        }

        public void MakeSearchableCombo()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            // Copies the items present at call time, so it must follow loading them; items added
            // later are not in the filter source.
            object[] tmp = new object[this.Items.Count];
            Items.CopyTo(tmp, 0);
            m_allItems.Clear();
            m_allItems.AddRange(tmp);
        }

        public void MakeNotSearchableCombo()
        {
            if (m_allItems != null)
                m_allItems.Clear();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!IsSearchable)
                return;

            if (e.KeyChar != (char)Keys.Enter)
                this.DroppedDown = true;

            // Enter on an empty text box clears the selection and reports a change, so a user can
            // set the cell back to no item.
            if (e.KeyChar == (char)Keys.Enter && IsSearchable && this.Text == "")
            { // Zapewnienie możliwości anulowania wyboru w AutoComboList
                this.SelectedItem = null;
                this.EditingControlValueChanged = true;
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!IsSearchable)
                return;

            if (!KeysHelper.IsTextChangableKey(e.KeyCode))
                return;

            if (this.Text.Length > 0)
            {
                List<object> list = new List<object>();
                foreach (object item in AllItems)
                {
                    // A case-insensitive substring match on each item's ToString: typing "sta"
                    // keeps both "Stal" and "Pustak".
                    if (item.ToString().IndexOf(this.Text, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        list.Add(item);
                }

                // zapamiętanie kursora
                int st = this.SelectionStart, len = this.SelectionLength;

                // The caret and selection saved above are put back after Items is replaced,
                // keeping the user's place in the typed text.
                this.Items.Clear();
                this.Items.AddRange(list.ToArray());

                this.SelectionStart = st;
                this.SelectionLength = len;
            }
            else
            {
                // With empty text the full list returns, but only when a filter has shrunk it.
                if (Items.Count != AllItems.Count)
                {
                    int len = this.SelectionLength;
                    int st = this.SelectionStart;

                    this.Items.Clear();
                    this.Items.AddRange(AllItems.ToArray());

                    this.SelectionStart = st;
                    this.SelectionLength = len;
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // .NET's combo editing control marks a picked item as a change; Mono's does not.
            if (SelectedIndex != -1)
                EditingControlValueChanged = true;
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // Differing counts mean the list is still filtered; the picked item is kept and
            // reselected once the full list is back.
            if (IsSearchable && Items.Count != AllItems.Count)
            {
                object val = null;
                if (SelectedIndex >= 0 && SelectedIndex < Items.Count)
                    val = SelectedItem;

                Items.Clear();
                Items.AddRange(AllItems.ToArray());

                if (val != null)
                    SelectedItem = val;
            }
        }
    }
}
