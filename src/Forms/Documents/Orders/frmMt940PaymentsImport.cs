/*
 * Reads an MT940 statement file chosen by the user and lists its operations with checkboxes, then
 * saves each checked one as a bank document of the current warehouse. The importer reports each
 * parsed operation and each bad row through events, which fill the transaction list and an error
 * list. The list view rows carry the transactions in Tag, so importing works from the rows, not
 * from the field. A file must be opened before importing, and each saved row is unchecked so a
 * later import click skips it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport.Payments;
using magazyn.Logika.DataImport.Payments.Model;
using magazyn.Logika.Model.Documents;

namespace magazyn.Forms.Documents.Orders
{
    /// <summary>
    /// Reads a bank statement in MT940 format and turns the checked operations into bank documents:
    /// incoming amounts as bank receipts, outgoing ones as bank payments. The contractor is found by
    /// the name given on the statement.
    /// </summary>
    public partial class frmMt940PaymentsImport : SelvaRioForm
    {
        private readonly List<BankTransaction> m_transactions = new List<BankTransaction>();

        public frmMt940PaymentsImport()
        {
            InitializeComponent();
        }

        private void frmMt940PaymentsImport_Load(object sender, EventArgs e)
        {
            T.Translate(this);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = T.R("Wyciąg MT940") + " (*.sta;*.txt;*.mt940)|*.sta;*.txt;*.mt940|" + T.R("Wszystkie pliki") + " (*.*)|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                // Old data is cleared only after a file was chosen; cancelling the dialog keeps
                // the previous list.
                m_transactions.Clear();
                lvTransactions.Items.Clear();
                List<string> errors = new List<string>();
                Mt940Importer importer = new Mt940Importer();
                // Handlers are attached before DoImport because rows arrive only through these
                // events while it runs.
                importer.BankOperationReadEvent += (s, t) => m_transactions.Add(t);
                importer.RowReadEventError += (s, err) => errors.Add(Str.FormatMessage(T.R("Wiersz @1: @2"), err.Key, err.Value.Message));
                try
                {
                    importer.DoImport(dlg.FileName);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się wczytać pliku: @1", ex.Message);
                    // Returning here leaves the list view empty even if some operations were
                    // collected before the exception, so nothing from this file can be imported.
                    return;
                }

                foreach (BankTransaction t in m_transactions)
                {
                    ListViewItem item = new ListViewItem(new string[] {
                        t.BookDate.ToShortDateString(), t.AmountWithSign.ToString("N2"), t.Currency, t.ContractorName, t.Details });
                    // All operations start checked, so Import takes every one unless the user
                    // unchecks some.
                    item.Checked = true;
                    item.Tag = t;
                    lvTransactions.Items.Add(item);
                }
                if (errors.Count > 0)
                    MsgBox.ShowWarning("Nie wczytano niektórych operacji:\r\n@1", string.Join("\r\n", errors.ToArray()));
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            int imported = 0;
            foreach (ListViewItem item in lvTransactions.CheckedItems)
            {
                BankTransaction t = (BankTransaction)item.Tag;
                // A zero or positive sign becomes a bank receipt and a negative one a bank
                // payment. The list shows AmountWithSign, but the document gets Amount, and the
                // direction is carried by the type: a transaction with Sign -1 yields a BankWyda
                // document.
                RRM docType = t.Sign >= 0 ? RRM.BankPrzyjmie : RRM.BankWyda;
                try
                {
                    CashDocDAO dao = (CashDocDAO)DocumentDAOFactory.CreateDAO(docType);
                    PaymentDocument doc = new PaymentDocument();
                    doc.WarehouseID = Magazyny.AktualnyMagazyn.Id;
                    doc.Type = docType;
                    doc.Date = t.BookDate;
                    doc.CompanyID = ContractorDAO.Instance.GetMainCompanyAccountID();
                    doc.Amount = t.Amount;
                    doc.Remarks = t.Details;
                    doc.Number = magazyn.Logika.NumberGenerators.DocumentNumeration.DocumentNumberManager.Instance.GenerateNumberMCA(docType);
                    // Currency and contractor are looked up only when the statement gives them;
                    // otherwise those fields keep the PaymentDocument defaults.
                    if (!Str.IsEmpty(t.Currency))
                        doc.CurrencyID = CurrencyDAO.Instance.FindCurrency(t.Currency);
                    if (!Str.IsEmpty(t.ContractorName))
                        doc.ContractorID = ContractorDAO.Instance.FindContractorByName(t.ContractorName);
                    dao.SaveDocument(doc);
                    item.Checked = false;
                    imported++;
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się zaimportować operacji @1: @2", t.Details, ex.Message);
                    // The first failure stops the loop. Later checked rows stay checked for
                    // another attempt, and the summary counts only the saved ones.
                    break;
                }
            }
            MsgBox.ShowInfo("Zaimportowano @1 operacji.", imported);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
