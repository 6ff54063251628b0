/*
 * Checks three movement reports, run straight from their SQL files, against dated PZ and WZ
 * documents that each test posts for its own new item: the value change per document, stock ageing
 * with inactive items, and the detailed transfer list. Each report is run through Session.Report,
 * and single rows are picked out by document or item ID with Session.Row. Each result is compared
 * with amounts worked out by hand from the posted lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Logika.DAO;
using Xunit;

namespace magazyn.Tests
{
    [Collection("Database")]
    public class StockMovementReportTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Session.Open runs before every test.
        /// </summary>
        public StockMovementReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void WarehouseValueChangeShowsWhatEachDocumentAddsOrTakes()
        {
            int item = Session.Item("Wartosc");
            // The PZ brings in 4 units at 5, which adds 4 × 5 = 20 to the warehouse value.
            int pz = Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-2), 0, (item, 4, 5m));
            // The WZ sells 1 unit at 9, yet the asserted change is -5. The issue is valued at the
            // delivery price of 5, not at the sale price.
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-1), 0, (item, 1, 9m));
            // Takes the warehouse value 3 ms before the start date, the last instant SQL Server's
            // datetime can hold before it.
            decimal before = db.SqlDec("Magazyn.Value.sql", new SqlParameter("@MagID", 1), new SqlParameter("@Date", DateTime.Today.AddDays(-2).AddMilliseconds(-3)));

            DataTable rows = Session.Report("Raporty.WarehouseValueChange.sql", new SqlParameter("@WarehouseID", 1),
                new SqlParameter("@StartDate", DateTime.Today.AddDays(-2)), new SqlParameter("@EndDate", DateTime.Now),
                new SqlParameter("@precyzja", Ustawienia.MiejscaCeny));
            Assert.Equal(20m, (decimal)Session.Row(rows, "IDRuchuMagazynowego", pz)["Wartość magazynu +/-"]);
            Assert.Equal(-5m, (decimal)Session.Row(rows, "IDRuchuMagazynowego", wz)["Wartość magazynu +/-"]);
            // The value before the period plus every row's change must equal the value now. This
            // means the report lists every movement of the period, other tests' documents
            // included.
            Assert.Equal(before + rows.Rows.Cast<DataRow>().Sum(r => (decimal)r["Wartość magazynu +/-"]),
                db.SqlDec("Magazyn.Value.sql", new SqlParameter("@MagID", 1), new SqlParameter("@Date", DateTime.Now)));
        }

        [Fact]
        public void AgeingSplitsTheStockByTheAgeOfItsDeliveriesAndInactiveListsItemsNotIssued()
        {
            int item = Session.Item("Wiek");
            // The two deliveries are 45 and 10 days old: 4 units at 2 and 1 unit at 3.
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-45), 0, (item, 4, 2m));
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-10), 0, (item, 1, 3m));
            int sold = Session.Item("Aktywny");
            // This item gets the same old delivery but is sold 3 days ago, so it counts as active.
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-45), 0, (sold, 4, 2m));
            Session.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-3), 0, (sold, 1, 0));

            // The report date is the end of today, tomorrow less 3 ms, so today's movements count.
            DataRow aging = Session.Report("Raporty.ArticlesAging.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@Data", DateTime.Today.AddDays(1).AddMilliseconds(-3)), new SqlParameter("@IDGrupyTowarow", DBNull.Value),
                new SqlParameter("@IDTowaru", item)).Rows.Cast<DataRow>().Single();
            Assert.Equal(5m, (decimal)aging["Stan"]);
            Assert.Equal(1m, (decimal)aging["0-30 dni"]);
            // The 45-day delivery falls in 31-60 days, worth 4 × 2 = 8, and the 10-day one falls
            // in 0-30 days, for a stock of 5.
            Assert.Equal(4m, (decimal)aging["31-60 dni"]);
            Assert.Equal(8m, (decimal)aging["Wartość 31-60 dni"]);

            // With @DataOd 30 days back, the first item has no issue in the period and is listed
            // with its stock of 5. The sold item's WZ of 3 days ago keeps it out.
            DataTable inactive = Session.Report("Raporty.InactiveArticles.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@DataOd", DateTime.Today.AddDays(-30)), new SqlParameter("@IDGrupyTowarow", DBNull.Value),
                new SqlParameter("@TylkoNaStanie", true));
            Assert.Equal(5m, (decimal)Session.Row(inactive, "IDTowaru", item)["Stan"]);
            Assert.Null(Session.Row(inactive, "IDTowaru", sold));
        }

        [Fact]
        public void DetailedTransferReportShowsIssuesNegativeWhenAsked()
        {
            int item = Session.Item("Przesun");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-2), 0, (item, 5, 2m));
            // 3 units are sold at 4 out of the 5 delivered at 2.
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-1), 0, (item, 3, 4m));

            // The item's unique name in @Nazwa keeps other items' lines out, which is why exactly
            // 2 rows are expected: the PZ and the WZ.
            DataTable rows = Session.Report("Raporty.SzczegolowyRaportPrzesuniec.sql", new SqlParameter("@DataOd", DateTime.Today.AddDays(-3)),
                new SqlParameter("@DataDo", DateTime.Now), new SqlParameter("@IDMagazynu", 0), new SqlParameter("@IDRodzajuRuchuMagazynowego", 0),
                new SqlParameter("@IDKontrahenta", DBNull.Value), new SqlParameter("@NazwaGrupy", " " + T.R("Wszystkie grupy")),
                new SqlParameter("@Nazwa", ArticlesDAO.Instance.GetArticleName(item)), new SqlParameter("@KodKreskowy", "%%"),
                new SqlParameter("@IDGrupyKosztow", 0), new SqlParameter("@NegativeIssues", true));
            Assert.Equal(2, rows.Rows.Count);
            DataRow issue = Session.Row(rows, "IDRuchuMagazynowego", wz);
            Assert.Equal(-3m, (decimal)issue["Ilość"]);
            // With @NegativeIssues true, the issue shows -3 units and -3 × 4 = -12, valued at the
            // WZ line's price.
            Assert.Equal(-12m, (decimal)issue["Wartość"]);
        }
    }
}
