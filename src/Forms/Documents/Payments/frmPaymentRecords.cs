/*
 * Runs a three-pane payment ledger: contractors on top, the selected contractor's unsettled
 * invoices bottom-left and its payment documents bottom-right. Selecting an account rebinds the
 * invoice grid through ReloadInvoices. Each invoice load or selection change then calls
 * ReloadPayments with the account and the selected invoice IDs, which shows payments for the whole
 * account or for just those invoices. The mutually exclusive sales/purchase toggles feed
 * @SellRecord, pick the invoice-type list and enable collection actions. The combos and warehouse
 * toggles are read again on every rebind. Toolbar actions settle invoices, add, import, link or
 * delete payment documents, and build collection printouts from the invoice grid's current rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.Invoices;
using magazyn.Forms.Mails;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Properties;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.UI.Forms;
using DataTable = System.Data.DataTable;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Documents.Payments
{
    public partial class frmPaymentRecords : SelvaRioForm
    {
        /// <summary>
        /// Payment document DAO, used to look up a document's type and number, and to load, delete
        /// and link documents.
        /// </summary>
        private CashDocDAO m_cshDao = new CashDocDAO();
        /// <summary>
        /// Shared invoice DAO for document, number, currency, warehouse and payment-realization
        /// lookups.
        /// </summary>
        private InvoiceDAO m_invDao = new InvoiceDAO();
        /// <summary>
        /// Invoice manager from the factory, used only to print invoices to PDF for collection
        /// e-mails.
        /// </summary>
        private InvoiceManager m_invManager = (InvoiceManager)DocumentManagerFactory.CreateManager(RRM.Faktura);
        /// <summary>
        /// Created for the cash-receipt type but used for both cash and bank settlement, because
        /// the payment kind is passed to PayForInvoices separately.
        /// </summary>
        private PaymentDocumentManager m_manager = (PaymentDocumentManager)DocumentManagerFactory.CreateManager(RRM.KasaPrzyjmie);

        public frmPaymentRecords()
        {
            InitializeComponent();
            // Removing and re-inserting each item at index 0 moves it to the front of its toolbar.
            // Accounts end up as Sell, Purchase and the rest. Invoices end up as AutoPay, PayFor,
            // Vindication and the rest. btnAddPayment is attached to gtPayments only here, because
            // InitializeComponent never adds it to any toolbar.
            gtAccounts.Items.Remove(btnPurchaseRecord);
            gtAccounts.Items.Remove(btnSellRecord);
            gtAccounts.Items.Insert(0, btnPurchaseRecord);
            gtAccounts.Items.Insert(0, btnSellRecord);
            gtPayments.Items.Remove(btnAddPayment);
            gtPayments.Items.Insert(0, btnAddPayment);
            gtInvoices.Items.Remove(btnVindication);
            gtInvoices.Items.Insert(0, btnVindication);
            gtInvoices.Items.Remove(btnPayForInvoice);
            gtInvoices.Items.Insert(0, btnPayForInvoice);
            gtInvoices.Items.Remove(btnAutoPayForInvoices);
            gtInvoices.Items.Insert(0, btnAutoPayForInvoices);
            T.Translate(this);
            // Rebinds the grids whenever movement data is changed elsewhere, so payments created
            // or edited in other windows show up here.
            Magazyny.ZmodyfikowanoDaneRuchowEvent += Magazyny_ZmodyfikowanoDaneRuchowEvent;
        }

        private void frmPaymentRecords_Load(object sender, EventArgs e)
        {
            gtAccounts.ShowHintTextBox("Nazwa", 150);
            gtInvoices.ShowHintTextBox("Numer Dokumentu", 100);
            gtPayments.ShowHintTextBox("Numer Dokumentu", 100);
            // Order matters here. Accounts are bound first. Filling the invoice-type combo sets
            // SelectedIndex, which fires cmbInvoiceType_SelectedIndexChanged and rebinds invoices
            // for the current account selection, or clears the lower grids when it is -1.
            this.ReloadAccounts();
            this.ReloadInvoicesTypesCombo();
            this.ReloadVindicationButton();
            // The "all types" entry carries -1, which ReloadPayments passes through
            // SqlUtils.Nullable as @DocType. Every other entry carries the RRM value of one
            // payment kind.
            cmbPaymentType.Items.AddRange(new ComboItem[] {
                                              new ComboItem(T.R("Wszystkie typy"), -1),
                                              new ComboItem(T.R("Kasa przyjmie"), (int)RRM.KasaPrzyjmie),
                                              new ComboItem(T.R("Kasa wyda"), (int)RRM.KasaWyda),
                                              new ComboItem(T.R("Bank przyjmie"), (int)RRM.BankPrzyjmie),
                                              new ComboItem(T.R("Bank wyda"), (int)RRM.BankWyda)
                                          });
            // Selecting index 0 raises cmbPaymentType_SelectedIndexChanged, which performs the
            // first ReloadPayments.
            cmbPaymentType.SelectedIndex = 0;
        }

        /// <summary>
        /// Reacts only to invoice or payment movement kinds. With an invoice selected, it reloads
        /// just the invoice grid, and that grid's DataLoaded handler then reloads payments.
        /// Otherwise it reloads the payments grid directly.
        /// </summary>
        void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e)
        {
            if (DocHlpr.IsInvoiceType(e.RodzajRuchu) || DocHlpr.IsPaymentType(e.RodzajRuchu))
            {
                if (dgInvoices.GetSelectedRowID() != -1)
                {
                    if (dgInvoices.IsBinded)
                        dgInvoices.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                }
                else if (dgPayments.IsBinded)
                    dgPayments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        #region Konta

        /// <summary>
        /// CheckOnClick has already flipped this button before Click runs, so the other button is
        /// set to the opposite to keep exactly one checked. For example, clicking a checked Sell
        /// unchecks it and checks Purchase. Both handlers pass btnSellRecord.Checked, so the side
        /// is always read from the Sell button.
        /// </summary>
        private void btnSellRecord_Click(object sender, EventArgs e)
        {
            this.btnPurchaseRecord.Checked = !this.btnSellRecord.Checked;
            RecordChanged(this.btnSellRecord.Checked);
        }

        private void btnPurchaseRecord_Click(object sender, EventArgs e)
        {
            this.btnSellRecord.Checked = !this.btnPurchaseRecord.Checked;
            RecordChanged(this.btnSellRecord.Checked);
        }

        /// <summary>
        /// Rebinds the account list for the chosen side and rebuilds the invoice-type combo, which
        /// in turn rebinds invoices. Collection actions stay enabled only on the sales side.
        /// </summary>
        private void RecordChanged(bool sellRecord)
        {
            ReloadAccounts();
            dgAccounts.Show(null);
            ReloadInvoicesTypesCombo();
            btnVindication.Enabled = btnSellRecord.Checked;
        }

        private void ReloadAccounts()
        {
            // The key column IDKontrahenta supplies the IDs later read by GetSelectedRowID.
            // @SellRecord selects the sales or purchase side.
            dgAccounts.BindFromFile("Kontrahent.SelectForPayments.sql", "IDKontrahenta",
                new SqlParameter("@Lang", T.Language), new SqlParameter("@SellRecord", btnSellRecord.Checked),
                db.Par("@InvPrec", Ustawienia.InvoicePrecision), db.Par("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID));
        }

        private void dgAccounts_DataGridSelectionChanged(object sender, EventArgs e)
        {
            // Receives -1 when nothing is selected, and ReloadInvoices then clears both lower
            // grids.
            ReloadInvoices(dgAccounts.GetSelectedRowID());
        }

        #endregion

        #region Faktury

        private void dgInvoices_DataLoaded(object sender, EventArgs e)
        {
            // Runs after every invoice rebind. With no invoices selected the array is empty, and
            // ReloadPayments falls back to all payments of the account.
            ReloadPayments(dgAccounts.GetSelectedRowID(), dgInvoices.GetSelectedRowsIDsInt().ToArray());            
        }

        private void ReloadInvoicesTypesCombo()
        {
            // The previous index is restored by position, not by value. Index 1 on the sales list
            // ("Faktury VAT") becomes "Faktury zakupowe" after switching to purchases. The sales
            // list has six entries and the purchase list three.
            int oldSel = cmbInvoiceType.SelectedIndex;
            cmbInvoiceType.Items.Clear();
            if (btnPurchaseRecord.Checked == false)
                this.cmbInvoiceType.Items.AddRange(new ComboItem[] {
                                                                       new ComboItem(T.R("Wszystkie typy"), - 1),
                                                                       new ComboItem(T.R("Faktury VAT"), (int)RRM.Faktura),
                                                                       new ComboItem(T.R("Faktury korygujące"), (int)RRM.KorektaFaktury),
                                                                       new ComboItem(T.R("Faktury zaliczkowe"), (int)RRM.FakturaZaliczkowa),
                                                                       new ComboItem(T.R("Paragony"), (int)RRM.Paragon),
                                                                       new ComboItem(T.R("Korekty paragonów"), (int)RRM.KorektaParagonu)
                                                                   });
            else
                this.cmbInvoiceType.Items.AddRange(new ComboItem[] {
                                                                       new ComboItem(T.R("Wszystkie typy"), - 1),
                                                                       new ComboItem(T.R("Faktury zakupowe"), (int)RRM.FakturaZakupowa),
                                                                       new ComboItem(T.R("Faktury korygujące"), (int)RRM.KorektaFakturyZakupowej)
                                                                   });
            // After Clear the index is -1, so setting it always raises SelectedIndexChanged, and
            // that handler rebinds the invoice grid.
            if (oldSel >= 0)
                cmbInvoiceType.SelectedIndex = oldSel;
            else
                cmbInvoiceType.SelectedIndex = 0;
        }

        private void ReloadInvoices(int accID)
        {
            // -1 means no account is selected, so both dependent grids are emptied instead of
            // querying.
            if (accID == -1)
            {
                dgInvoices.Show(null);
                dgPayments.Show(null);
                return;
            }

            // Stays -1 ("all types") when no ComboItem is selected, and is passed through
            // SqlUtils.Nullable as @InvoiceType.
            int invType = -1;
            if (cmbInvoiceType.SelectedItem is ComboItem)
                invType = (cmbInvoiceType.SelectedItem as ComboItem).Value;

            // Account ID -2 is sent as NULL rather than as an ID. A checked all-warehouses toggle
            // sends NULL for @WarehouseID, and otherwise the current warehouse's ID is sent.
            dgInvoices.BindFromFile("Invoices.InvoicesForPayments.sql", "IDInvoice",
                new SqlParameter("@AccountID", accID == -2 ? DBNull.Value : (object)accID),
                new SqlParameter("@SellRecord", btnSellRecord.Checked),
                new SqlParameter("@Lang", T.Language),
                new SqlParameter("@WarehouseID", btnInvoicesAllWarehouses.Checked ? DBNull.Value : (object)Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID),
                new SqlParameter("@InvoiceType", SqlUtils.Nullable(invType)),
                new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly));
        }

        private void btnInvoicesAllWarehouses_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled the button, so the rebind uses the new state.
            ReloadInvoices(dgAccounts.GetSelectedRowID());
        }

        private void gtInvoices_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // The invoice DAO reports the document's concrete type, so the main form opens the
            // right editor.
            int docID = dgInvoices.GetSelectedRowID();
            if (docID != -1)
            {
                InvoiceDAO invDao = new InvoiceDAO();
                Program.g_FormaGlowna.OtworzDokument(docID, invDao.GetDocumentType(docID));
            }
        }

        #endregion

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadInvoices(dgAccounts.GetSelectedRowID());
        }

        private void dgInvoices_DataGridSelectionChanged(object sender, EventArgs e)
        {
            // Reloads payments only when a row is selected. A cleared selection leaves the
            // payments grid as it was until the next invoice load.
            if (dgInvoices.GetSelectedRowID() != -1)
            {
                ReloadPayments(dgAccounts.GetSelectedRowID(), dgInvoices.GetSelectedRowsIDsInt().ToArray());
            }
        }

        #region Płatności

        private void btnPayForInvoiceBank_Click(object sender, EventArgs e)
        {
            // Bank settlement takes every selected invoice.
            PayForInvoice(false, dgInvoices.GetSelectedRowsIDsInt());
        }

        private void btnPayForInvoiceCash_Click(object sender, EventArgs e)
        {
            // Cash settlement takes only the single current row. -1 means nothing is selected, and
            // then nothing happens.
            List<int> invoices = new List<int>();
            invoices.Add(dgInvoices.GetSelectedRowID());
            if (invoices[0] != -1)
            {
                PayForInvoice(true, invoices);
            }
        }

        /// <summary>
        /// Filters the chosen invoices and creates one payment document covering them. The currency
        /// of the first ID in the list is the reference, even if that invoice is later skipped.
        /// Example: selecting A (PLN), B (EUR) and C (PLN, fully paid) leaves only A. B is skipped
        /// for its currency and C because its remaining realization is zero.
        /// </summary>
        private void PayForInvoice(bool cash, List<int> invoices)
        {
            if (invoices.Count == 0)
                return;

            // When invoice status is not updated from payment documents, the manager is asked to
            // prompt about that setting first.
            if (!Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments)
            {
                m_manager.MonitUpdateInvoiceStatusBasedOnPaymentDocuments();
            }

            List<Invoice> validInvoices = new List<Invoice>();
            int curID = m_invDao.GetCurrencyID(invoices[0]);
            foreach (int invID in invoices)
            {
                Invoice inv = (Invoice)m_invDao.GetDocument(invID);
                // Settlement is restricted to invoices stored in the current warehouse.
                if (inv.WarehouseID != Magazyny.AktualnyMagazyn.Id)
                {
                    MsgBox.ShowWarning("Rozliczać można tylko dokumenty z bieżącego magazynu. Pomijam dokument @1", inv.Number);
                    continue;
                }
                else if (inv.CurrencyID != curID)
                {
                    MsgBox.ShowWarning("Dokument @1 posiada inną walutę. Pomijam dokument.", inv.Number);
                    continue;
                }
                // A realization of zero means nothing remains to pay on the invoice.
                if (m_invDao.GetInvoicePaymentRealization(inv.ID, inv.Type) == decimal.Zero)
                {
                    MsgBox.ShowInfo("Dokument @1 w pełni opłacony.", inv.Number);
                    continue;
                }
                validInvoices.Add(inv);
            }
            PaymentDocumentManager.PayForInvoicesTypes forType = cash ? PaymentDocumentManager.PayForInvoicesTypes.Cash : PaymentDocumentManager.PayForInvoicesTypes.Bank;
            int docID = m_manager.PayForInvoices(forType, validInvoices.ToArray());

            // DeleteIfCancel makes the opened editor remove the new payment document if the user
            // cancels it.
            if (docID != -1)
                Program.g_FormaGlowna.OtworzDokument(docID, m_cshDao.GetDocumentType(docID), frmMain.OpenDocumentFlags.DeleteIfCancel);
        }

        /// <summary>
        /// Creates a separate payment document for each selected invoice through the
        /// single-argument PayForInvoices overload. A result of -1 counts as "already settled".
        /// Afterwards both lower grids are rebound for the account alone, dropping the invoice
        /// filter. An exception stops the loop, but documents created before it remain.
        /// </summary>
        private void btnAutoPayForInvoices_Click(object sender, EventArgs e)
        {
            List<int> selectedIDs = dgInvoices.GetSelectedRowsIDsInt();
            int accID = dgAccounts.GetSelectedRowID();
            if (!Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments)
            {
                m_manager.MonitUpdateInvoiceStatusBasedOnPaymentDocuments();
            }

            try
            {
                List<string> createdDocs = new List<string>();

                if (selectedIDs.Count == 0)
                    return;
                foreach (int invID in selectedIDs)
                {
                    Invoice inv = (Invoice)m_invDao.GetDocument(invID);
                    int docID = m_manager.PayForInvoices(new Invoice[] { inv });
                    if (docID != -1)
                        createdDocs.Add(m_cshDao.GetNumber(docID));
                }
                if (createdDocs.Count == 0)
                {
                    MsgBox.ShowWarning("Nie utworzono żadnych dokumentów płatności ponieważ zaznaczone faktury zostały już rozliczone.");
                    return;
                }
                this.ReloadInvoices(accID);
                this.ReloadPayments(accID);
                MsgBox.ShowInfo("Poprawnie rozliczono zaznaczone faktury następującymi dokumentami: @1",
                    ListHelper.ToString(createdDocs));
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void ReloadPayments(int accountID, params int[] invoices)
        {
            // With no account, the payments grid is emptied and its group caption blanked.
            if (accountID == -1)
            {
                dgPayments.Show(null);
                grpPayments.Text = "";
                return;
            }
            string query;
            // With no invoice IDs, payments of the whole account are shown and the warehouse
            // toggle is usable. Account ID 0 gets the "not assigned to a contractor" caption.
            if (invoices.Length == 0)
            {
                query = db.R("CashDocuments.PaymentsForAcc.sql");
                btnPaymentsAllWarehouses.Enabled = true;
                if (accountID == 0)
                    grpPayments.Text = T.R("Płatności nieprzypisane do kontrahenta");
                else
                    grpPayments.Text = Str.FormatMessage(T.R("Płatności kontrahenta: @1"), ContractorDAO.Instance.GetContractorName(accountID));
            }
            else
            {
                InvoiceDAO invDao = new InvoiceDAO();
                // Disabling the toggle makes its CheckedChanged handler ignore changes. Its
                // Checked value is still read for @WarehouseID below.
                btnPaymentsAllWarehouses.Enabled = false;
                query = db.R("CashDocuments.PaymentsForInv.sql");
                // The invoice IDs are spliced into the query text, not bound as a parameter. For
                // invoices 12 and 15, @IDs is replaced by their list and the caption lists both
                // invoice numbers.
                query = query.Replace("@IDs", ListHelper.ToString(invoices));
                List<string> numbers = new List<string>();
                foreach (int invID in invoices)
                    numbers.Add(m_invDao.GetNumber(invID));
                grpPayments.Text = Str.FormatMessage(T.R("Płatności faktury: @1"), ListHelper.ToString(numbers));
            }

            int cashType = -1;
            if (cmbPaymentType.SelectedItem is ComboItem)
                cashType = (cmbPaymentType.SelectedItem as ComboItem).Value;

            // Binds from query text rather than a file, because the invoice variant has been
            // rewritten above.
            dgPayments.Bind(query, "IDCashDocument",
                new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly),
                new SqlParameter("@DocType", SqlUtils.Nullable(cashType)),
                new SqlParameter("@WarehouseID", btnPaymentsAllWarehouses.Checked ? DBNull.Value : (object)Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@AccountID", accountID));
        }

        private void cmbPaymentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadPayments(dgAccounts.GetSelectedRowID(), dgInvoices.GetSelectedRowsIDsInt().ToArray());
        }

        private void btnPaymentsAllWarehouses_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes while the toggle is disabled, which is the case in per-invoice mode.
            if (!btnPaymentsAllWarehouses.Enabled)
                return;
            ReloadPayments(dgAccounts.GetSelectedRowID(), dgInvoices.GetSelectedRowsIDsInt().ToArray());
        }

        private void btnAddBP_Click(object sender, EventArgs e)
        {
            AddPayment(RRM.BankPrzyjmie);
        }

        private void btnAddBW_Click(object sender, EventArgs e)
        {
            AddPayment(RRM.BankWyda);
        }

        private void btnAddKP_Click(object sender, EventArgs e)
        {
            AddPayment(RRM.KasaPrzyjmie);
        }

        private void btnAddKW_Click(object sender, EventArgs e)
        {
            AddPayment(RRM.KasaWyda);
        }

        /// <summary>
        /// Needs a selected account. A selected invoice must belong to the current warehouse. Bank
        /// forms receive all selected invoice IDs, while cash forms receive only the current row.
        /// The account is preset only when no invoice is chosen, and cancelling the editor deletes
        /// the new document.
        /// </summary>
        private void AddPayment(RRM type)
        {
            int invID = dgInvoices.GetSelectedRowID();
            int accID = dgAccounts.GetSelectedRowID();
            if (accID == -1)
                return;
            // invoice from other warehouse
            if (invID != -1 && m_invDao.GetDocumentWarehouseID(invID) != Magazyny.AktualnyMagazyn.Id)
            {
                MsgBox.ShowWarning("Dokument płatności oraz powiązana z nim faktura muszą pochodzić z tego samego magazynu.");
                return;
            }
            
            frmCashDocEdit frm = null;
            if (DocHlpr.IsBankPaymentType(type))
                frm = new frmBankDocEdit(type, dgInvoices.GetSelectedRowsIDsInt().ToArray());
            else
                frm = new frmCashDocEdit(type, invID);
            if (invID == -1)
                frm.InitialAccountID = accID;
            frm.DeleteIfCancel = true;
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }

        private void gtPayments_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Opens the selected payment document in the editor that matches its stored type.
            int docID = dgPayments.GetSelectedRowID();
            if (docID != -1)
                Program.g_FormaGlowna.OtworzDokument(docID, m_cshDao.GetDocumentType(docID));
        }

        private void gtPayments_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Returns when nothing is selected. Otherwise every selected document is deleted one
            // at a time after a single confirmation. A failed delete reports the document number
            // and db.LastError and moves on to the next.
            if (dgPayments.GetSelectedRowID() == -1)
                return;
            List<int> payments = dgPayments.GetSelectedRowsIDsInt();
            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == DialogResult.Yes)
            {
                foreach (int cashID in payments)
                    if (!m_cshDao.DeleteDocument(cashID))
                        MsgBox.ShowWarning("Nie można usunąć dokumentu @1, ze względu na zależności w bazie. Szczegóły błędu: @2",
                            m_cshDao.GetNumber(cashID), db.LastError);
            }
            // Runs even when the user answers No. With an invoice selected, only invoices are
            // reloaded, and their DataLoaded handler refreshes payments. Otherwise both grids are
            // reloaded without selection.
            if (dgInvoices.GetSelectedRowID() != -1)
                dgInvoices.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            else
            {
                dgInvoices.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
                dgPayments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        #endregion

        #region Import

        private void ImportPaymentDocument(RRM docType)
        {
            // Passes the selected account ID, which is -1 when none is selected. Only the payments
            // grid is refreshed when the import form reports completion.
            frmPaymentDocImport frm = new frmPaymentDocImport(docType, dgAccounts.GetSelectedRowID());
            frm.ImportDoneEventHandler += new EventHandler<EventArgs>(frmPaymentDocImport_ImportDoneEventHandler);
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }

        void frmPaymentDocImport_ImportDoneEventHandler(object sender, EventArgs e)
        {
            dgPayments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void btnImportBP_Click(object sender, EventArgs e)
        {
            ImportPaymentDocument(RRM.BankPrzyjmie);
        }

        private void btnImportBW_Click(object sender, EventArgs e)
        {
            ImportPaymentDocument(RRM.BankWyda);
        }

        private void btnImportKP_Click(object sender, EventArgs e)
        {
            ImportPaymentDocument(RRM.KasaPrzyjmie);
        }

        private void btnImportKW_Click(object sender, EventArgs e)
        {
            ImportPaymentDocument(RRM.KasaWyda);
        }

        #endregion

        private void btnLinkToInvoice_Click(object sender, EventArgs e)
        {
            // Links an existing payment document to one invoice. The document must be selected and
            // must not be linked to any invoice yet.
            int docID = dgPayments.GetSelectedRowID();
            if (docID == -1)
            {
                MsgBox.ShowWarning("Proszę wybrać dokument płatności.");
                return;
            }
            PaymentDocument doc = (PaymentDocument)m_cshDao.GetDocument(docID);
            if (doc.PaidInvoices.Count > 0)
            {
                MsgBox.ShowWarning("Dokument @1 już jest przypisany do faktury.", doc.Number);
                return;
            }
            int accID = dgAccounts.GetSelectedRowID();
            frmInvoices frm = new frmInvoices(RRM.Faktura, true, true);
            frm.SearchQuery = db.R("Invoices.UnpaidInvoicesForAcc.sql");
            // The picker lists unpaid invoices of the document's own contractor and currency.
            // @MagID is NULL, so invoices from every warehouse are offered.
            frm.SearchQuerySqlParams.Add(new SqlParameter("@AccountID", SqlUtils.Nullable(doc.ContractorID)));
            frm.SearchQuerySqlParams.Add(new SqlParameter("@CurrencyID", doc.CurrencyID));
            frm.SearchQuerySqlParams.Add(new SqlParameter("@MagID", DBNull.Value));
            frm.SearchQuerySqlParams.Add(new SqlParameter("@DefCurrID", Ustawienia.DefaultCurrency.ID));
            frm.Text = Str.FormatMessage(T.R("Wskaż dokument z którym chcesz powiązać dokument płatności @1"), doc.Number);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                int invID = frm.SelectedID;
                // The absolute amount is linked, so a document of -250 links 250.
                m_cshDao.LinkToInvoice(doc.ID, invID, Math.Abs(doc.Amount));
                // Raises the document-saved notification after linking, and both grids are then
                // rebound for the account.
                DocumentEventManager.Instance.DocumentSaved(doc, false);
                ReloadInvoices(accID);
                ReloadPayments(accID);
            }
        }

        #region Windykacja

        /// <summary>
        /// Rebuilds the four collection submenus from the collection-type templates, storing each
        /// template ID in the item's Tag. Clear also removes "create template", so the separator
        /// and that item are appended again at the end.
        /// </summary>
        private void ReloadVindicationButton()
        {
            mnuVindPrint.DropDownItems.Clear();
            mnuVindPDF.DropDownItems.Clear();
            mnuVindEMail.DropDownItems.Clear();
            mnuVindTemplate.DropDownItems.Clear();
            foreach (int templID in TemplatesHelper.GetTemplatesForType(TemplateType.Windykacja))
            {
                string tempName = TemplatesHelper.GetTemaplateName(templID);
                // mnuVindPDF itself is also wired to mnuVindPDF_Click, but its own Tag is not an
                // int, so clicking the parent returns early.
                mnuVindPDF.DropDownItems.Add(new ToolStripMenuItem(tempName, null, mnuVindPDF_Click) { Tag = templID });
                mnuVindPrint.DropDownItems.Add(new ToolStripMenuItem(tempName, null, VindPrint_Clicked) { Tag = templID });
                mnuVindEMail.DropDownItems.Add(new ToolStripMenuItem(tempName, null, VindEMail_Clicked) { Tag = templID });
                mnuVindTemplate.DropDownItems.Add(new ToolStripMenuItem(tempName, null, VindTemplate_Clicked) { Tag = templID });
            }
            mnuVindTemplate.DropDownItems.Add(new ToolStripSeparator());
            mnuVindTemplate.DropDownItems.Add(mnuVindCreateTemplate);
        }

        private void VindTemplate_Clicked(object sender, EventArgs e)
        {
            // Opens the template designer on an existing template, fed with the same query and
            // invoice subquery used for printing.
            if (!(sender is ToolStripMenuItem) || !((sender as ToolStripMenuItem).Tag is int))
                return;
            if (!dgInvoices.IsBinded)
                return;
            int templID = (int)(sender as ToolStripMenuItem).Tag;
            using (db.GetConnection())
            {
                Cursor = Cursors.WaitCursor;
                MIRALIOMainForm form = new MIRALIOMainForm();
                form.Initialize(TemplateType.Windykacja, db.GetConnection(), PrepareSqlQuery(templID), new SubQuery[] { PrepareSubQuery() });
                form.Open(templID);
                Cursor = Cursors.Default;
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Exports the chosen collection template for the selected account to a temporary PDF, then
        /// opens an e-mail form addressed to the contractor. It attaches the letter and a PDF of
        /// every invoice row in the grid, not just the selected rows.
        /// </summary>
        private void VindEMail_Clicked(object sender, EventArgs e)
        {
            // Check DataGrid
            if (!(sender is ToolStripMenuItem) || !((sender as ToolStripMenuItem).Tag is int))
                return;
            if (!dgInvoices.IsBinded)
                return;
            // Get ReportID
            int templID = (int)(sender as ToolStripMenuItem).Tag;
            int accID = dgAccounts.GetSelectedRowID();
            if (accID == -1) return;
            // Get EMail for Contractor
            string email = ContractorDAO.Instance.GetEMailAddress(accID);
            // Get PDF FileName
            string fileName = FileUtils.CreateTempFile(TemplatesHelper.GetTemaplateName(templID), "pdf");
            try
            {
                Cursor = Cursors.WaitCursor;
                // Export PDF File
                string err = new TemplatePrinting().ExportToPDF(templID, PrepareSqlQuery(templID), new SubQuery[] { PrepareSubQuery() }, 1, new TemplatePrinting.FileName(fileName));
                // A non-empty error string aborts before the e-mail form opens, and the finally
                // block still restores the cursor.
                if (err != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", err);
                    return;
                }
                // Temporary PDFs are added to Program.TemporaryFiles.
                Program.TemporaryFiles.Add(fileName);
                // Get Invoice list and attach PDF files
                frmSendEmail frm = new frmSendEmail(fileName, email, -1, -1)
                {
                    AccountID = accID,
                    IsVindication = true,
                    VindicationTemplateName = TemplatesHelper.GetTemaplateName(templID)
                };
                foreach (int invID in dgInvoices.FetchAllRowsIDs())
                {
                    Invoice inv = (Invoice)m_invDao.GetDocument(invID);
                    if (inv != null)
                    {
                        try
                        {
                            // Uses the invoice's own template, or the default for its type and
                            // contractor when its template ID is -1.
                            int docTemplID = inv.TemplateID != -1 ? inv.TemplateID : TemplatesHelper.GetDefaultTemplate(inv.Type, inv.ContractorID);
                            string docFileName = FileUtils.CreateTempFile(inv.Number, "pdf");
                            m_invManager.PrintToPDF(inv, docTemplID, DocumentPrintoutTypes.Original, docFileName);
                            frm.AddAttachment(docFileName);
                            Program.TemporaryFiles.Add(docFileName);
                        }
                        catch (Exception a)
                        {
                            // A failed invoice printout is reported and skipped, so the e-mail
                            // still opens with the remaining attachments.
                            MsgBox.ShowError(a, "Wystąpił błąd podczas wydruku faktury @1. Pomijam dokument. Szczegóły błędu: @2", inv.Number, a.Message);
                            continue;
                        }
                    }
                }
                Cursor = Cursors.Default;
                frm.ShowDialog(this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void VindPrint_Clicked(object sender, EventArgs e)
        {
            if (!dgInvoices.IsBinded)
                return;
            if (!(sender is ToolStripMenuItem) || !((sender as ToolStripMenuItem).Tag is int))
                return;
            int templID = (int)(sender as ToolStripMenuItem).Tag;
            try
            {
                Cursor = Cursors.WaitCursor;
                // A non-empty return string is the error text.
                string err = new TemplatePrinting().PrintTemplate(templID, PrepareSqlQuery(templID), new SubQuery[] { PrepareSubQuery() }, -1);
                if (err != "")
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", err);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void mnuVindCreateTemplate_Click(object sender, EventArgs e)
        {
            if (!dgInvoices.IsBinded)
                return;
            using (db.GetConnection())
            {
                Cursor = Cursors.WaitCursor;
                MIRALIOMainForm form = new MIRALIOMainForm();
                // Template ID -1 makes PrepareSqlQuery use the interface language. The menus are
                // rebuilt afterwards, so a newly saved template appears in them.
                form.Initialize(TemplateType.Windykacja, db.GetConnection(), PrepareSqlQuery(-1), new SubQuery[] { PrepareSubQuery() });
                Cursor = Cursors.Default;
                form.ShowDialog();
            }
            ReloadVindicationButton();
        }

        private void mnuVindShowMessages_Click(object sender, EventArgs e)
        {
            // Opens the messages form for the selected account, and does nothing without one.
            int accID = dgAccounts.GetSelectedRowID();
            if (accID == -1) return;
            frmMails frm = new frmMails(true, accID);
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }

        private void mnuVindPDF_Click(object sender, EventArgs e)
        {
            if (!dgInvoices.IsBinded)
                return;
            if (!(sender is ToolStripMenuItem) || !((sender as ToolStripMenuItem).Tag is int))
                return;
            int templID = (int)(sender as ToolStripMenuItem).Tag;
            Cursor = Cursors.WaitCursor;
            // Same export as the e-mail path but without an explicit file name.
            string err = new TemplatePrinting().ExportToPDF(templID, PrepareSqlQuery(templID), new SubQuery[] { PrepareSubQuery() });
            if (err != "")
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", err);
            Cursor = Cursors.Default;

        }

        private string PrepareSqlQuery(int templateID)
        {
            int accountID = dgAccounts.GetSelectedRowID();
            List<object> invIDs = dgInvoices.FetchAllRowsIDs();
            string lang = T.Language;
            if (templateID != -1)
                lang = TemplatesHelper.GetTemplateLanguage(templateID);
            string query = db.R("Szablony.103.Vindication.sql");
            query = query.Replace("@AccountID", accountID.ToString() ?? "");
            query = query.Replace("@TemplateLang", SqlUtils.ToSQLString(lang));
            query = query.Replace("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID.ToString() ?? "");
            query = query.Replace("@InvIds", invIDs.Count > 0 ? ListHelper.ToString(invIDs) : "0");
            return query;
        }

        /// <summary>
        /// Produces the invoice grid's own SQL and parameters as a subquery. The grid DAO's
        /// parameters come first, followed by those returned with the statement, so the printout
        /// sees the same rows as the grid.
        /// </summary>
        private SubQuery PrepareSubQuery()
        {
            // Pure query same as for datagrid
            SqlParameter[] pars;
            string pureSQL = this.dgInvoices.PreparePureSqlStatement(out pars);
            List<SqlParameter> parNew = new List<SqlParameter>();
            parNew.AddRange(this.dgInvoices.DAO.SqlParameters);
            parNew.AddRange(pars);
            // Subquery
            return new SubQuery(T.R("Nieopłacone faktury"), pureSQL, parNew.ToArray())
            {
                ReplaceSubqueryColumns = false
            };
        }
        #endregion

    }
}
