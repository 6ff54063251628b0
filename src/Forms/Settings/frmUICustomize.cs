/*
 * Edits the user's interface settings: whether the main toolbar and the tab bar are shown, and the
 * order of the toolbar buttons. The available entries come from a recursive walk of the main
 * window's menu. The toolbar list starts from the saved order, or from the main toolbar as it is
 * now when nothing is saved. Each list entry pairs a stored key with a display text, and
 * separators use the shared separator constant. On OK the keys are collected in list order, an
 * empty list is stored as null, and the settings are flagged as modified and saved for the given
 * user id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Enums;
using magazyn.Logika.DAO;
using magazyn.Logika.Persistence;

namespace magazyn.Forms.Settings
{
    /// <summary>
    /// Dostosowanie interfejsu użytkownika: widoczność głównego paska narzędzi i paska zakładek
    /// oraz kolejność przycisków paska (nazwy pozycji menu głównego okna, "|" to separator).
    /// Zapisuje ustawienia użytkownika w bazie; główne okno przebudowuje pasek po OK.
    /// </summary>
    public partial class frmUICustomize : Form
    {
        /// <summary>
        /// Changed only by btnOK_Click, which then saves it for m_userID.
        /// </summary>
        private readonly UserSettingsPO m_settings;
        private readonly int m_userID;

        /// <summary>Pozycja listy: nazwa pozycji menu (klucz zapisywany w ustawieniach) i jej opis.</summary>
        private class ToolbarEntry
        {
            /// <summary>
            /// Key written to the saved order. Text is only what the list shows.
            /// </summary>
            public string Name;
            public string Text;
            /// <summary>
            /// List boxes call ToString, so the entries show their description rather than the key.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        public frmUICustomize(UserSettingsPO settings, int userID)
        {
            InitializeComponent();
            T.Translate(this);
            m_settings = settings;
            m_userID = userID;

            chkShowMainToolBar.Checked = m_settings.ShowMainToolBar;
            // Unset maps to Indeterminate so the user can leave the tab bar setting unset.
            // btnOK_Click maps the three states back the same way.
            chkShowTabBar.CheckState = m_settings.ShowTabBar == Trilean.Unset ? CheckState.Indeterminate
                : (m_settings.ShowTabBar == Trilean.True ? CheckState.Checked : CheckState.Unchecked);

            Form mainForm = Program.g_FormaGlowna;
            // Without a main window or its menu, lbAvailable stays empty, and CreateEntry falls
            // back to reflection or to the raw key.
            if (mainForm != null && mainForm.MainMenuStrip != null)
                AddAvailableItems(mainForm.MainMenuStrip.Items, "");

            // lbAvailable must already be filled at this point, because CreateEntry looks up
            // display texts there.
            List<string> order = m_settings.MainToolbarButtonsOrder;
            if (order == null || order.Count == 0)
                order = CurrentToolbarOrder(mainForm);
            foreach (string name in order)
                lbToolbar.Items.Add(CreateEntry(name));
        }

        /// <summary>
        /// Only named leaf menu items are added. A parent item only adds its text as a path prefix,
        /// so "&amp;Plik" containing "&amp;Zapisz" becomes "Plik › Zapisz". Non-menu items such as
        /// separators, and unnamed items together with their submenus, are skipped.
        /// </summary>
        private void AddAvailableItems(ToolStripItemCollection items, string path)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem == null || String.IsNullOrEmpty(menuItem.Name))
                    continue;
                string text = path + menuItem.Text.Replace("&", "");
                if (menuItem.DropDownItems.Count > 0)
                    AddAvailableItems(menuItem.DropDownItems, text + " › ");
                else
                    lbAvailable.Items.Add(new ToolbarEntry { Name = menuItem.Name, Text = text });
            }
        }

        /// <summary>
        /// Kolejność przycisków obecnie widocznego paska (gdy użytkownik nie zapisał własnej).
        /// </summary>
        private static List<string> CurrentToolbarOrder(Form mainForm)
        {
            List<string> order = new List<string>();
            if (mainForm == null)
                return order;
            // Searches child controls at any depth. If no control named "mainToolbar" exists, or
            // it is not a ToolStrip, the result is an empty list.
            Control[] found = mainForm.Controls.Find("mainToolbar", true);
            ToolStrip toolbar = found.Length > 0 ? found[0] as ToolStrip : null;
            if (toolbar == null)
                return order;
            foreach (ToolStripItem item in toolbar.Items)
                order.Add(item is ToolStripSeparator ? UserSettingsPO.ToolbarSeparator : item.Name);
            return order;
        }

        /// <summary>
        /// Resolves a key in this order: the separator constant, then the menu entries, then a
        /// non-public instance field of the main window, and finally the key itself as the text.
        /// Each call returns a new entry.
        /// </summary>
        private ToolbarEntry CreateEntry(string name)
        {
            if (name == UserSettingsPO.ToolbarSeparator)
                return new ToolbarEntry { Name = name, Text = "----------" };
            foreach (ToolbarEntry entry in lbAvailable.Items)
            {
                if (entry.Name == name)
                    return new ToolbarEntry { Name = name, Text = entry.Text };
            }
            // Przycisk paska głównego okna (pole formy, jak w frmMain.ReorderMainToolbar): jego tekst lub podpowiedź.
            Form mainForm = Program.g_FormaGlowna;
            System.Reflection.FieldInfo field = mainForm == null ? null : mainForm.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            ToolStripItem button = field == null ? null : field.GetValue(mainForm) as ToolStripItem;
            if (button != null)
                return new ToolbarEntry { Name = name, Text = String.IsNullOrEmpty(button.Text.Trim()) ? button.ToolTipText : button.Text.Trim() };
            return new ToolbarEntry { Name = name, Text = name };
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ToolbarEntry entry = lbAvailable.SelectedItem as ToolbarEntry;
            if (entry == null)
                return;
            // A copy is inserted, and the same menu item may be added more than once.
            InsertIntoToolbar(new ToolbarEntry { Name = entry.Name, Text = entry.Text });
        }

        private void btnAddSeparator_Click(object sender, EventArgs e)
        {
            InsertIntoToolbar(CreateEntry(UserSettingsPO.ToolbarSeparator));
        }

        private void InsertIntoToolbar(ToolbarEntry entry)
        {
            // Inserts after the selected item, or at the end when nothing is selected. The new
            // item is then selected, so repeated adds keep their order: with index 2 selected, the
            // entry goes to 3.
            int index = lbToolbar.SelectedIndex >= 0 ? lbToolbar.SelectedIndex + 1 : lbToolbar.Items.Count;
            lbToolbar.Items.Insert(index, entry);
            lbToolbar.SelectedIndex = index;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = lbToolbar.SelectedIndex;
            if (index < 0)
                return;
            lbToolbar.Items.RemoveAt(index);
            // Keeps the selection at the same position, or on the new last item. Removing index 4
            // of 5 items selects index 3.
            if (lbToolbar.Items.Count > 0)
                lbToolbar.SelectedIndex = Math.Min(index, lbToolbar.Items.Count - 1);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void MoveSelected(int offset)
        {
            int index = lbToolbar.SelectedIndex;
            int newIndex = index + offset;
            // Moving Up on the first item, Down on the last item, or with nothing selected, does
            // nothing.
            if (index < 0 || newIndex < 0 || newIndex >= lbToolbar.Items.Count)
                return;
            object item = lbToolbar.Items[index];
            lbToolbar.Items.RemoveAt(index);
            lbToolbar.Items.Insert(newIndex, item);
            lbToolbar.SelectedIndex = newIndex;
        }

        /// <summary>
        /// Przywraca domyślny pasek: pusta kolejność, główne okno układa przyciski domyślnie.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // btnOK_Click turns the empty list into a null order.
            lbToolbar.Items.Clear();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_settings.ShowMainToolBar = chkShowMainToolBar.Checked;
                m_settings.ShowTabBar = chkShowTabBar.CheckState == CheckState.Indeterminate ? Trilean.Unset
                    : (chkShowTabBar.Checked ? Trilean.True : Trilean.False);

                List<string> order = new List<string>();
                foreach (ToolbarEntry entry in lbToolbar.Items)
                    order.Add(entry.Name);
                // Null rather than an empty list, so the next time the dialog opens it starts from
                // the current toolbar.
                m_settings.MainToolbarButtonsOrder = order.Count > 0 ? order : null;

                m_settings.ModifiedFlag = true;
                UserDAO.Instance.SaveUserSettings(m_settings, m_userID);
                // DialogResult is set only after the save succeeds. On an exception the error is
                // shown and the dialog stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać ustawień: @1", ex.Message);
            }
        }
    }
}
