/*
 * Asks for a cut-off date and which kinds of documents to move, confirms, and then runs archiving
 * through ArchivizationManager. The archive ID that the run returns is used to fetch the counts
 * shown to the user. Any exception is reported, and the form then stays open.
 */
using System;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.Managers;

namespace magazyn.Forms.Documents.Archive
{
    /// <summary>
    /// Moves documents dated before the cut-off date to the archive tables: warehouse documents
    /// (an opening balance replaces them), orders and/or invoices, then reports how many went.
    /// </summary>
    public partial class frmArchivizeDocuments : SelvaRioForm
    {
        public frmArchivizeDocuments()
        {
            InitializeComponent();
        }

        private void frmArchivizeDocuments_Load(object sender, EventArgs e)
        {
            T.Translate(this);
            // The cut-off date defaults to January 1 of the current year.
            dtpCutOffDate.Value = new DateTime(DateTime.Today.Year, 1, 1);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // At least one kind of document must be chosen. The error is shown next to the last
            // checkbox.
            if (!chkWarehouse.Checked && !chkOrders.Checked && !chkInvoices.Checked)
            {
                errorProvider.SetError(chkInvoices, T.R("Wybierz rodzaj dokumentów"));
                return;
            }
            if (MsgBox.ShowQuestion("Dokumenty z datą wcześniejszą niż @1 zostaną przeniesione do archiwum. Czy kontynuować?", dtpCutOffDate.Value.ToShortDateString()) != DialogResult.Yes)
                return;

            Cursor = Cursors.WaitCursor;
            try
            {
                // Archive columns are ensured before the run, which then writes into them.
                ArchivizationManager.Instance.EnsureDedicatedColumnsExistInArchives();
                // .Date drops the time of day from the cut-off date.
                int archiveID = ArchivizationManager.Instance.DoArchivizeDocuments(dtpCutOffDate.Value.Date, chkWarehouse.Checked, chkOrders.Checked, chkInvoices.Checked);
                int docs, fv, ord;
                ArchivizationManager.Instance.GetArchivizedDocCnt(archiveID, out docs, out fv, out ord);
                // The cursor is reset before the message box on both the success path and the
                // error path.
                Cursor = Cursors.Default;
                MsgBox.ShowInfo("Zarchiwizowano dokumenty magazynowe: @1, faktury: @2, zamówienia: @3.", docs, fv, ord);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MsgBox.ShowError(ex, "Archiwizacja nie powiodła się: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
