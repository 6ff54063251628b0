/*
 * Builds a report of invoice lines filtered by document type, status, item, contractor, date
 * range, warehouse and, when enabled, currency. The constructor fills the filter controls, and
 * Load prepares the printout buttons and runs the first ReloadData. After that, every filter event
 * goes through ctrl_ValueChanged, which rebinds the grid through ReloadData with all filters as
 * SQL parameters. A double click opens the invoice that owns the chosen line, and
 * GenerateFieldsMap turns the current filters into label and text pairs.
 */
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Forms.Reports.Invoices
{
    public partial class frmArticlesOnInvoices : SelvaRioReportForm
    {
        /// <summary>
        /// Setting SelectedValue here can raise ctrl_ValueChanged. The designer leaves
        /// dgElements.IsBinded false, so those events do not query the database before Load.
        /// </summary>
        public frmArticlesOnInvoices()
        {
            InitializeComponent();
            T.Translate(this);

            // The currency label and combo are shown only when currencies are on. In that case the
            // combo is bound and preset to the default currency.
            lblCurrency.Visible = cmbCurrency.Visible = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
            if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                db.BindCombo(cmbCurrency, "Currencies.SelectCurrenciesAll.sql", "IDCurrency", "ShortName");
                cmbCurrency.SelectedValue = Ustawienia.DefaultCurrency.ID;
            }

            // Of the invoice types, only the seven listed are added. Each ComboItem holds the
            // translated type name and the type's int value, which ReloadData and the double-click
            // handler read back.
            foreach (int type in DocHlpr.GetInvoiceTypes())
            {
                RRM docType = (RRM)type;
                if (DocHlpr.In(docType, RRM.Faktura, RRM.Paragon, RRM.KorektaParagonu, RRM.FakturaProforma, RRM.FakturaZaliczkowa, RRM.KorektaFaktury, RRM.FakturaZaliczkowaKoncowa))
                {
                    cmbType.Items.Add(new ComboItem(T.R(Logika.Managers.DocumentTypeManager.Instance[docType].Name), (int)docType));
                }
            }

            ComboHelper.SelectItemWithValue(cmbType, (int)RRM.Faktura);

            db.BindCombo(cmbStatus, "Invoices.ComboStatusNull.sql", "IDInvoiceStatus", "Name");

            // The item lookup is bound with the current warehouse's id at construction time. It is
            // not rebound when cmbWarehouse changes later.
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa"
                , new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            // The all-warehouses entry's text starts with a space, which GenerateFieldsMap removes
            // with Trim.
            db.BindComboAll(cmbWarehouse, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa"
                , " " + T.R("Wszystkie magazyny"), new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
            cmbWarehouse.SelectedValue = Magazyny.AktualnyMagazyn.Id;
            cmbStatus.SelectedValue = 0;

            gridToolbar.ShowHintTextBox("Nazwa towaru", 100);
        }

        private void frmArticlesOnInvoices_Load(object sender, EventArgs e)
        {
            // The printout buttons are prepared before the first load, which binds the grid and so
            // turns on the reload guard in ctrl_ValueChanged.
            PreparePrintoutButtons(gridToolbar);
            ReloadData();
        }

        private void ReloadData()
        {
            // When no type is selected, the report falls back to plain invoices.
            int type = (int)RRM.Faktura;

            if (cmbType.SelectedItem != null)
                type = ((ComboItem)cmbType.SelectedItem).Value;

            if (!Ustawienia._WidocznoscCen())  // nie mozesz
            {
                dgElements.HideColumn("Wartość Netto");
                dgElements.HideColumn("Wartość Brutto");
                dgElements.HideColumn("Stawka VAT");
            }

            if (!Ustawienia.RodzajeTransportu)
            {
                dgElements.HideColumn("Rodzaj transportu");
                dgElements.HideColumn("Numer transportu");
            }

            // Currency is sent as DBNull unless currencies are on. When they are off, the currency
            // columns are hidden instead.
            object currency = DBNull.Value;
            if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                currency = cmbCurrency.SelectedValue;
            }
            else
            {
                dgElements.HideColumns("Waluta", "Kurs waluty");
            }

            // The key mode is set back to Strong before every bind.
            dgElements.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;

            // The grid reloads on every filter change; Status passes the combo text, so an empty
            // text becomes null, and an unpicked item or contractor becomes null through
            // NullableLORMENEX. Currency stays DBNull when currencies are off.
            dgElements.BindFromFile("Raporty.ItemsForInvoices.sql", "IDInvoiceLine"
                , new SqlParameter("@Status", SqlUtils.Nullable(cmbStatus.Text))
                , new SqlParameter("@IDItem", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID))
                , new SqlParameter("@Type", type)
                , new SqlParameter("@DateFrom", treDates.DataOd)
                , new SqlParameter("@DateTo", treDates.DataDo)
                , new SqlParameter("@IDAccount", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID))
                , new SqlParameter("@CurrencyID", currency)
                , new SqlParameter("@WarehouseID", cmbWarehouse.SelectedValue));
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            if (dgElements.IsBinded)
                ReloadData();
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The handler goes on only when exactly one row is selected and its ID is an int. It
            // then looks up the owning invoice; a result of -1 means none was found, and nothing
            // is opened.
            List<object> ids = dgElements.GetSelectedRowsIDs();
            if (ids == null)
                return;

            if (ids.Count != 1 || !(ids[0] is int))
                return;

            // The document is opened with the type currently chosen in the combo, not a type read
            // from the line.
            int type = (int)RRM.Faktura;

            if (cmbType.SelectedItem != null)
                type = ((ComboItem)cmbType.SelectedItem).Value;

            int invoiceId = db.SqlIntQ("SELECT IDInvoice FROM InvoiceLines WHERE IDInvoiceLine = @IDInvoiceLine"
                , new SqlParameter("@IDInvoiceLine", ids[0]));

            if (invoiceId != -1)
                Program.g_FormaGlowna.OtworzDokument(invoiceId, (RRM)type);
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // The base handler runs first. The form then closes only when e.Serverd is true.
            OnSelvaRioException(sender, e);
            if (e.Serverd)
                Close();
        }

        private void frmArticlesOnInvoices_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // With currencies off, the printed currency is always the default currency's short
            // name. An empty contractor or item is shown as the translated all-contractors or
            // all-items text.
            string currency = Ustawienia.DefaultCurrency.ShortName;
            if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                currency = cmbCurrency.Text;
            }
            return new Dictionary<string, string>()
            {
                {T.R("Kontrahent"), String.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text},
                {T.R("Data od"), treDates.DataOd.ToShortDateString()},
                {T.R("Data do"), treDates.DataDo.ToShortDateString()},
                {T.R("Towar"), String.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text},
                {T.R("Magazyn"), cmbWarehouse.Text.Trim()},
                {T.R("Status"), cmbStatus.Text},
                {T.R("Typ dokumentu"), cmbType.Text},
                {T.R("Waluta"), currency }
            };
        }
    }
}
