/*
 * Lists price lists in a grid and works in one of two modes chosen by the constructor. In normal
 * mode the toolbar adds, edits and deletes entries through frmPriceListEdit and PriceListsDAO. In
 * select mode those buttons are hidden and a bottom panel with a select button appears. The form
 * then closes with DialogResult.OK and exposes the chosen row's ID in SelectedID.
 */
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.PriceLists
{
    public partial class frmPriceLists : Base.SelvaRioForm
    {
        /// <summary>
        /// Read only in the Load handler, so it must be set before the form is shown; the
        /// parameterless constructor leaves it false.
        /// </summary>
        private bool m_selectMode;

        /// <summary>
        /// Stays -1 unless btnSelect_Click accepts a row.
        /// </summary>
        private int m_selectedID = -1;
        public int SelectedID
        {
            get
            {
                return this.m_selectedID;
            }
        }

        public frmPriceLists()
        {
            InitializeComponent();
            T.Translate(this);
        }

        public frmPriceLists(bool selectMode)
        {
            this.m_selectMode = selectMode;
            InitializeComponent();
            T.Translate(this);
        }

        private void frmPriceLists_Load(object sender, EventArgs e)
        {
            pnlBottom.Visible = m_selectMode;
            gridToolbar.ShowBtnEditRow = gridToolbar.ShowBtnDeleteRow = gridToolbar.ShowBtnAddRow = !m_selectMode;

            dgElements.BindFromFile("PriceLists.Select.sql", "IDPriceList",
                new System.Data.SqlClient.SqlParameter("@Lang", T.Language));
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            frmPriceListEdit frm = new frmPriceListEdit(-1);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // After a successful add, the new list's ID is read back from the edit form and
                // that row is selected in the grid.
                dgElements.SelectRowWithID(frm.PriceListID);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            List<int> selectedRows = dgElements.GetSelectedRowsIDsInt();
            if (selectedRows.Count == 0)
            {
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone cenniki?") == DialogResult.Yes)
            {
                // Each deletion has its own try, so a failure on one list shows a warning and the
                // loop goes on with the rest. The grid is reloaded once at the end without
                // selection, since the selected rows may no longer exist.
                foreach (int selectedRowID in selectedRows)
                {
                    try
                    {
                        PriceListsDAO.Instance.Delete(selectedRowID);
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowWarning("Nie udało się usunąć cennika: @1", ex.Message);
                    }
                }

                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            int id = dgElements.GetSelectedRowID();
            // A value of -1 from GetSelectedRowID means no row is selected.
            if (id == -1)
            {
                return;
            }

            frmPriceListEdit frm = new frmPriceListEdit(id);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            int selectedRowID = dgElements.GetSelectedRowID();
            if (selectedRowID == -1)
            {
                MsgBox.ShowWarning("Zaznacz wiersz który chcesz wybrać.");
                return;
            }

            this.m_selectedID = selectedRowID;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!m_selectMode)
            {
                return;
            }

            // A double-click reuses the select button's handler, so the same empty-selection check
            // and close sequence apply. Outside select mode this handler does nothing.
            btnSelect.PerformClick();
        }
    }
}
