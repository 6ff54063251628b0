/*
 * Shows the statuses of one document kind (orders, invoices or rental documents) in a paged grid
 * and lets the user add, edit and delete them. The constructor fixes the kind and its DAO once.
 * The toolbar handlers open the matching edit dialog or delete through that DAO. Successful edits,
 * deletions, the form's Load and the archive toggle all end in ReloadElements, which rebinds the
 * grid from a per-kind SQL file.
 */
using magazyn.GridToolbar.UI;
using System;
using System.Windows.Forms;

namespace magazyn.Forms.Documents
{
    public partial class frmComplexStatuses : magazyn.Forms.Base.SelvaRioForm
    {
        public int RecentlyAddedItemID { get { return m_recentlyAddedItemID; } set { m_recentlyAddedItemID = value; } }

        /// <summary>
        /// Stays -1 unless a caller assigns a value through RecentlyAddedItemID.
        /// </summary>
        private int m_recentlyAddedItemID = -1;
        private ComplexStatusTypes m_type;
        /// <summary>
        /// Used only for deletions; the constructor sets it to the DAO for the same kind as m_type.
        /// </summary>
        private Logika.DAO.Documents.IDocumentDAO m_dao = null;

        public frmComplexStatuses(ComplexStatusTypes statusType)
        {
            m_type = statusType;
            // The DAO is chosen before InitializeComponent, so an unsupported kind throws before
            // any controls are built.
            if (statusType == ComplexStatusTypes.Invoice)
            {
                m_dao = new Logika.DAO.Documents.InvoiceDAO();
            }
            else if (statusType == ComplexStatusTypes.Order)
            {
                m_dao = new Logika.DAO.Documents.OrderDAO();
            }
            else if (statusType == ComplexStatusTypes.RentalDocument)
            {
                m_dao = new Logika.DAO.Documents.RentalDocDAO();
            }
            else
                throw new Exception("Usupported type of status");

            InitializeComponent();
            T.Translate(this);

            if (statusType == ComplexStatusTypes.RentalDocument)
                this.Icon = Properties.Resources.StatusyWypozyczen;

            // Only the order query receives @IsArchive in ReloadElements, so for other kinds the
            // toggle would change nothing.
            if (statusType != ComplexStatusTypes.Order) //możliwość sprawdzenia w archiwum wprowadziłem na zamówieniach
                this.chkIsArchive.Visible = false;
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            Form frm;
            // The new-status dialog is given ID 0, while the edit handler passes the selected row
            // ID; the grid reloads only when the dialog returns OK.
            if (m_type == ComplexStatusTypes.Order)
                frm = new Forms.Documents.Orders.frmOrderStatusEdit(0);
            else if (m_type == ComplexStatusTypes.Invoice)
                frm = new Forms.Documents.Invoices.frmInvoiceStatusEdit(0);
            else if (m_type == ComplexStatusTypes.RentalDocument)
                frm = new Forms.Documents.frmRentalStatusEdit(0);
            else
                throw new Exception("Usupported type of status");

            if (frm.ShowDialog() == DialogResult.OK)
            {
                ReloadElements();
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // With no selection, or if the user does not answer Yes, no DAO call and no reload
            // happen.
            if (e.SelectedRowsIDs == null || e.SelectedRowsIDs.Count == 0) return;
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes) return;

            try
            {
                // The first exception ends the loop, so later IDs are skipped. The reload below
                // still runs, so the grid shows whatever was actually removed.
                foreach (int id in e.SelectedRowsIDs)
                {
                    m_dao.DeleteStatus(id);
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
            // An ID of zero or less is treated as no selected row, and no dialog opens.
            if (e.SelectedRowID <= 0) return;
            Form frm;
            if (m_type == ComplexStatusTypes.Order)
                frm = new Forms.Documents.Orders.frmOrderStatusEdit(e.SelectedRowID);
            else if (m_type == ComplexStatusTypes.Invoice)
                frm = new Forms.Documents.Invoices.frmInvoiceStatusEdit(e.SelectedRowID);
            else if (m_type == ComplexStatusTypes.RentalDocument)
                frm = new Forms.Documents.frmRentalStatusEdit(e.SelectedRowID);
            else
                throw new Exception("Usupported type of status");

            if (frm.ShowDialog() == DialogResult.OK)
            {
                ReloadElements();
            }
        }

        private void frmOrderStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar explicitly on close, skipping it if it is already disposed.
            if (gridToolbar != null && !gridToolbar.IsDisposed)
                gridToolbar.Dispose();
        }

        private void frmOrderStatus_Load(object sender, EventArgs e)
        {
            ReloadElements();
        }

        /// <summary>
        /// Each kind binds its own SQL file, key column and the current translation language.
        /// Orders also pass the archive button's checked state, so they list archived or current
        /// statuses.
        /// </summary>
        private void ReloadElements()
        {
            if (m_type == ComplexStatusTypes.Order)
                dgElements.BindFromFile("OrderStatus.SelectStatuses.sql", "IDOrderStatus", new System.Data.SqlClient.SqlParameter("@Lang", T.Language), db.Par("@IsArchive", chkIsArchive.Checked));
            else if (m_type == ComplexStatusTypes.Invoice)
                dgElements.BindFromFile("Invoices.SelectStatuses.sql", "IDInvoiceStatus", new System.Data.SqlClient.SqlParameter("@Lang", T.Language));
            else if (m_type == ComplexStatusTypes.RentalDocument)
                dgElements.BindFromFile("RentalStatus.SelectStatuses.sql", "IDRentalStatus", new System.Data.SqlClient.SqlParameter("@Lang", T.Language));
            else
                throw new Exception("Usupported type of status");
        }

        private void chkIsArchive_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the archive button re-queries the grid at once, using the new checked
            // state.
            ReloadElements();
        }
    }
}
