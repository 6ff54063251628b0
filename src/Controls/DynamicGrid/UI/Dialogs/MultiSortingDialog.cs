/*
 * Lets the user build an ordered list of sort columns, each with a direction, and then writes it
 * to the grid settings. The constructor fills the combo with the sortable column names and copies
 * the existing sort entries into a private working list. Add, move, toggle and remove act only on
 * that list, and the list box is rebuilt from it after every change. The grid settings stay
 * untouched until OK checks the input and writes the enabled flag and the list back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.Persistence;

namespace magazyn.Controls.DynamicGrid.UI.Dialogs
{
    /// <summary>
    /// Konfiguracja sortowania wielopoziomowego siatki: kolejne kolumny sortowania z kierunkiem.
    /// Po OK zmiany trafiają do ustawień siatki.
    /// </summary>
    public partial class MultiSortingDialog : Form
    {
        private readonly DataGridSettings m_settings;
        /// <summary>
        /// Working copy of the sort entries; position i here is row i of lstSorting, so list box
        /// selection indexes it directly.
        /// </summary>
        private readonly List<DataGridSettings.ColumnSorting> m_sorting = new List<DataGridSettings.ColumnSorting>();

        public MultiSortingDialog(DataGridSettings settings, string[] sortableColumns)
        {
            InitializeComponent();
            T.Translate(this);
            m_settings = settings;

            foreach (string column in sortableColumns)
                cmbColumn.Items.Add(column);
            if (cmbColumn.Items.Count > 0) cmbColumn.SelectedIndex = 0;

            // New objects are made because Toggle flips Ascending in place, and on the shared
            // entries a cancelled dialog would still have changed the settings.
            foreach (DataGridSettings.ColumnSorting cs in settings.MultiSorting)
                m_sorting.Add(new DataGridSettings.ColumnSorting(cs.Column, cs.Ascending));
            chkMultiSorting.Checked = settings.IsMultiSorting;
            // Passing -1 fills the list but leaves no row selected.
            RefreshList(-1);
            UpdateEnabled();
        }

        /// <summary>
        /// Rebuilds every row from m_sorting and selects the given row; an index outside the list,
        /// such as -1 or 0 on an empty list, leaves nothing selected.
        /// </summary>
        private void RefreshList(int selectedIndex)
        {
            lstSorting.Items.Clear();
            foreach (DataGridSettings.ColumnSorting cs in m_sorting)
                lstSorting.Items.Add(T.R(cs.Column) + " - " + (cs.Ascending ? T.R("rosnąco") : T.R("malejąco")));
            if (selectedIndex >= 0 && selectedIndex < lstSorting.Items.Count)
                lstSorting.SelectedIndex = selectedIndex;
        }

        private void UpdateEnabled()
        {
            bool on = chkMultiSorting.Checked;
            // Everything except the checkbox follows the checkbox, so with multi-sorting off the
            // stored list is shown but can't be edited.
            cmbColumn.Enabled = chkAscending.Enabled = btnAdd.Enabled = lstSorting.Enabled = on;
            btnUp.Enabled = btnDown.Enabled = btnToggle.Enabled = btnRemove.Enabled = on;
        }

        private void chkMultiSorting_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string column = cmbColumn.SelectedItem as string;
            if (column == null) return;
            // A column may appear only once; names are compared exactly.
            if (m_sorting.Exists(cs => cs.Column == column))
            {
                MsgBox.ShowWarning("Kolumna @1 jest już na liście sortowania.", column);
                return;
            }
            m_sorting.Add(new DataGridSettings.ColumnSorting(column, chkAscending.Checked));
            // The new entry is last, so the last row is selected.
            RefreshList(m_sorting.Count - 1);
        }

        /// <summary>
        /// Swaps the selected entry with its neighbour: with three rows and row 1 selected, delta
        /// +1 gives target 2, so the entry is removed and reinserted at 2 and the selection follows
        /// it; with row 0 selected, delta -1 gives target -1 and nothing changes.
        /// </summary>
        private void Move(int delta)
        {
            int index = lstSorting.SelectedIndex;
            int target = index + delta;
            if (index < 0 || target < 0 || target >= m_sorting.Count) return;
            DataGridSettings.ColumnSorting cs = m_sorting[index];
            m_sorting.RemoveAt(index);
            m_sorting.Insert(target, cs);
            RefreshList(target);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            Move(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            Move(1);
        }

        private void btnToggle_Click(object sender, EventArgs e)
        {
            int index = lstSorting.SelectedIndex;
            if (index < 0) return;
            m_sorting[index].Ascending = !m_sorting[index].Ascending;
            RefreshList(index);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = lstSorting.SelectedIndex;
            if (index < 0) return;
            m_sorting.RemoveAt(index);
            // Keeps the selection at the same position, or on the new last row when the last one
            // was removed; removing the only row gives Min(0, -1) = -1, so nothing is selected.
            RefreshList(Math.Min(index, m_sorting.Count - 1));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty list is accepted only when multi-sorting is switched off.
            if (chkMultiSorting.Checked && m_sorting.Count == 0)
            {
                MsgBox.ShowWarning("Dodaj przynajmniej jedną kolumnę sortowania.");
                return;
            }
            m_settings.IsMultiSorting = chkMultiSorting.Checked;
            // The working list object itself is handed to the settings, not a copy.
            m_settings.MultiSorting = m_sorting;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
