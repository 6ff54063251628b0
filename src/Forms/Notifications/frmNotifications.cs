/*
 * Lists notifications in a paged grid loaded from a SQL file with the current language as @Lang,
 * and lets the toolbar add, edit or delete them. Add and edit open frmNotifyEdit as a modal dialog
 * and reload the grid only when it returns OK, while delete calls NotifyDAO once per selected row.
 */
using System;
using System.Windows.Forms;

using magazyn.Forms.Base;
using magazyn.Logika.DAO;
using magazyn.DynamicGrid.UI.Controls;
using System.Data.SqlClient;

namespace magazyn.Forms.Notifications
{
    public partial class frmNotifications : SelvaRioForm
    {
        public frmNotifications()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void frmNotifications_Load(object sender, EventArgs e)
        {
            dgElements.BindFromFile("Notifications.Select.sql", "IDNotification", 
                new SqlParameter("@Lang", T.Language));
        }

        private void gridToolbarCtrl1_BtnAddRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Built with -1, where the edit handler passes the selected row ID instead.
            frmNotifyEdit form = new frmNotifyEdit(-1);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // Reloads the current page and clears the selection, whereas a successful edit
                // keeps it.
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        private void gridToolbarCtrl1_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            var ids = dgElements.GetSelectedRowsIDsInt();
            DialogResult result = MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?");
            if (result != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // The catch sits outside the loop, so the first failing delete stops the remaining
                // ones; rows already deleted stay deleted and the grid reloads either way.
                foreach (var ID in ids)
                {
                    NotifyDAO.Instance.Delete(ID);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }

            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void gridToolbarCtrl1_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            int ID = dgElements.GetSelectedRowID();
            // -1 is treated as no selected row, so no dialog opens.
            if (ID == -1) { return; }

            frmNotifyEdit form = new frmNotifyEdit(ID);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
    }
}
