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
            Properties.Settings.Default["NbpUrl"] = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("MAGAZYN_GUSNBP_PORT") ?? "14380") + "/kursy/xml/";
        }

        // §5 Faktury › Zmiana › Kurs › Kurs z dnia poprzedzającego dokument: a EUR invoice of 8.12.2026 takes the rate of 7.12 (4.2378) and its PLN prices
        [Fact]
        public void EuroInvoiceTakesTheRateOfTheDayBeforeAndItsPlnPrices()
        {
            bool use = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
            Ustawienia.UseCurrenciesOnInvoicesAndOrders = true;
            try
            {
                var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
                int id = Invoice(RRM.Faktura, new DateTime(2026, 12, 8), Vat23, (Item("EUR"), 2m, 10m));
                dao.SetCurrencyID(id, CurrencyDAO.Instance.FindCurrency("EUR"));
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
                Assert.Equal(4.2378m, CurrencyDAO.Instance.GetRateDetailed(invoice.CurrencyRateID).Rate);
                Assert.Equal(20.00m, invoice.NetValueDC);
                Assert.Equal(84.76m, dao.GetNetValue(id, true, true));
            }
            finally
            {
                Ustawienia.UseCurrenciesOnInvoicesAndOrders = use;
            }
        }
    }
}
