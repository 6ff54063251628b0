/*
 * Builds rentals in the shared test database and checks what RentalDocDAO derives from them: the
 * return document, the returned quantity and its price per billing unit, the rental's status, the
 * return's template type and the invoice. The Rental helper makes a rental with one line. Each
 * test first books a delivery of its item so that there is stock to rent. The "Database"
 * collection makes xUnit run these tests one at a time with the other classes in that collection,
 * and the constructor opens the session before each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.StatusManagers;
using Xunit;

namespace magazyn.Tests
{
    [Collection("Database")]
    public class RentalTests
    {
        public RentalTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>A rental (WY) of the contractor, started 47 hours ago (two started days, an hour clear of the boundary whatever minute turns), with one line billed per day.</summary>
        internal static int Rental(RentalDocDAO dao, int client, int item, decimal amount, int unit, int vat)
        {
            // The rental is created dated 47 hours back, then loaded as a RentalDocument so that
            // its contractor and period can be set before SaveDocument.
            int rental = dao.CreateDocument(RRM.Wypozyczenie, DateTime.Now.AddHours(-47), 1, 1);
            var doc = (RentalDocument)dao.GetDocument(new DocumentID(rental, RRM.Wypozyczenie));
            doc.ContractorID = client;
            doc.DateFrom = doc.IssuedDate = DateTime.Now.AddHours(-47);
            doc.DateTo = DateTime.Now.AddDays(5);
            dao.SaveDocument(doc);
            // The line's day prices are fixed at 10 net and 12.3 gross (10 plus 23 %), so tests
            // can predict the charge: 47 hours are two started days, which gives 20 net.
            dao.SaveElement(new RentalDocumentElement { ID = -1, DocumentID = rental, ArticleID = item, Amount = amount, RentUnit = unit,
                RentPriceNet = 10m, RentPriceGross = 12.3m, VatRateID = vat, Comment = "" }, null, null);
            return rental;
        }

        [Fact]
        public void ReturnGeneratedFromARentalTakesBackItsLinesAndIsChargedPerBillingUnit()
        {
            int item = Session.Item("Najem");
            int client = Session.Contractor("Najemca");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (item, 5, 4m));
            // A billing unit of 1440 minutes, that is one day, under a fresh name for each run, so
            // the return is charged by started days.
            int day = db.SqlIntQ("INSERT INTO dbo.RentalUnits (Name, Minutes, FullUnits, IsDefault) VALUES (@Name, 1440, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)",
                new SqlParameter("@Name", Session.Unique("Doba")));
            int vat = db.SqlIntQ("SELECT TOP 1 IDVatRate FROM dbo.VatRates WHERE Rate = 23");
            var dao = new RentalDocDAO();
            int rental = Rental(dao, client, item, 2, day, vat);

            // The return takes back the rental's whole quantity, so the rental counts as fully
            // returned and is listed as the return's related document.
            int ret = dao.GenerateRentalReturnDocument(rental);
            Assert.True(dao.IsFullyReturned(rental));
            Assert.Equal(rental, dao.GetRelatedRentalDocuments(ret, RRM.ZwrotWypozyczenia).Single().ID);
            int returnLine = db.SqlIntQ("SELECT IDElementuRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", ret));
            Assert.Equal(2m, dao.GetReturnedQty(db.SqlIntQ("SELECT IDElementuRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", rental))));
            // two started days at 10 net
            Assert.Equal(20m, dao.CalculateRentalReturnElementPrice(returnLine, PricesModes.Netto));

            // The relations report must give exactly one row for this item and client around
            // today, and that row names the return and its quantity of 2.
            DataRow link = Session.Report("Raporty.RentalRelations.sql", new SqlParameter("@ItemID", item),
                new SqlParameter("@DateFrom", DateTime.Today.AddDays(-1)), new SqlParameter("@DateTo", DateTime.Today.AddDays(1)),
                new SqlParameter("@AccountID", client), new SqlParameter("@WarehouseID", 1)).Rows.Cast<DataRow>().Single();
            Assert.Equal(dao.GetNumber(ret), link["Zwrot"]);
            Assert.Equal(2m, (decimal)link["Ilość zwrócona"]);

            DataRow history = Session.Report("Raporty.RentalHistoryReport.sql", new SqlParameter("@GroupID", DBNull.Value),
                new SqlParameter("@ItemID", item), new SqlParameter("@AccountID", DBNull.Value), new SqlParameter("@WarehouseID", 1),
                new SqlParameter("@StatusID", DBNull.Value), new SqlParameter("@IsPricesModeNetto", true)).Rows.Cast<DataRow>().Single();
            Assert.Equal(2m, (decimal)history["Zwrócono"]);
            Assert.Equal(10m, (decimal)history["Cena"]);

            // This report takes the warehouse list spliced into its SQL text instead of as a
            // parameter; a missing barcode or unit is passed as a database null.
            DataRow perItem = Session.Query(db.R("Raporty.ReturnedItemsReport.sql").Replace("@MagIDs", "1"),
                new SqlParameter("@DateFrom", DateTime.Today), new SqlParameter("@DateTo", DateTime.Today.AddDays(1)),
                new SqlParameter("@ItemID", item), new SqlParameter("@ItemName", ArticlesDAO.Instance.GetArticleName(item)),
                new SqlParameter("@ItemCode", SqlUtils.Nullable(ArticlesDAO.Instance.GetBarcode(item))),
                new SqlParameter("@ItemUnit", SqlUtils.Nullable(ArticlesDAO.Instance.GetArticleUnit(item))), new SqlParameter("@GroupName", DBNull.Value)).Rows.Cast<DataRow>().Single();
            Assert.Equal(2m, (decimal)perItem["Ilość zwrócona"]);
        }

        [Fact]
        public void FullyReturnedRentalGetsTheStatusSetUpForIt()
        {
            int item = Session.Item("NajemSt");
            int client = Session.Contractor("NajemcaSt");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (item, 5, 4m));
            var dao = new RentalDocDAO();
            // Reuses the status already set up for the action, or inserts one when
            // GetStatusForAction returns -1.
            Func<RentalStatusSetUpActions, int> status = action => dao.GetStatusForAction(action) != -1 ? dao.GetStatusForAction(action)
                : db.SqlIntQ("INSERT INTO dbo.RentalStatus (Name, SetUpAction) VALUES (@Name, @Action); SELECT CAST(SCOPE_IDENTITY() AS int)",
                    new SqlParameter("@Name", Session.Unique("Status")), new SqlParameter("@Action", (int)action));
            int rented = status(RentalStatusSetUpActions.FireIfRented), returned = status(RentalStatusSetUpActions.FireIfFullyReturned);
            // -1 is passed for the billing unit and the VAT rate because only the status is
            // checked here.
            int rental = Rental(dao, client, item, 1, -1, -1);
            dao.UpdateDocumentStatus(rental, rented);

            int ret = dao.GenerateRentalReturnDocument(rental);
            // The manager is notified of the return, not the rental, and must still move the
            // rental to the status for a full return.
            RentalStatusManager.Instance.RentalDocumentChanged(ret, RRM.ZwrotWypozyczenia);
            Assert.Equal(returned, dao.GetStatus(rental));
        }

        // Ustawienia › Dokumenty › Zwrot wypożyczenia › Edytor szablonów: the designer and the template list take the returns' templates
        [Fact]
        public void RentalReturnPrintoutTakesTheRentalReturnTemplates()
        {
            int ret = new RentalDocDAO().CreateDocument(RRM.ZwrotWypozyczenia, DateTime.Now, 1, 1);
            var subQueries = new List<MIRALIO.Model.DAO.SubQuery>();
            MIRALIO.Model.DAO.MIRALIOParameter parameter = null;
            var type = MIRALIO.UI.Dialogs.TemplateType.Dokumenty;
            string template = "";
            var settings = new MIRALIO.Model.TemplateSettings();
            // PrepareTemplate fills its ref arguments. The type starts as Dokumenty, so the
            // assertion shows that a rental return switches it to its own template type.
            MIRALIO.TemplatesHelper.PrepareTemplate(ret, RRM.ZwrotWypozyczenia, ref subQueries, ref parameter, ref type, ref template, ref settings);
            Assert.Equal(MIRALIO.UI.Dialogs.TemplateType.ZwrotyWypozyczen, type);
        }

        [Fact]
        public void InvoiceFromRentalsBillsTheReturnedRentalAndShowsInTheInvoicingDetails()
        {
            int item = Session.Item("NajemFV");
            int client = Session.Contractor("NajemcaFV");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (item, 5, 4m));
            int vat = db.SqlIntQ("SELECT TOP 1 IDVatRate FROM dbo.VatRates WHERE Rate = 23");
            var dao = new RentalDocDAO();
            int rental = Rental(dao, client, item, 3, -1, vat);
            dao.GenerateRentalReturnDocument(rental);

            // The window ends 3 ms before tomorrow's midnight, which is the last instant SQL
            // Server's datetime can hold for today.
            int invoice = dao.GenerateInvoiceFromRentalDocuments(RRM.Faktura, client, DateTime.Now, new List<int> { rental }, null);
            DataTable lines = Session.Report("Raporty.RentalInvoicingDetailsReport.sql", new SqlParameter("@WarehouseID", 1),
                new SqlParameter("@DateFrom", DateTime.Today), new SqlParameter("@DateTo", DateTime.Today.AddDays(1).AddMilliseconds(-3)),
                new SqlParameter("@ItemID", DBNull.Value), new SqlParameter("@AccountID", client));
            // The client may have other invoices in the window, so the row is picked by this
            // invoice's id.
            DataRow line = lines.Rows.Cast<DataRow>().First(r => (int)r["IDFaktury"] == invoice);
            Assert.Contains(dao.GetNumber(rental), (string)line["Dokumenty wypożyczeń"]);
            Assert.True((decimal)line["Wartość netto"] > 0);
        }
    }
}
