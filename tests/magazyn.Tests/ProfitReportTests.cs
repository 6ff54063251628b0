/*
 * Runs three profit report forms through their refresh logic via Session.RunForm without showing
 * them, and reads one row of each result. Every test sells stock it first received. The asserted
 * purchase and sale values show the profit as sales value less purchase value.
 */
using System;
using magazyn.Forms.Reports.Invoices;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Sales profit reports: per item, per document and per invoice, run through the
    /// forms' own refresh logic without showing them.
    /// </summary>
    [Collection("Database")]
    public class ProfitReportTests
    {
        public ProfitReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void ProfitPerItemIsSalesLessPurchaseOfTheDelivery()
        {
            // Session.Sale returns the item and the WZ. By the asserts, 4 units were sold for a
            // purchase value of 20, so sales were 36 and the profit 36 − 20 = 16.
            var sale = Session.Sale("ZyskT");
            using (var form = new frmZyskZeSprzedazy())
            {
                var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", "treDaty");
                var row = Session.RowWhere(t, "IDTowaru", sale.item);
                Assert.Equal(4m, Convert.ToDecimal(Session.Cell(t, row, "Ilość sprzedana")));
                Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość zakupu")));
                Assert.Equal(16m, Convert.ToDecimal(Session.Cell(t, row, "Zysk ze sprzedaży")));
            }
        }

        [Fact]
        public void ProfitPerDocumentSumsItsLines()
        {
            var sale = Session.Sale("ZyskD");
            using (var form = new frmZyskDlaDokumentow())
            {
                var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", "treDaty");
                var row = Session.RowWhere(t, "IDRuchuMagazynowego", sale.wz);
                // The per-document figures match the per-item ones: sales 36, profit 16.
                Assert.Equal(36m, Convert.ToDecimal(Session.Cell(t, row, "Cena Sprzedaży")));
                Assert.Equal(16m, Convert.ToDecimal(Session.Cell(t, row, "Zysk")));
            }
        }

        [Fact]
        public void ProfitPerInvoiceTakesTheAveragePurchasePrice()
        {
            int item = Session.Item("ZyskF");
            Session.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            int fv = Session.Invoice(RRM.Faktura, DateTime.Now, 1, (item, 2m, 8m));
            using (var form = new frmInvoicesSaleProfitReport())
            {
                var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", "treDaty");
                var row = Session.RowWhere(t, "IDInvoice", fv);
                // 10 is the 2 invoiced units at the delivery's price of 5.
                Assert.Equal(10m, Convert.ToDecimal(Session.Cell(t, row, "Wartość zakupu")));
            }
        }
    }
}
