/*
 * Lists discounts in a paged grid filtered by the account and item picked in two lookup boxes, and
 * lets the user add, edit, delete or import them from Excel. Load binds both lookups, applies any
 * preset ArticleID and AccountID, then builds the grid through BindDiscounts, which runs again
 * whenever either lookup changes. A form built with selectMode true works as a picker instead: the
 * editing and import buttons are hidden, and Wybierz or a double-click stores the row ID in
 * SelectedDiscountID and closes with OK.
 */
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar.UI;
using magazyn.HintTextBoxNS;
using magazyn.Logika;
using magazyn.Logika.DAO;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Forms.Discounts
{
    public partial class frmDiscounts : magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// Set only by the constructor and read in Load, BindDiscounts and the double-click
        /// handler; true shows pnlTop and pnlBottom and hides the editing buttons.
        /// </summary>
        private bool m_selectMode;
        DiscountDAO m_dao = DiscountDAO.Instance;
        /// <summary>
        /// Stays -1 until btnSelect_Click stores the grid's selected row ID.
        /// </summary>
        private int m_selectedDiscountID = -1;
        /// <summary>
        /// -1 means no preset; these are read only in Load, so callers must set ArticleID and
        /// AccountID before the form is shown.
        /// </summary>
        private int m_articleID = -1;
        private int m_accountID = -1;

        #region Properties

        public int SelectedDiscountID { get { return m_selectedDiscountID; } set { m_selectedDiscountID = value; } }
        public int ArticleID { get { return m_articleID; } set { m_articleID = value; } }
        public int AccountID { get { return m_accountID; } set { m_accountID = value; } }

        /// <summary>
        /// True jeżeli mają być widoczne kontrolki do wyboru towaru (kontrolka lormenexItem + label lblItem).
        /// </summary>
        public bool AllowSelectArticle { get { return lormenexItem.Visible; } set { lormenexItem.Visible = lblItem.Visible = value; } }

        /// <summary>
        /// lblInfo sits in pnlTop, which Load hides unless the form is in select mode.
        /// </summary>
        public string Info { get { return lblInfo.Text; } set { lblInfo.Text = value; } }

        #endregion Properties

        #region Constructors

        public frmDiscounts()
        {
            InitializeComponent();

            T.Translate(this);
        }

        public frmDiscounts(bool selectMode)
        {
            m_selectMode = selectMode;

            InitializeComponent();

            T.Translate(this);
        }

        #endregion Constructors

        #region Control events

        private void frmDiscounts_Load(object sender, EventArgs e)
        {
            pnlTop.Visible = pnlBottom.Visible = m_selectMode;

            // The item list is scoped to the current warehouse through @IDMagazynu.
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            if (m_articleID != -1)
            {
                lormenexItem.SelectedID = m_articleID;
            }

            if (m_accountID != -1)
            {
                lormenexAccount.SelectedID = m_accountID;
            }

            BindDiscounts();

            WidocznoscKontrolek.UstawDlaObiektu(this);

            // Runs after WidocznoscKontrolek.UstawDlaObiektu, so in select mode this hiding is the
            // last visibility setting Load applies.
            if (m_selectMode)
            {
                gridToolbar.ShowBtnEditRow = gridToolbar.ShowBtnAddRow = gridToolbar.ShowBtnDeleteRow = btnImport.Visible= false;
            }
        }

        private void BindDiscounts()
        {
            object artID = DBNull.Value;

            if (lormenexItem.SelectedID != int.MinValue)
            {
                artID = lormenexItem.SelectedID;
            }

            object accID = DBNull.Value;

            if (lormenexAccount.SelectedID != int.MinValue)
            {
                accID = lormenexAccount.SelectedID;
            }

            if (m_selectMode)
            {
                // Called again on every rebind while in select mode.
                gridToolbar.ShowHintTextBox("Nazwa rabatu", 150);
            }            

            dgDiscounts.BindFromFile("Discounts.Select.sql", "IDDiscount",
                new SqlParameter("@IDItem", artID),
                new SqlParameter("@IDAccount", accID)); 
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // An empty lookup is passed to frmDiscountEdit as -1; the leading -1 argument asks for
            // a new discount.
            int artID = lormenexItem.SelectedID;

            if (artID == int.MinValue)
            {
                artID = -1;
            }

            int accID = lormenexAccount.SelectedID;

            if(accID == int.MinValue)
            {
                accID = -1;
            }

            frmDiscountEdit frm = new frmDiscountEdit(-1, artID, accID);

            // On OK the grid moves to the new discount; otherwise it reloads and keeps the current
            // page and selection.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dgDiscounts.SelectRowWithID(frm.DiscountID);
            }
            else
            {
                dgDiscounts.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // With no rows selected, or when the user does not answer Yes, nothing is deleted and
            // the grid is not reloaded.
            if (e.SelectedRowsIDs.Count == 0 || MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
            {
                return;
            }

            // The try wraps the whole loop, so the first failing delete skips the remaining IDs
            // while earlier ones stay deleted; the grid reloads either way.
            try
            {
                foreach (int discountID in e.SelectedRowsIDs)
                {
                    m_dao.DeleteDiscount(discountID);                    
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć rabatu: @1", ex.Message);
            }

            dgDiscounts.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            int discountID = e.SelectedRowID;

            // int.MinValue means no row is selected; the grid reloads whatever the edit dialog
            // returns.
            if (discountID != int.MinValue)
            {
                new frmDiscountEdit(discountID, -1, -1).ShowDialog();
            }

            dgDiscounts.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void frmDiscounts_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                gridToolbar.Dispose();
            }
        }

        private void frmDiscounts_ResizeEnd(object sender, EventArgs e)
        {
            // Skipped until the grid has been bound.
            if (dgDiscounts.IsBinded)
            {
                dgDiscounts.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e)
        {
            BindDiscounts();
        }

        private void lormenexItem_SelectedItemChanged(object sender, EventArgs e)
        {
            BindDiscounts();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            frmDiscountsImport frm = new frmDiscountsImport(SzablonyImportu.Rabaty());

            frm.ShowDialog();

            dgDiscounts.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);           
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            int discountID = dgDiscounts.GetSelectedRowID();

            // GetSelectedRowID gives -1 when no row is selected.
            if(discountID == -1)
            {
                MsgBox.ShowWarning("Proszę wybrać rabat.");
                return;
            }

            m_selectedDiscountID = discountID;

            // OK tells the caller that SelectedDiscountID now holds the chosen discount.
            DialogResult = DialogResult.OK;

            Close();
        }

        private void dgDiscounts_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if(dgDiscounts.GetSelectedRowID() == -1)
            {
                return;
            }

            // In select mode a double-click acts as Wybierz; otherwise it follows the toolbar's
            // edit path.
            if(m_selectMode)
            {
                btnSelect.PerformClick();
                return;
            }

            gridToolbar.PerformEditClick();
        }

#endregion Control events
    }
}
