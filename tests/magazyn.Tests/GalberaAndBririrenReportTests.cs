using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Galbera.Forms;
using magazyn.Forms.DedicatedReports;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// The Galbera reports (loadings, piece-work) and the BRIRIREN warehouse comparison, each run through
    /// its form's own refresh without showing it.
    /// </summary>
    [Collection("Database")]
    public class GalberaAndBririrenReportTests
    {
        public GalberaAndBririrenReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void GalberaLoadingsListTheCustomerOrdersLines()
        {
            int item = Session.Item("ZAL");
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, item, 3m);

            var t = Session.RunForm(new frmGalberaReportZaladunki(), "ReloadData", "dgvReport");

            var row = Session.RowWhere(t, "IDOrder", order);
            Assert.NotNull(row);
            Assert.Equal(3m, Convert.ToDecimal(Session.Cell(t, row, "Ilość")));
        }

        [Fact]
        public void GalberaPieceWorkListsTheInternalReceiptsLines()
        {
            int item = Session.Item("AKORD");
            int doc = Session.Document(RRM.PrzychodWewnetrzny, DateTime.Now, 0, (item, 6m, 2m));

            var t = Session.RunForm(new frmGalberaRaportAkordu(), "OdswiezWyniki", "grdResults", "treDaty");

            var row = Session.RowWhere(t, "IDRuchuMagazynowego", doc);
            Assert.NotNull(row);
            Assert.Equal(6m, Convert.ToDecimal(Session.Cell(t, row, "Ilość (pon. - pt.)")) + Convert.ToDecimal(Session.Cell(t, row, "Ilość (sob.)")));
        }

        [Fact]
        public void GalberaIntrastatListsInvoicesOfForeignContractors()
        {
            int contractor = Session.Contractor("ITS");
            db.SqlInt("Kraj.IfNotExists.sql", new SqlParameter("@Value", "DE")); // as the contractor import adds a country
            ContractorDAO.Instance.SetCountryID(contractor, "DE");
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item("ITS"), 2m, 10m));
            ((InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura)).SetDocumentAccount(invoice, contractor);

            var t = Session.RunForm(new frmGalberaRaportIntrastat(), "ReloadData", "dgElements", "uxDates");

            var row = Session.RowWhere(t, "IDInvoice", invoice);
            Assert.NotNull(row);
            Assert.Equal("DE", Session.Cell(t, row, "Kod kraju przeznaczenia"));
            Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość netto")));
        }

        [Fact]
        public void BririrenSetsTheStockOfOneWarehouseAgainstAnother()
        {
            int other = SelvaRioDAO.Instance.CreateWarehouse(Session.Unique("BRI"), Guid.NewGuid().ToString("N").Substring(0, 6));
            int item = Session.Item("BRI");
            Session.Delivery(item, 4m, 1m, DateTime.Now.AddHours(-1));

            var form = new frmReportBRIRIREN();
            var dest = (ComboBox)typeof(frmReportBRIRIREN).GetField("cmbDest", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
            dest.SelectedValue = other;
            var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", null);

            var row = Session.RowWhere(t, "IDTowaru", item);
            Assert.NotNull(row);
            Assert.Equal(4m, Convert.ToDecimal(Session.Cell(t, row, "Stan")));
            Assert.Equal(0m, Convert.ToDecimal(Session.Cell(t, row, "Stan w magazynie B")));
        }
    }
}
