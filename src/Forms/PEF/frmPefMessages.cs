/*
 * Shows messages from the electronic invoicing platform in a grid that bolds rows by the
 * "Nieprzeczytany" column, optionally limited to unread ones. Load binds the grid once and then
 * sets m_initialized, after which the show-unread toggle rebinds it through ReloadData. Each
 * selection change asks PefMessagesDAO about every selected row to enable the set-as-read and
 * download buttons, and those buttons act on the matching message types: DocumentReceived messages
 * are downloaded into a chosen warehouse, and other types are marked as consumed. Open finds the
 * local invoice by its PEF id and opens it only from the invoice's own warehouse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using magazyn.Forms.Base;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.eFaktury.PEF.DAO;
using magazyn.Logika.eFaktury.PEF.Model;
using magazyn.Commons.Utils;
using magazyn.Logika.PEF;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Forms.Warehouses;

namespace magazyn.Forms.PEF
{
    public partial class frmPefMessages : SelvaRioForm
    {
        /// <summary>
        /// Stays false until the first bind in Load, so the show-unread toggle cannot rebind the
        /// grid before that.
        /// </summary>
        private bool m_initialized = false;
        /// <summary>
        /// Maps a PEF document id to a local invoice and reads that invoice's warehouse and type.
        /// </summary>
        private Logika.DAO.Documents.InvoiceDAO m_invDAO = new Logika.DAO.Documents.InvoiceDAO();

        public frmPefMessages(bool showUnread)
        {
            InitializeComponent();
            T.Translate(this);

            btnShowUnread.Checked = showUnread;
        }

        private void frmPefMessages_Load(object sender, EventArgs e)
        {
            WidocznoscKontrolek.UstawDlaObiektu(this);

            dgElements.BoldColumn = "Nieprzeczytany";

            ReloadData();

            m_initialized = true;
        }

        private void ReloadData()
        {
            // @IsConsumed is false when only unread messages are shown and DBNull.Value otherwise;
            // the cast to object gives both branches of the conditional a common type.
            dgElements.BindFromFile(
                "PefMessages.Select.sql", 
                "ID", 
                db.Par("@IsConsumed", btnShowUnread.Checked ? (object)false : DBNull.Value)
            );
        }

        private void frmPefMessages_RefreshView(object sender, RefreshViewEventArgs e)
        {
            // Ignores refresh requests that arrive before the grid has been bound.
            if (dgElements.IsBinded)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }            
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            Dictionary<string, object> row = dgElements.GetFirstSelectedRow();
            if (row == null)
            {
                return;
            }

            // A null cell becomes an empty string, so a message without a PEF document id ends
            // here with no warning.
            string pefdocid = row["Id dokumentu w PEF"]?.ToString() ?? "";
            if (Str.IsEmpty(pefdocid))
            {
                return;
            }

            int docid = m_invDAO.GetDocWithPefID(pefdocid);
            if (docid == -1)
            {
                MsgBox.ShowWarning("Brak dokumentu o identyfikatorze PEF @1", pefdocid);
                return;
            }

            int warehouseID = m_invDAO.GetDocumentWarehouseID(docid);
            // The invoice opens only from its own warehouse; otherwise the warning names the
            // warehouse to switch to.
            if (warehouseID != Magazyny.AktualnyMagazyn.Id)
            {
                MsgBox.ShowWarning("Aby otworzyć dokument przejdź do magazynu @1", Logika.DAO.SelvaRioDAO.Instance.GetWarehouseName(warehouseID));
                return;
            }

            Program.g_FormaGlowna.OtworzDokument(docid, m_invDAO.GetDocumentType(docid));
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            var ids = dgElements.GetSelectedRowsIDsInt();
            DialogResult result = MsgBox.ShowQuestion("Wybrane komunikaty zostaną nieodwracalnie usunięte. Czy na pewno chcesz kontynuować?");
            if (result != DialogResult.Yes)
            {
                return;
            }

            try
            {                
                // All selected IDs go to the DAO in a single call, and only after the user
                // confirms.
                PefMessagesDAO.Instance.Delete(ids);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }            
        }

        private void btnShowUnread_Click(object sender, EventArgs e)
        {
            if (!m_initialized)
            {
                return;
            }

            ReloadData();
        }

        private void btnSetAsRead_Click(object sender, EventArgs e)
        {
            List<int> ids = dgElements.GetSelectedRowsIDsInt();
            foreach (int id in ids)
            {
                // DocumentReceived messages are skipped here; the download button is the one that
                // acts on that type.
                if (PefMessagesDAO.Instance.GetMessageType(id) == PefMessageTypes.DocumentReceived)
                {
                    continue;
                }
                PefMessagesDAO.Instance.SetMessageAsConsumed(id);
            }

            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private async void btnDownloadDoc_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> row = dgElements.GetFirstSelectedRow();
            if (PefMessagesDAO.Instance.GetMessageType((int)row["ID"]) != PefMessageTypes.DocumentReceived)
            {
                return;
            }

            // Any value that is not a string, including null, fails this test, so the warehouse
            // dialog never opens for such rows.
            if (!(row["Id dokumentu w PEF"] is string))
            {
                return;
            }

            frmWarehouseSelect warehouseSelectForm = new frmWarehouseSelect(false, true);
            if (warehouseSelectForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            try
            {
                // The invoice is fetched into the warehouse picked in the dialog, then opened, and
                // the grid is reloaded; any failure, including one raised by the await, is
                // reported together with the PEF id.
                Invoice document = await PefService.Instance.GetDocument((string)row["Id dokumentu w PEF"], warehouseSelectForm.DstWarehouseID);
                Program.g_FormaGlowna.OtworzDokument(document.ID, document.Type);
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się pobrać dokumentu @1: @2", row["Id dokumentu w PEF"], ex.Message);
            }
        }

        private void dgElements_DataGridSelectionChanged(object sender, EventArgs e)
        {
            List<int> ids = dgElements.GetSelectedRowsIDsInt();
            bool allowSetAsRead = false;
            bool allowDownloadDoc = false;

            foreach (int id in ids)
            {
                // Consumed messages enable nothing. For example, selecting one consumed message
                // and one unconsumed DocumentReceived message enables only the download button,
                // and an empty selection disables both.
                if (PefMessagesDAO.Instance.IsConsumed(id))
                {
                    continue;
                }

                if (PefMessagesDAO.Instance.GetMessageType(id) == PefMessageTypes.DocumentReceived)
                {
                    allowDownloadDoc = true;
                    continue;
                }

                allowSetAsRead = true;
            }

            btnDownloadDoc.Enabled = allowDownloadDoc;
            btnSetAsRead.Enabled = allowSetAsRead;
        }
    }
}
