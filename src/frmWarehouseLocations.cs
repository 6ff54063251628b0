/*
 * Lists the current warehouse's storage locations in a paged grid and lets the user add, edit or
 * delete them from the toolbar, reloading the grid after each change while keeping the current
 * page and selection. In select mode the edit action instead records the chosen row's ID and
 * closes the window with OK, so a caller can use it as a picker. Deletion asks once for
 * confirmation, then deletes each selected ID separately.
 */
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar.UI;
using System.Data.SqlClient;

namespace magazyn.Locations
{
    public partial class frmWarehouseLocations : Forms.Base.SelvaRioForm
    {
        public frmWarehouseLocations()
        {
            InitializeComponent();
            T.Translate(this);
            // Only non-archived locations of the warehouse current at construction are shown, with
            // rows keyed on IDWarehouseLocation.
            dgcLocations.BindFromFile("WarehouseLocations.Select.sql", "IDWarehouseLocation", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@IsArchive", false));
            mnuLocations.ShowHintTextBox("Kod lokalizacji", 100);
        }

        private bool m_selectMode = false;

        /// <summary>
        /// -1 until a location is picked in select mode.
        /// </summary>
        public int SelectedLocationID { get; private set; } = -1;

        /// <summary>
        /// In select mode editing a row picks it and closes the window with OK.
        /// </summary>
        public frmWarehouseLocations(bool selectMode)
            : this()
        {
            // Set after the chained constructor has already built and bound the grid; the flag is
            // read only when the edit action fires.
            m_selectMode = selectMode;
        }

        private void mnuLocations_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            new frmWarehouseLocationsAdd().ShowDialog();
            dgcLocations.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void mnuLocations_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (m_selectMode)
            {
                // Only editing picks a row; adding still opens the add dialog in select mode.
                SelectedLocationID = e.SelectedRowID;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            new frmWarehouseLocationsAdd(e.SelectedRowID).ShowDialog();
            dgcLocations.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void mnuLocations_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone lokalizacje?") == DialogResult.Yes)
            {
                foreach (object id in e.SelectedRowsIDs)
                {
                    // Selected IDs that are not int are skipped.
                    if (id is int)
                    {
                        DeleteRow((int)id);
                    }
                }
            }
        }

        public void DeleteRow(int id)
        {
            // Each successful delete reloads the grid; on failure the warning shows the database's
            // last error, and the remaining selected IDs are still tried.
            if (db.SqlNonQuery("WarehouseLocations.Delete.sql", new SqlParameter("@IDWarehouseLocation", id)))
                dgcLocations.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            else
                MsgBox.ShowWarning("Nie można usunąć lokalizacji, ze względu na zależności w bazie. np. lokalizacja jest wykorzystana na dokumentach magazynowych. \r\n Szczegóły błędu: @1", db.LastError);
        }

        private void frmWarehouseLocations_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }

        private void frmWarehouseLocations_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar on close unless it is already disposed.
            if (mnuLocations != null && !mnuLocations.IsDisposed)
                mnuLocations.Dispose();
        }
    }
}
