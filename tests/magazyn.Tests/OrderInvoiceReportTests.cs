using System;
using System.Linq;
using magazyn.DynamicGrid.Model.DAO;
using magazyn.Forms.Reports.Invoices;
using magazyn.Forms.Reports.Orders;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Elements;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Reports on order and invoice lines and the sales register by VAT rate (jobs.md §12), run through
    /// the report forms' own reload without showing them.
    /// </summary>
    [Collection("Database")]
    public class OrderInvoiceReportTests
    {
        public OrderInvoiceReportTests(DatabaseFixture database)
        {
            ReportTestData.Login();
        }

        /// <summary>A supplier order (the type the order reports open with) of qty x 10.00 net of a new item.</summary>
        static (int order, int item) SupplierOrder(string prefix, decimal qty)
        {
            int item = ReportTestData.NewItem(prefix);
            var dao = new OrderDAO();
            int id = dao.CreateDocument(RRM.ZamowienieDoDostawcy, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SetDocumentAccount(id, DocumentTestData.NewContractor());
            var element = (OrderElement)dao.CreateDocumentElement();
            element.DocumentID = id;
            element.ArticleID = item;
            element.Amount = qty;
            element.VatRateID = DocumentTestData.Vat23;
            element.PriceNet = 10.00m;
            element.PriceGross = 12.30m;
            element.Comment = "";
            dao.SaveElement(element);
            return (id, item);
        }

        static DGDataTable Run(System.Windows.Forms.Form form)
        {
            SalesReportTests.SetDates(form, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(2));
            return SalesReportTests.RunReport(form, "ReloadData");
        }

        [Fact]
        public void ItemsOnOrdersShowOrderedAndLeftToRealize()
        {
            var o = SupplierOrder("NaZam", 5m);
            using (var form = new frmArticlesForOrders())
            {
                var t = Run(form);
                var row = SalesReportTests.RowWhere(t, "IDOrder", o.order);
                Assert.Equal(5m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Ilość")));
                Assert.Equal(5m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Do zrealizowania")));
                Assert.Equal(50m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Wartość Netto")));
            }
        }

        [Fact]
        public void UnfulfilledOrderLinesShowWhatIsLeft()
        {
            var o = SupplierOrder("Niezreal", 4m);
            using (var form = new frmNotRealizedItemsOnOrders())
            {
                var t = Run(form);
                var row = SalesReportTests.RowWhere(t, "IDOrder", o.order);
                Assert.Equal(4m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Do realizacji")));
                Assert.Equal(40m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Wartość netto")));
            }
        }

        [Fact]
        public void ItemsOnInvoicesShowTheLineValues()
        {
            int item = ReportTestData.NewItem("NaFV");
            int fv = ReportTestData.NewInvoice(RRM.Faktura, DateTime.Now, DocumentTestData.Vat23, (item, 2m, 10m));
            using (var form = new frmArticlesOnInvoices())
            {
                var t = Run(form);
                var row = SalesReportTests.RowWhere(t, "IDInvoice", fv);
                Assert.Equal(2m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Ilość")));
                Assert.Equal(20m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Wartość Netto")));
            }
        }

        [Fact]
        public void SalesRegisterSplitsInvoiceByVatRate()
        {
            int item = ReportTestData.NewItem("RejVat");
            int fv = ReportTestData.NewInvoice(RRM.Faktura, DateTime.Now, DocumentTestData.Vat23, (item, 1m, 100m));
            using (var form = new frmInvoiceSellReport())
            {
                var t = Run(form);
                var row = SalesReportTests.RowWhere(t, "IDInvoice", fv);
                Assert.Equal(100m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Wartość Netto")));
                Assert.Equal(23m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Łączna kwota podatku")));
                string rate = t.ColumnsNames.First(c => c.StartsWith("Sprzedaż w stawce") && c.Contains("23"));
                Assert.Equal(100m, Convert.ToDecimal(SalesReportTests.Cell(t, row, rate)));
            }
        }
    }
}
