/*
 * Edits a private copy of the caller's filters and their display order, so Cancel leaves the
 * caller's collections untouched. Reorder, delete and import all change the name list first, then
 * rebuild the list box from it, so list rows always match list positions. Imports and deletions
 * are kept as net changes: deleting an imported filter only drops it from the imports, and
 * re-importing a deleted name takes it off the deletion list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.Filters;

namespace magazyn.DynamicGrid.UI.Dialogs
{
    /// <summary>
    /// Zarządzanie zapisanymi filtrami siatki: kolejność, usuwanie, import z pliku XML
    /// (nazwa filtra to nazwa pliku) i eksport do pliku. Zmiany zapisuje wywołujący po OK:
    /// ImportedFilters, DeletedFilters, OrderedFilters.
    /// </summary>
    public partial class FilterManagementDlg : Form
    {
        private readonly Dictionary<string, Filter> m_filters;
        private readonly List<string> m_ordered;

        /// <summary>
        /// Optional check run on each imported filter; with no handler, every file that parses is
        /// accepted and a same-named entry is replaced without asking.
        /// </summary>
        public event Filter.FilterVerificationRoutine VerifyFilter;

        public Dictionary<string, Filter> ImportedFilters { get; private set; }
        public List<string> DeletedFilters { get; private set; }

        /// <summary>
        /// Returns the live list, not a copy, so the caller sees the final order including imported
        /// names.
        /// </summary>
        public List<string> OrderedFilters
        {
            get { return m_ordered; }
        }

        public FilterManagementDlg(Dictionary<string, Filter> filters, List<string> filtersNames)
        {
            InitializeComponent();
            T.Translate(this);
            m_filters = new Dictionary<string, Filter>(filters);
            m_ordered = new List<string>(filtersNames);
            ImportedFilters = new Dictionary<string, Filter>();
            DeletedFilters = new List<string>();
            RefreshList(-1);
        }

        /// <summary>
        /// Clears and refills the list box; an index outside the list, such as -1, leaves nothing
        /// selected.
        /// </summary>
        private void RefreshList(int selectedIndex)
        {
            lstFilters.Items.Clear();
            foreach (string name in m_ordered)
                lstFilters.Items.Add(name);
            if (selectedIndex >= 0 && selectedIndex < lstFilters.Items.Count)
                lstFilters.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Moves the selected name by delta. With 4 names and index 3 selected, +1 gives target 4,
        /// which is out of range, so nothing happens. Index 1 with -1 moves the name to position 0,
        /// and the selection follows it.
        /// </summary>
        private void Move(int delta)
        {
            int index = lstFilters.SelectedIndex;
            int target = index + delta;
            if (index < 0 || target < 0 || target >= m_ordered.Count) return;
            string name = m_ordered[index];
            m_ordered.RemoveAt(index);
            m_ordered.Insert(target, name);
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

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = lstFilters.SelectedIndex;
            if (index < 0) return;
            string name = m_ordered[index];
            if (MsgBox.ShowQuestion("Czy usunąć filtr @1?", name) != DialogResult.Yes) return;

            m_ordered.RemoveAt(index);
            m_filters.Remove(name);
            // A filter that was imported in this session never existed for the caller, so it is
            // only dropped from the imports.
            if (ImportedFilters.ContainsKey(name))
                ImportedFilters.Remove(name);
            else if (!DeletedFilters.Contains(name))
                DeletedFilters.Add(name);
            // Keeps a nearby row selected: deleting index 2 of 3 selects index 1; deleting the
            // only filter gives -1, so nothing is selected.
            RefreshList(Math.Min(index, m_ordered.Count - 1));
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "XML (*.xml)|*.xml";
                dlg.Multiselect = true;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                foreach (string file in dlg.FileNames)
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    Filter filter;
                    try
                    {
                        filter = Filter.FromXml(File.ReadAllText(file));
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowError(ex, "Nie udało się wczytać filtra z pliku @1: @2", file, ex.Message);
                        continue;
                    }

                    if (VerifyFilter != null)
                    {
                        string message;
                        Filter.FilterVerifySatus status = VerifyFilter(filter, name, out message);
                        // A name already in the list asks to replace it even when verification
                        // returned OK; declining skips the file.
                        if (status == Filter.FilterVerifySatus.AlreadyExists || m_ordered.Contains(name))
                        {
                            if (MsgBox.ShowQuestion("Filtr o nazwie @1 już istnieje. Czy chcesz go zastąpić?", name) != DialogResult.Yes)
                                continue;
                        }
                        else if (status != Filter.FilterVerifySatus.OK)
                        {
                            MsgBox.ShowWarning(message);
                            continue;
                        }
                    }

                    // Replacing keeps the filter's current position; a new name is appended at the
                    // end.
                    ImportedFilters[name] = filter;
                    m_filters[name] = filter;
                    DeletedFilters.Remove(name);
                    if (!m_ordered.Contains(name)) m_ordered.Add(name);
                }
            }
            // Selects the last row even when no file was imported.
            RefreshList(m_ordered.Count - 1);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            int index = lstFilters.SelectedIndex;
            if (index < 0) return;
            string name = m_ordered[index];
            Filter filter;
            if (!m_filters.TryGetValue(name, out filter)) return;

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "XML (*.xml)|*.xml";
                dlg.FileName = Commons.Utils.FileUtils.ToProperFileName(name) + ".xml";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    File.WriteAllText(dlg.FileName, Filter.ToXml(filter));
                }
                catch (Exception ex)
                {
                    // On a write failure the error is shown and the dialog stays open.
                    MsgBox.ShowError(ex, "Nie udało się zapisać pliku: @1", ex.Message);
                }
            }
        }
    }
}
