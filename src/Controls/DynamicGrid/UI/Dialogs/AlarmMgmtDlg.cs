/*
 * Edits a working copy of a grid's alarm list, where each alarm is a condition on one column with
 * a row color. Add, edit and delete change only the copy. The list box is rebuilt from the copy
 * after each change, so list indexes and copy indexes stay equal. Adding or editing opens
 * NewAlarmDlg, after loading sample column values and comparable columns through DynamicGrid's DAO
 * when a grid is set. OK writes only the block flag back to the AlarmCollection, and the caller
 * takes the new alarms from SubAlarms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Controls.DynamicGrid.Model.Alarms;
using magazyn.DalnoZa.Utils;
using magazyn.DynamicGrid.UI.Controls;

namespace magazyn.Controls.DynamicGrid.UI.Dialogs
{
    /// <summary>
    /// Lista alarmów siatki (warunek na kolumnie i kolor wiersza): dodawanie, edycja, usuwanie
    /// i wyłączenie wszystkich. Po OK SubAlarms to nowa lista alarmów.
    /// </summary>
    public partial class AlarmMgmtDlg : Form
    {
        /// <summary>
        /// Most values fetched from the database for one column and passed to NewAlarmDlg.
        /// </summary>
        private const int VALUES_LIMIT = 100;

        private readonly AlarmCollection m_alarms;
        private readonly DataGridViewColumnCollection m_columns;
        private readonly List<Alarm> m_subAlarms;

        /// <summary>
        /// Siatka, z której bazy pobierane są wartości kolumn do warunków.
        /// </summary>
        public DynamicGridCtrl DynamicGrid { get; set; }

        public List<Alarm> SubAlarms
        {
            get { return m_subAlarms; }
        }

        public AlarmMgmtDlg(AlarmCollection alarms, DataGridViewColumnCollection columns, Session session)
        {
            InitializeComponent();
            T.Translate(this);
            m_alarms = alarms;
            m_columns = columns;
            // A new list, so adds, deletes and replacements here leave the collection's own list
            // untouched; the Alarm objects themselves are shared.
            m_subAlarms = new List<Alarm>(alarms.GetAlarms());

            // Only visible columns can get new alarms, but existing alarms on hidden columns are
            // still listed and can be edited through m_columns.
            foreach (DataGridViewColumn column in columns)
            {
                if (column.Visible)
                    cmbColumn.Items.Add(new ComboItem<string>(column.HeaderText, column.Name));
            }
            if (cmbColumn.Items.Count > 0) cmbColumn.SelectedIndex = 0;
            chkBlocked.Checked = alarms.IsBlocked;
            RefreshList(-1);
        }

        private void RefreshList(int selectedIndex)
        {
            lstAlarms.Items.Clear();
            foreach (Alarm alarm in m_subAlarms)
                lstAlarms.Items.Add(alarm);
            // An out-of-range index, such as -1 after the only item is deleted, leaves nothing
            // selected.
            if (selectedIndex >= 0 && selectedIndex < lstAlarms.Items.Count)
                lstAlarms.SelectedIndex = selectedIndex;
        }

        private void lstAlarms_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the list is empty, and then only the background is drawn.
            if (e.Index < 0) return;
            Alarm alarm = (Alarm)lstAlarms.Items[e.Index];
            // A square swatch inset by 2 pixels: for an item height of 13 it is 9 by 9, and the
            // text starts 4 pixels to its right.
            Rectangle colorRect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height - 4, e.Bounds.Height - 4);
            using (SolidBrush brush = new SolidBrush(alarm.Color))
                e.Graphics.FillRectangle(brush, colorRect);
            e.Graphics.DrawRectangle(Pens.Black, colorRect);
            string text = T.R(alarm.ColumnName) + ": " + alarm.ToSimpleSqlString();
            TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(colorRect.Right + 4, e.Bounds.Y), e.ForeColor);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Okno warunku alarmu dla kolumny; null gdy anulowano albo nie udało się pobrać wartości.
        /// </summary>
        private Alarm ShowAlarmDialog(string columnName, Alarm current)
        {
            DataGridViewColumn column = m_columns[columnName];
            // Null for a column the grid no longer has, which silently drops the add or edit.
            if (column == null) return null;

            object[] values = null;
            List<string> comparableColumns = new List<string>();
            // Without a grid, values stay null and the comparable list stays empty, but the dialog
            // still opens.
            if (DynamicGrid != null)
            {
                try
                {
                    values = DynamicGrid.DAO.GetColumnValues(columnName, VALUES_LIMIT);
                    comparableColumns = DynamicGrid.DAO.GetComparableColumns(columnName);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Wyjątek podczas pobierania danych z DB: " + ex);
                    MsgBox.ShowWarning("Wystąpił błąd podczas pobierania danych z bazy: @1", ex.Message);
                    // A database failure ends the add or edit after the warning and leaves the
                    // list unchanged.
                    return null;
                }
            }

            using (NewAlarmDlg dlg = new NewAlarmDlg(columnName, column.ValueType, current, values, comparableColumns))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return null;
                return dlg.SubAlarm;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ComboItem<string> item = cmbColumn.SelectedItem as ComboItem<string>;
            // Null when the grid has no visible column.
            if (item == null) return;
            Alarm alarm = ShowAlarmDialog(item.Value, null);
            if (alarm == null) return;
            m_subAlarms.Add(alarm);
            RefreshList(m_subAlarms.Count - 1);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int index = lstAlarms.SelectedIndex;
            if (index < 0) return;
            // The current alarm is passed in to pre-fill the dialog, and the result replaces it at
            // the same index, so it keeps its place in the list.
            Alarm alarm = ShowAlarmDialog(m_subAlarms[index].ColumnName, m_subAlarms[index]);
            if (alarm == null) return;
            m_subAlarms[index] = alarm;
            RefreshList(index);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = lstAlarms.SelectedIndex;
            if (index < 0) return;
            m_subAlarms.RemoveAt(index);
            // Keeps the selection at the same position, or on the new last item: deleting index 2
            // of 3 selects index 1, and deleting the only item gives -1 and no selection.
            RefreshList(Math.Min(index, m_subAlarms.Count - 1));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The alarm list is not written here; callers read SubAlarms after an OK result.
            m_alarms.IsBlocked = chkBlocked.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
