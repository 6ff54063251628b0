/*
 * Drives four report forms through their own ReloadData without showing them, via Session.RunForm.
 * The returned table is searched with Session.RowWhere for the order or invoice created in the
 * test. Each form is disposed by its using block. The expected values are simple products:
 * quantity times net price, and net times the 23 % rate.
 */
using System;
using System.Linq;
using magazyn.Forms.Reports.Invoices;
using magazyn.Forms.Reports.Orders;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Reports on order and invoice lines and the sales register by VAT rate, run through
    /// the report forms' own reload without showing them.
    /// </summary>
    [Collection("Database")]
    public class OrderInvoiceReportTests
    {
        public OrderInvoiceReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void ItemsOnOrdersShowOrderedAndLeftToRealize()
        {
            // A net value of 50 for 5 units means the order line is priced at 10 a unit. Nothing
            // has been received, so all 5 are still to be realized.
            int order = Session.Order(RRM.ZamowienieDoDostawcy, Session.Item("NaZam"), 5m);
            using (var form = new frmArticlesForOrders())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDOrder", order);
                Assert.Equal(5m, Convert.ToDecimal(Session.Cell(t, row, "Ilość")));
                Assert.Equal(5m, Convert.ToDecimal(Session.Cell(t, row, "Do zrealizowania")));
                Assert.Equal(50m, Convert.ToDecimal(Session.Cell(t, row, "Wartość Netto")));
            }
        }

        [Fact]
        public void UnfulfilledOrderLinesShowWhatIsLeft()
        {
            int order = Session.Order(RRM.ZamowienieDoDostawcy, Session.Item("Niezreal"), 4m);
            using (var form = new frmNotRealizedItemsOnOrders())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDOrder", order);
                Assert.Equal(4m, Convert.ToDecimal(Session.Cell(t, row, "Do realizacji")));
                // The 4 units open at 10 a unit give the 40 net.
                Assert.Equal(40m, Convert.ToDecimal(Session.Cell(t, row, "Wartość netto")));
            }
        }

        [Fact]
        public void ItemsOnInvoicesShowTheLineValues()
        {
            int item = Session.Item("NaFV");
            int fv = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (item, 2m, 10m));
            using (var form = new frmArticlesOnInvoices())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDInvoice", fv);
                Assert.Equal(2m, Convert.ToDecimal(Session.Cell(t, row, "Ilość")));
                // 2 units at 10 give a net line value of 20.
                Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość Netto")));
            }
        }

        [Fact]
        public void SalesRegisterSplitsInvoiceByVatRate()
        {
            int item = Session.Item("RejVat");
            int fv = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (item, 1m, 100m));
            using (var form = new frmInvoiceSellReport())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDInvoice", fv);
                Assert.Equal(100m, Convert.ToDecimal(Session.Cell(t, row, "Wartość Netto")));
                // One unit at 100 net with Session.Vat23 gives 23 of tax.
                Assert.Equal(23m, Convert.ToDecimal(Session.Cell(t, row, "Łączna kwota podatku")));
                // The register has a column per VAT rate, so the column is found by its heading
                // rather than a fixed name. First throws if no heading mentions 23.
                string rate = t.ColumnsNames.First(c => c.StartsWith("Sprzedaż w stawce") && c.Contains("23"));
                Assert.Equal(100m, Convert.ToDecimal(Session.Cell(t, row, rate)));
            }
        }
    }
}
