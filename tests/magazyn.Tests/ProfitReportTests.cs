using System;
using System.Reflection;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.DAO;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO.Documents;
using magazyn.Forms.Reports.Invoices;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Sales profit reports (jobs.md §12): per item, per document and per invoice, run through the
    /// forms' own refresh logic without showing them.
    /// </summary>
    [Collection("Database")]
    public class ProfitReportTests
    {
        public ProfitReportTests(DatabaseFixture database)
        {
            ReportTestData.Login();
        }

        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Sets the form's date tree, lets its events run as after Load (m_zdarzenia), calls its
        /// refresh method and returns the rows of the named grid.
        /// </summary>
        internal static DGDataTable Run(Form form, string reload, string grid, string dates = "treDaty")
        {
            object tree = form.GetType().GetField(dates, F).GetValue(form);
            tree.GetType().GetProperty("DataOd").SetValue(tree, DateTime.Today.AddDays(-1));
            tree.GetType().GetProperty("DataDo").SetValue(tree, DateTime.Today.AddDays(2));
            form.GetType().GetField("m_zdarzenia", F)?.SetValue(form, true);
            form.GetType().GetMethod(reload, F, null, Type.EmptyTypes, null).Invoke(form, null);
            return ((DynamicGridCtrl)form.GetType().GetField(grid, F).GetValue(form)).FetchAllRows();
        }

        /// <summary>10 bought at 5, 4 sold at 9 on a WZ that takes them from the delivery.</summary>
        static (int item, int wz) SaleOfFourAtNine(string prefix)
        {
            int item = WarehouseSession.NewItem(prefix);
            WarehouseSession.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            var dao = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            int wz = dao.CreateDocument(RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SaveDependiencies(wz, dao.GetDocumentDate(wz), 0, item, 4m, 9m, "", Ustawienia.IdUzytkownika, null);
            return (item, wz);
        }

        [Fact]
        public void ProfitPerItemIsSalesLessPurchaseOfTheDelivery()
        {
            var sale = SaleOfFourAtNine("ZyskT");
            using (var form = new frmZyskZeSprzedazy())
            {
                var t = Run(form, "OdswiezWyniki", "grdResults");
                var row = SalesReportTests.RowWhere(t, "IDTowaru", sale.item);
                Assert.Equal(4m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Ilość sprzedana")));
                Assert.Equal(20m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Wartość zakupu")));
                Assert.Equal(16m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Zysk ze sprzedaży")));
            }
        }

        [Fact]
        public void ProfitPerDocumentSumsItsLines()
        {
            var sale = SaleOfFourAtNine("ZyskD");
            using (var form = new frmZyskDlaDokumentow())
            {
                var t = Run(form, "OdswiezWyniki", "grdResults");
                var row = SalesReportTests.RowWhere(t, "IDRuchuMagazynowego", sale.wz);
                Assert.Equal(36m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Cena Sprzedaży")));
                Assert.Equal(16m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Zysk")));
            }
        }

        [Fact]
        public void ProfitPerInvoiceTakesTheAveragePurchasePrice()
        {
            int item = WarehouseSession.NewItem("ZyskF");
            WarehouseSession.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            int fv = ReportTestData.NewInvoice(RRM.Faktura, DateTime.Now, 1, (item, 2m, 8m));
            using (var form = new frmInvoicesSaleProfitReport())
            {
                var t = Run(form, "OdswiezWyniki", "grdResults");
                var row = SalesReportTests.RowWhere(t, "IDInvoice", fv);
                Assert.Equal(10m, Convert.ToDecimal(SalesReportTests.Cell(t, row, "Wartość zakupu")));
            }
        }
    }
}
