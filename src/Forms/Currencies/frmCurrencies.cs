/*
 * Lists currencies in a grid loaded from an SQL file and lets the user add, edit and delete them
 * from the grid toolbar. Add and edit open frmCurrencyEdit modally. When it returns OK, they store
 * its CurrencyID in SelectedCurrencyID and reload the grid on the current page without a
 * selection. Deletion asks for confirmation, skips the program's default currency and stops at the
 * first failure. Finishing a resize reloads the bound grid and keeps the selection.
 */
using magazyn.DynamicGrid.UI.Controls;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.DAO;
using System;
using System.Windows.Forms;

namespace magazyn.Forms.Currencies
{
    public partial class frmCurrencies : magazyn.Forms.Base.SelvaRioForm
    {
        CurrencyDAO m_dao = CurrencyDAO.Instance;

        bool m_selectMode;
        public bool SelectMode
        {
            get
            {
                return m_selectMode;
            }
            set
            {
                m_selectMode = value;
            }
        }

        /// <summary>
        /// Stays -1 until an add or edit dialog closes with OK.
        /// </summary>
        int m_selectedCurrencyID = -1;
        public int SelectedCurrencyID
        {
            get
            {
                return m_selectedCurrencyID;
            }
            set
            {
                m_selectedCurrencyID = value;
            }
        }

        public frmCurrencies()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent so that the controls to translate already exist.
            T.Translate(this);

            // The designer leaves the grid's SqlQuery null, so the grid gets its query here from
            // the named SQL file.
            dgcCurrencies.BindFromFile("Currencies.SelectCurrencies.sql", "IDCurrency");
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            frmCurrencyEdit frmCurrencyEdit = new frmCurrencyEdit();

            if (frmCurrencyEdit.ShowDialog() == DialogResult.OK)
            {
                this.SelectedCurrencyID = frmCurrencyEdit.CurrencyID;
                this.dgcCurrencies.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            if (e.SelectedRowsIDs.Count == 0)
            {
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
            {
                return;
            }

            try
            {
                foreach (int id in e.SelectedRowsIDs)
                {
                    // The default currency only triggers a warning and is skipped; the remaining
                    // selected IDs are still deleted.
                    if (id == Ustawienia.DefaultCurrency.ID)
                    {
                        MsgBox.ShowWarning("Nie można usunąć domyślnej waluty programu.");
                        continue;
                    }

                    // An exception here ends the loop, so later IDs stay undeleted and the reload
                    // below is skipped.
                    this.m_dao.DeleteCurrency(id);
                }

                this.dgcCurrencies.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Usuwanie walut nie powiodło się. Nie można usuwać walut dla których istnieją kursy lub dokumenty.");
            }
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // A negative ID means no row is selected, so no dialog opens.
            if (e.SelectedRowID < 0)
            {
                return;
            }

            frmCurrencyEdit frmCurrencyEdit = new frmCurrencyEdit(e.SelectedRowID);

            if (frmCurrencyEdit.ShowDialog() == DialogResult.OK)
            {
                this.SelectedCurrencyID = frmCurrencyEdit.CurrencyID;
                this.dgcCurrencies.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        private void frmCurrencies_ResizeEnd(object sender, EventArgs e)
        {
            // Only a bound grid is reloaded, and unlike the toolbar handlers this keeps the
            // current selection.
            if (this.dgcCurrencies.IsBinded == true)
            {
                this.dgcCurrencies.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
    }
}
