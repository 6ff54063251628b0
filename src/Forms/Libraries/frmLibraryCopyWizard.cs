/*
 * Fills the warehouse list with the user's warehouses except the current one and selects the
 * first, which loads that warehouse's libraries as checkable items. Choosing another warehouse
 * reloads the list. OK copies each checked library into the current warehouse, counting successes
 * and closing with DialogResult.OK only if every copy succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Libraries;

namespace magazyn.Forms.Documents
{
    /// <summary>
    /// Copies chosen libraries of another warehouse into the current one, under their own names.
    /// </summary>
    public partial class frmLibraryCopyWizard : magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// How many libraries were copied.
        /// </summary>
        public int LibrariesCount { get; private set; }

        public frmLibraryCopyWizard()
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            foreach (int id in SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika))
            {
                // The current warehouse is the copy target, so it is not offered as a source.
                if (id == Magazyny.AktualnyMagazyn.Id)
                    continue;
                cmbWarehouse.Items.Add(new ComboItem(SelvaRioDAO.Instance.GetWarehouseName(id), id));
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which fills the library list;
            // with no other warehouse both lists stay empty.
            if (cmbWarehouse.Items.Count > 0)
                cmbWarehouse.SelectedIndex = 0;
        }

        private void cmbWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so switching warehouses never mixes libraries; a null selection leaves
            // the list empty.
            clbLibraries.Items.Clear();
            ComboItem warehouse = cmbWarehouse.SelectedItem as ComboItem;
            if (warehouse == null)
                return;

            foreach (Library library in LibraryDAO.Instance.GetLibraries(warehouse.Value))
            {
                // Value holds the library ID and Text its name; both are passed to CreateCopy.
                clbLibraries.Items.Add(new ComboItem(library.Name, library.ID));
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbLibraries.Items.Count; i++)
                clbLibraries.SetItemChecked(i, true);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (clbLibraries.CheckedItems.Count == 0)
            {
                MsgBox.ShowWarning("Zaznacz biblioteki do skopiowania.");
                return;
            }

            // Reset so a retry starts from zero; e.g. three checked and the second fails, the
            // error reports 1 and the dialog stays open.
            LibrariesCount = 0;
            Cursor = Cursors.WaitCursor;
            try
            {
                // A failed copy stops the rest; the libraries copied before it stay.
                foreach (ComboItem library in clbLibraries.CheckedItems)
                {
                    LibraryDAO.Instance.CreateCopy(library.Value, library.Text, Magazyny.AktualnyMagazyn.Id, chkOverwrite.Checked);
                    LibrariesCount++;
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się skopiować bibliotek (skopiowano: @1): @2", LibrariesCount, ex.Message);
            }
            finally
            {
                // Restored in finally so the wait cursor also clears after an error.
                Cursor = Cursors.Default;
            }
        }
    }
}
