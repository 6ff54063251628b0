/*
 * Runs a five-step wizard that turns customer orders (ZO) into one or more supplier orders (ZD).
 * The steps are a date range, a contractor list, a document list, a supplier and mode choice, and
 * the quantity options. Each time the step changes, LoadPanelData fills the new panel from the
 * selections on the earlier panels. The Next button validates the current panel before moving on.
 * Finish reads every panel's state, calls OrderDAO.GenerateZDfromZO once per document to create,
 * and stores the new IDs in GeneratedDocuments for the caller to read after DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Forms.Wizard;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using Magazyny = magazyn.Magazyny;

namespace magazyn.Forms.Documents.Orders {
    public partial class frmOrderToSupplierWizard : Form {

        /// <summary>
        /// Created in the constructor and used only at Finish to generate the ZD documents.
        /// </summary>
        OrderDAO m_dao;

        /// <summary>
        /// Holds the IDs of the generated documents after Finish. The list is cleared at the start
        /// of each Finish attempt and never contains -2 once Finish succeeds.
        /// </summary>
        public List<int> GeneratedDocuments {
            get {
                return m_generatedDocuments;
            }
            set {
                m_generatedDocuments = value;
            }
        }

        private List<int> m_generatedDocuments = new List<int>();

        public frmOrderToSupplierWizard() {
            // The factory result is cast straight to OrderDAO, so the cast throws if the factory
            // returns another DAO type for this kind.
            m_dao = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.ZamowienieDoDostawcy);
            InitializeComponent();
            T.Translate(this);
        }

        private void frmOrderToSupplierWizard_Load(object sender, EventArgs e) {
            this.dtpTo.Value = DateTime.Now;
            // The default range runs from day 1 of the current month to now.
            this.dtpFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.ucWizard1.NrKroku = 1;

            // The designer title text has no step number, so each title gets its position out of
            // five here, after translation.
            lblTitle1.Text = T.R("Generowanie Zamówienia do Dostawcy - krok") + " 1/5";
            lblTitle2.Text = T.R("Generowanie Zamówienia do Dostawcy - krok") + " 2/5";
            lblTitle3.Text = T.R("Generowanie Zamówienia do Dostawcy - krok") + " 3/5";
            lblTitle4.Text = T.R("Generowanie Zamówienia do Dostawcy - krok") + " 4/5";
            lblTitle5.Text = T.R("Generowanie Zamówienia do Dostawcy - krok") + " 5/5";

            // Checking this fires rbZDmode_CheckedChanged, which disables the supplier list until
            // multi-document mode is chosen.
            rbSingleDoc.Checked = true;
            // Called directly so the rounding combo starts disabled, matching the unchecked
            // checkbox.
            chkAmountRounding_CheckedChanged(this, EventArgs.Empty);

            // Only decimal dedicated columns of the Towar table are offered as rounding targets.
            // The item text is the translated table name, a dot, and the column name.
            foreach( var c in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true)) {
                if(c.Type == "Decimal") {
                    cmbAmountRounding.Items.Add(new ComboItem<Logika.Model.DedicatedColumns.DedicatedColumn>(T.R("Towar") + "." + c.Name, c));
                }
            }
        }

        /// <summary>
        /// Runs after every step change, in both directions. Errors are logged and shown, not
        /// rethrown, so the wizard stays on the new step with a partly filled panel.
        /// </summary>
        private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e) {
            try {
                LoadPanelData();
            } catch (Exception ex) {
                Trace.TraceError("Wyjątek podczas ładowania panelu: " + ex);
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", ex.Message);
            }
        }

        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e) {
            try {
                // If validation fails, the step does not change. SavePanelData currently does
                // nothing.
                if(VerifyInputData()) {
                    SavePanelData();
                    ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
                }
            } catch(Exception ex) {
                Trace.TraceError("Wyjątek podczas zapisywania danych panelu: " + ex);
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania aplikacji: @1", ex.Message);
            }
        }

        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e) {
            // Going back skips validation.
            ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
        }

        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e) {
            // Finish acts only on the last panel, where all options have been chosen.
            if(ucWizard1.ActivePanel != pnlAmounts) {
                return;
            }
            if(!VerifyInputData()) {
                return;
            }
            try {
                // Zbierz parametry do wygenerowania dokumentu
                // Tryb generowania ilości
                int amountsMode;
                // The amounts mode is passed as an integer: 0 sums the ordered quantities, 1 takes
                // current stock into account, and 2, the remaining radio, also takes minimum stock
                // into account.
                if(rbAmountsSummed.Checked) {
                    amountsMode = 0;
                } else if(rbAmountsOnStock.Checked) {
                    amountsMode = 1;
                } else {
                    amountsMode = 2;
                }

                // Ewentualna informacja o kolumnie używanej do zaokrąglania wartości ilości
                string amountRoundingColumn = null;
                // The DAO receives the column's Column value, not its display name. If rounding is
                // unchecked, or nothing is selected, it receives null.
                if(chkAmountRounding.Checked && cmbAmountRounding.SelectedItem is ComboItem<Logika.Model.DedicatedColumns.DedicatedColumn>) {
                    var dc = ((ComboItem<Logika.Model.DedicatedColumns.DedicatedColumn>)cmbAmountRounding.SelectedItem).Value;
                    amountRoundingColumn = dc.Column;
                }

                // Zbierz zaznaczone dokumenty
                List<int> ordersIDs = new List<int>();
                // Each list view item's Tag was set to a ComboItem holding IDOrder in
                // LoadPanelData.
                foreach(ListViewItem lvi in lvDocuments.CheckedItems) {
                    ComboItem ci = (ComboItem)lvi.Tag;
                    ordersIDs.Add(ci.Value);
                }

                // Generuj dokument 1 lub wiele dokumentów ZD
                m_generatedDocuments.Clear();
                // In multi mode, one ZD is generated per checked supplier, using the same order
                // IDs and options. The supplier list can include ID -1, the row shown as no
                // supplier.
                if(rbMultipleDocs.Checked) {
                    List<int> suppliersIDs = new List<int>();
                    foreach(ComboItem ci in lbSuppliers.CheckedItems) {
                        suppliersIDs.Add(ci.Value);
                    }
                    foreach(int SupplierID in suppliersIDs) {
                        // Uwzględnienie waluty dostawcy
                        int SupplierCurrencyID = -1;
                        // Both currency values stay -1 when currencies are not used on orders.
                        int SupplierCurrencyRateFromSeller = -1;
                        if(Ustawienia.UseCurrenciesOnInvoicesAndOrders) {
                            SupplierCurrencyID = ContractorDAO.Instance.GetDefaultCurrency(SupplierID);
                            // A rate is fetched only for a known non-default currency. For
                            // example, if the supplier's currency equals the default currency, the
                            // rate stays -1.
                            if(SupplierCurrencyID != -1 && SupplierCurrencyID != Ustawienia.DefaultCurrency.ID) {
                                SupplierCurrencyRateFromSeller = Logika.Helpers.CurrencyHelper.GetTodayCurrencyRateSafe(SupplierCurrencyID);
                            }
                            // With no usable rate, whether because no currency was found, the
                            // default currency was chosen, or the lookup returned -1, the default
                            // currency ID is used with rate -1.
                            if(SupplierCurrencyRateFromSeller == -1) {
                                SupplierCurrencyID = Ustawienia.DefaultCurrency.ID;
                            }
                        }

                        m_generatedDocuments.Add(m_dao.GenerateZDfromZO(SupplierID, ordersIDs, chkGroupByRemarks.Checked, amountsMode, amountRoundingColumn, SupplierCurrencyID, SupplierCurrencyRateFromSeller));
                    }
                } else {
                    // Single mode passes supplier 0 and no currency, for one combined ZD.
                    m_generatedDocuments.Add(m_dao.GenerateZDfromZO(0, ordersIDs, chkGroupByRemarks.Checked, amountsMode, amountRoundingColumn, -1, -1));
                }
                // Results of -2 are dropped from the list. For example, results of 12, -2 and 15
                // leave 12 and 15.
                while(m_generatedDocuments.IndexOf(-2) >= 0) {
                    m_generatedDocuments.Remove(-2);
                }

                // If every result was -2, the dialog still returns OK with an empty list, and a
                // message is left in db.LastError for the caller.
                if(m_generatedDocuments.Count == 0) {
                    db.LastError = T.R("Zamówienie w pełni realizowane aktualnym stanem.");
                }

                DialogResult = DialogResult.OK;
                Close();
            } catch(Exception ex) {
                // On failure, the form stays open and DialogResult is not set.
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message);
            }
        }

        private void LoadPanelData() {
            if(ucWizard1.ActivePanel == pnlAccounts) {
                // Contractors are loaded only the first time this panel is shown, all checked, so
                // checks made by the user survive moving back and forth.
                if(lbAccounts.Items.Count == 0) {
                    using(var rdr = new dbReader("Kontrahent.Select2.sql", new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id))) {
                        while(rdr.Read()) {
                            ComboItem ci = new ComboItem(rdr.Column("Nazwa"), rdr.ColumnInt("IDKontrahenta"));
                            lbAccounts.Items.Add(ci, true);
                        }
                    }
                }
            } else if(ucWizard1.ActivePanel == pnlDocuments) {
                // Documents are reloaded on every visit, and all of them are checked again, so
                // earlier unchecks are lost.
                lvDocuments.Items.Clear();
                List<int> accounts = new List<int>();
                foreach(ComboItem ci in lbAccounts.CheckedItems) {
                    accounts.Add(ci.Value);
                }
                string accStr = ListHelper.ToString(accounts, ",");
                // If no contractor is checked, "0" replaces the placeholder so the query text is
                // never left with an empty list.
                if(string.IsNullOrEmpty(accStr)) {
                    accStr = "0";
                }
                // Dostępne źródłowe ZO
                string query = db.R("Orders.OrdersForDateAndAccount.sql");
                // Account IDs are inserted as text. The dates and warehouse are passed as SQL
                // parameters.
                query = query.Replace("@Accounts", accStr);
                // The range is widened to whole days. For example, a To value at 14:30 becomes
                // 23:59:59 the same day, so that day's orders are included.
                DateTime dateFrom = new DateTime(dtpFrom.Value.Year, dtpFrom.Value.Month, dtpFrom.Value.Day, 0, 0, 0);
                DateTime dateTo = new DateTime(dtpTo.Value.Year, dtpTo.Value.Month, dtpTo.Value.Day, 23, 59, 59);
                using(var rdr = new dbReader(dbReaderTypes.Query, query, 
                        new SqlParameter("@DateFrom", dateFrom),
                        new SqlParameter("@DateTo", dateTo),
                        new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id))) {
                    while(rdr.Read()) {
                        ComboItem ci = new ComboItem(rdr.Column("Number"), rdr.ColumnInt("IDOrder"));
                        ListViewItem lvi = lvDocuments.Items.Add(new ListViewItem(new string[] { rdr.Column("Number"), rdr.Column("Status") }));
                        lvi.Checked = true;
                        lvi.Tag = ci;
                    }
                }
            } else if(ucWizard1.ActivePanel == pnlSuppliers) {
                // Suppliers are rebuilt from the orders checked on the previous step.
                lbSuppliers.Items.Clear();
                List<int> orders = new List<int>();
                foreach(ListViewItem lvi in lvDocuments.CheckedItems) {
                    ComboItem ci = (ComboItem)lvi.Tag;
                    orders.Add(ci.Value);
                }

                // This early return leaves the list empty and skips the enabled-state update
                // below. The document step's validation normally prevents it.
                if(orders.Count == 0) {
                    return;
                }

                // Znajdź wszystkich dostawców z pozycji zaznaczonych ZO
                string ordersStr = ListHelper.ToString(orders);
                string query = db.R("Orders.DefaultSuppliersForOrders.sql").Replace("@Orders", ordersStr);
                using(var rdr = new dbReader(query)) {
                    while(rdr.Read()) {
                        ComboItem ci = new ComboItem(rdr.Column("Nazwa"), rdr.ColumnInt("IDDostawcy"));
                        // An ID of -1 marks order lines without a supplier and gets a translated
                        // placeholder name.
                        if(ci.Value == -1) {
                            ci.Text = T.R("<brak dostawcy>");
                        }
                        lbSuppliers.Items.Add(ci, true);
                    }
                }
                // With no suppliers found, only single-document mode is allowed.
                rbMultipleDocs.Enabled = (lbSuppliers.Items.Count > 0);
                if(!rbMultipleDocs.Enabled) {
                    rbSingleDoc.Checked = true;
                }
            }
        }

        private void SavePanelData() {
        }

        /// <summary>
        /// Only the rules for the current panel apply. The dates and contractors panels have no
        /// checks, so an empty contractor selection passes.
        /// </summary>
        private bool VerifyInputData() {
            if(ucWizard1.ActivePanel == pnlDocuments && lvDocuments.CheckedItems.Count == 0) {
                MsgBox.ShowWarning("Należy zaznaczyć przy najmniej jeden dokument źródłowy.");
                return false;
            }

            if(ucWizard1.ActivePanel == pnlSuppliers && rbMultipleDocs.Checked && lbSuppliers.CheckedItems.Count == 0) {
                MsgBox.ShowWarning("Proszę wybrać przynajmniej jednego dostawcę.");
                return false;
            }

            // The rounding column is required only when rounding is turned on.
            if(ucWizard1.ActivePanel == pnlAmounts && chkAmountRounding.Checked && cmbAmountRounding.SelectedItem == null) {
                MsgBox.ShowWarning("Proszę wybrać kolumnę które wskazuje na zaokrągloną ilość towaru.");
                return false;
            }

            return true;
        }

        private void btnSelectAllAccounts_Click(object sender, EventArgs e) {
            SetAllItemsChecked(lbAccounts, true);
        }

        private void btnDeselectAllAccounts_Click(object sender, EventArgs e) {
            SetAllItemsChecked(lbAccounts, false);
        }

        private void btnSelectAllDocs_Click(object sender, EventArgs e) {
            SetAllItemsChecked(lvDocuments, true);
        }

        private void btnDeselectAllDocs_Click(object sender, EventArgs e) {
            SetAllItemsChecked(lvDocuments, false);
        }

        /// <summary>
        /// The CheckedListBox overload sets each item by index through SetItemChecked.
        /// </summary>
        private void SetAllItemsChecked(CheckedListBox lb, bool chk) {
            for(int i = 0; i < lb.Items.Count; i++) {
                lb.SetItemChecked(i, chk);
            }
        }

        /// <summary>
        /// The ListView overload sets the Checked flag on each item.
        /// </summary>
        private void SetAllItemsChecked(ListView lv, bool chk) {
            for(int i = 0; i < lv.Items.Count; i++) {
                lv.Items[i].Checked = chk;
            }
        }

        /// <summary>
        /// Both mode radios share this handler, so the supplier list is enabled only in
        /// multi-document mode.
        /// </summary>
        private void rbZDmode_CheckedChanged(object sender, EventArgs e) {
            lbSuppliers.Enabled = rbMultipleDocs.Checked;
        }

        private void btnSelectAllSupp_Click(object sender, EventArgs e) {
            SetAllItemsChecked(lbSuppliers, true);
        }

        private void btnDeselectAllSupp_Click(object sender, EventArgs e) {
            SetAllItemsChecked(lbSuppliers, false);
        }

        private void chkAmountRounding_CheckedChanged(object sender, EventArgs e) {
            cmbAmountRounding.Enabled = chkAmountRounding.Checked;
        }
    }
}
