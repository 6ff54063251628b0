/*
 * Runs two currency jobs through their windows against a local stub of the NBP rate service. The
 * first switches a EUR sales invoice to the previous day's rate; the second saves a EUR delivery.
 * The currency switches in Ustawienia are global, so each test keeps the old value and restores it
 * in finally. Results are read back from the database and compared with prices worked out by hand.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Documents.Invoices;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>A sales invoice in EUR takes NBP's rate of the day before (stubs/GusNbp, MAGAZYN_GUSNBP_PORT) and its PLN prices.</summary>
    [Collection("Database")]
    public class CurrencyInvoiceJobTests
    {
        public CurrencyInvoiceJobTests(DatabaseFixture database)
        {
            Session.Open();
            // The NBP address in the shared settings points at the stub, on the port from
            // MAGAZYN_GUSNBP_PORT, or on a fixed default when that variable is unset.
            Properties.Settings.Default["NbpUrl"] = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("MAGAZYN_GUSNBP_PORT") ?? "14380") + "/kursy/xml/";
        }

        // Faktury › Zmiana › Kurs › Kurs z dnia poprzedzającego dokument: a EUR invoice of 8.12.2026 takes the rate of 7.12 (4.2378) and its PLN prices
        [Fact]
        public void EuroInvoiceTakesTheRateOfTheDayBeforeAndItsPlnPrices()
        {
            bool use = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
            Ustawienia.UseCurrenciesOnInvoicesAndOrders = true;
            try
            {
                var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
                // The invoice has two units at 10.00, and its date is set so that the day before
                // is the date for which the stub answers 4.2378.
                int id = Invoice(RRM.Faktura, new DateTime(2026, 12, 8), Vat23, (Item("EUR"), 2m, 10m));
                dao.SetCurrencyID(id, CurrencyDAO.Instance.FindCurrency("EUR"));
                // The lines get EUR prices too: 10 net and 12.30 gross, which is 10 × 1.23.
                db.SqlNonQueryQ("UPDATE InvoiceLines SET ForeignCurrencyPriceNet = 10, ForeignCurrencyPriceGross = 12.30 WHERE IDInvoice = @ID", new SqlParameter("@ID", id));
                using (var list = new frmInvoices(RRM.Faktura))
                {
                    list.Show();
                    Call(list, "frmDocuments_Load", list, EventArgs.Empty);
                    Rows(list, "dgDocuments");
                    var grid = Field<DynamicGridCtrl>(list, "dgDocuments");
                    grid.SelectRowWithID(id);
                    // the grid fetches the invoice's page on its own thread
                    for (int i = 0; i < 200 && !grid.GetSelectedRowsIDsInt().Contains(id); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    // only the question whether to go on, no error
                    Assert.Single(SettingsAndServiceJobTests.Answering(() => Call(list, "mnuChangeRatePrevDay_Click", list, EventArgs.Empty)));
                }
                var invoice = (Invoice)dao.GetDocument(id);
                // The rate has to be the stub's. The net in document currency is 2 × 10.00 =
                // 20.00, and the PLN net is 20.00 × 4.2378 = 84.756, rounded to 84.76.
                Assert.Equal(4.2378m, CurrencyDAO.Instance.GetRateDetailed(invoice.CurrencyRateID).Rate);
                Assert.Equal(20.00m, invoice.NetValueDC);
                Assert.Equal(84.76m, dao.GetNetValue(id, true, true));
            }
            finally
            {
                Ustawienia.UseCurrenciesOnInvoicesAndOrders = use;
            }
        }

        // Przyjęcia › Dodaj in EUR at NBP's rate as its download stores it (1 EUR = 4.2291 PLN): an item bought at 1.50 zł
        // is 0.35 € on the line, and stays 1.50 zł
        [Fact]
        public void EuroDeliveryLineKeepsThePlnPriceAndTakesItsEuroPrice()
        {
            bool use = Ustawienia.UseCurrenciesOnWT;
            Ustawienia.UseCurrenciesOnWT = true;
            try
            {
                int item = Item("PZ EUR");
                // The purchase price of 1.50 is the PLN price that the delivery line has to keep.
                db.SqlNonQueryQ("UPDATE dbo.Towar SET CenaZakupu = 1.50 WHERE IDTowaru = @ID", new SqlParameter("@ID", item));
                int eur = CurrencyDAO.Instance.FindCurrency("EUR");
                var rate = new Logika.Model.Currencies.CurrencyRate { Date = new DateTime(2026, 12, 1), Rate = 4.2291m, SrcCurrencyID = eur, DstCurrencyID = Ustawienia.DefaultCurrency.ID };
                // The rate is passed by ref and saved only when it is not found, so repeated runs
                // reuse one row; rate.ID is read afterwards to pick that rate in the editor.
                if (!CurrencyDAO.Instance.ExistsCurrencyRate(ref rate))
                    CurrencyDAO.Instance.SaveCurrencyRate(rate);
                int pz;
                using (var editor = new magazyn.Forms.Documents.WarehouseTransfer.frmDocumentEdit(RRM.Dostawa))
                {
                    editor.Show();
                    int supplier = Contractor("Dostawca EUR");
                    WarehouseDocumentEditorJobTests.Answering(() => Field<magazyn.HintTextBoxNS.HintTextBox>(editor, "cmbContractor").SelectedID = supplier);
                    Field<ComboBox>(editor, "cmbCurrencies").SelectedValue = eur;
                    var rates = Field<ComboBox>(editor, "cmbCurrencyRates");
                    rates.SelectedValue = rate.ID;
                    // The combo's text has to show the chosen rate, beginning with 1 EUR = 4.
                    Assert.Contains("1 EUR = 4", rates.Text);
                    WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(editor, "gridToolbar_BtnAddRowClicked", editor, null), WarehouseDocumentEditorJobTests.Line(item, 2m));
                    // DocID is read by reflection from the SelvaRioDocForm base before saving,
                    // because the query below needs the document's ID to find its line.
                    pz = (int)typeof(magazyn.Forms.Base.SelvaRioDocForm).GetProperty("DocID", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(editor);
                    WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(editor, "btnSave_Click", editor, EventArgs.Empty));
                }
                var line = Query("SELECT CenaJednostkowa, CurrencyPrice FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", pz)).Rows[0];
                // The PLN price stays 1.50, and the EUR price is 1.50 / 4.2291 = 0.3547, rounded
                // to 0.35.
                Assert.Equal(1.50m, Math.Round(Convert.ToDecimal(line[0]), 2));
                Assert.Equal(0.35m, Math.Round(Convert.ToDecimal(line[1]), 2));
            }
            finally
            {
                Ustawienia.UseCurrenciesOnWT = use;
            }
        }
    }
}
