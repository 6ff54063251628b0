/*
 * Lists order statuses in a paged grid and lets the user add, edit and delete them from the
 * toolbar. Add and edit open frmOrderStatusEdit as a modal dialog, and the grid reloads only when
 * that dialog returns OK. Deletes go through OrderDAO one id at a time after the user confirms.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Forms.Documents.Orders;


namespace magazyn.Forms.Documents
{
    public partial class frmOrderStatus : SelvaRioForm
    {
        public int RecentlyAddedItemID { get; set; } = -1;
        private OrderDAO m_dao;

        public frmOrderStatus()
        {
            m_dao = new OrderDAO(); 
            InitializeComponent();
            T.Translate(this);
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // An id of 0 is passed for a status that does not exist yet.
            var frm = new frmOrderStatusEdit(0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ReloadElements();
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (e.SelectedRowsIDs == null || e.SelectedRowsIDs.Count == 0) return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes) return;

            try
            {
                // Ids are deleted one by one; if one throws, the loop stops there, earlier
                // deletions stay done, and the grid still reloads to show what is left.
                foreach (int id in e.SelectedRowsIDs)
                {
                    this.m_dao.DeleteStatus(id);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć statusów ze względu na zależności w bazie danych: @1", ex.Message);
            }
            ReloadElements();
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Ids of zero or below are treated as no selection, so no dialog opens.
            if (e.SelectedRowID <= 0) return;
            var frm = new frmOrderStatusEdit(e.SelectedRowID);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ReloadElements();
            }
        }

        private void frmOrderStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                gridToolbar.Dispose();
            }
        }

        private void frmOrderStatus_Load(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void ReloadElements()
        {
            // The statuses are read by a named SQL script with the current translation language as
            // @Lang, and IDOrderStatus is used as the row id column.
            this.dgElements.BindFromFile("Orders.SelectStatuses.sql", "IDOrderStatus", new SqlParameter("@Lang", T.Language));
        }
    }
}
