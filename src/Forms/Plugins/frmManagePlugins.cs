/*
 * Shows the installed plugins in a grid and lets the user add or remove them through
 * LMPluginManager.Instance. The constructor binds the grid once, and each toolbar handler changes
 * the plugin set and then calls ReloadData so the grid shows the result. Adding reads the chosen
 * DLL first, compares its name with the installed plugins, and, if the user agrees, deletes the
 * existing one before registering the file.
 */
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Plugins;
using System;
using System.Windows.Forms;

namespace magazyn.Forms.Plugins
{
    public partial class frmManagePlugins : SelvaRioForm
    {
        public frmManagePlugins()
        {
            InitializeComponent();
            T.Translate(this);
            ReloadData();
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            try
            {
                OpenFileDialog d = new OpenFileDialog();
                d.Filter = "SelvaRio Plugin DLL|*.dll";
                d.Title = T.R("Dodaj Plugin SelvaRio");

                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    // The file is loaded here only to read its name and version; it is registered
                    // later through AddPlugin with the same path, and a null result stops before
                    // anything is registered.
                    LMPlugin plugin = LMPluginManager.Instance.LoadPlugin(d.FileName);
                    if (plugin == null)
                    {
                        MsgBox.ShowWarning("Plik nie zawiera prawidłowej wtyczki SelvaRio.");
                        return;
                    }

                    // Plugins are matched by name, so a plugin of the same name is replaced only
                    // after the user confirms, and answering No leaves the installed one
                    // untouched.
                    LMPlugin alreadyExistsPlugin = LMPluginManager.Instance.FindPlugin(plugin.Name);
                    if (alreadyExistsPlugin != null)
                    {
                        if (MsgBox.ShowQuestion("Wtyczka @1 już istnieje w wersji @2. Czy chcesz ją zastąpić wtyczką w wersji @3?", plugin.Name, alreadyExistsPlugin.Version, plugin.Version) == DialogResult.Yes)
                        {
                            LMPluginManager.Instance.DeletePlugin(alreadyExistsPlugin.ID);
                        }
                        else
                        {
                            return;
                        }
                    }

                    LMPluginManager.Instance.AddPlugin(d.FileName);
                    ReloadData();
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas dodawania wtyczki: @1", exc.Message);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // A SelectedRowID of 0 or less means no row is picked, and the short-circuit then
            // skips the confirmation question entirely.
            if (e.SelectedRowID > 0 && MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczoną wtyczkę?") == DialogResult.Yes)
            {
                try
                {
                    LMPluginManager.Instance.DeletePlugin(e.SelectedRowID);
                }
                catch (Exception exc)
                {
                    MsgBox.ShowError(exc, "Błąd: @1", exc.Message);
                }

                // The grid is reloaded even after a failed delete, because the error is handled
                // inside the try block above.
                ReloadData();
            }
        }

        private void ReloadData()
        {
            dgvPlugins.BindFromFile("Plugins.Select.sql", "IDPlugin");
        }
    }
}
