/*
 * Reads stock movements back through the report SQL scripts. Each test seeds deliveries and issues
 * with the Session helpers, sometimes writes batch and expiry columns directly, then runs a script
 * by resource name and checks rows by ID. Scripts are run with bound parameters through
 * Session.Report, or through Session.Query when a placeholder must first be replaced in the SQL
 * text. The session is opened before every test.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Jobs that read the movements back: global search, item and serial-number
    /// history, batch numbers, expiry dates, contractor history, balance and turnover.
    /// </summary>
    [Collection("Database")]
    public class SearchAndHistoryTests
    {
        public SearchAndHistoryTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>The delivery line of a document, with the batch number and expiry date the PZ editor stores.</summary>
        private static int SetBatch(int documentID, string batch, DateTime? expiry)
        {
            // Takes the document's line with the lowest ID. The deliveries in these tests have a
            // single line, so that line is the delivery line.
            int element = db.SqlIntQ("SELECT MIN([IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @ID", new SqlParameter("@ID", documentID));
            // A null expiry is sent as DBNull.Value, because a SqlParameter needs DBNull to pass
            // SQL NULL.
            db.SqlNonQueryQ("UPDATE [dbo].[ElementRuchuMagazynowego] SET [NumerSerii] = @Nr, [DataWaznosci] = @Data WHERE [IDElementuRuchuMagazynowego] = @ID",
                new SqlParameter("@Nr", batch), new SqlParameter("@Data", (object)expiry ?? DBNull.Value), new SqlParameter("@ID", element));
            return element;
        }

        [Fact]
        public void ItemHistoryListsTheItemsDocumentsWithSignedQuantities()
        {
            int item = Session.Item("Historia");
            int pz = Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-2), 0, (item, 5, 2m));
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Today, 0, (item, 3, 0));

            // @AvailableDocumentTypes is replaced in the SQL text before the query runs, rather
            // than bound as a parameter.
            string sql = db.R("Raporty.HistoriaTowaruW.sql").Replace("@AvailableDocumentTypes", DocHlpr.PrepareAvailableDocumentsParameter());
            DataTable rows = Session.Query(sql, new SqlParameter("@IDTowaru", item), new SqlParameter("@Lang", T.Language));
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal(5m, (decimal)Session.Row(rows, "ID", pz)["Ilość"]);
            // No other documents touch the new item, so there are exactly two rows: the delivery
            // shows +5 and the issue of 3 shows −3.
            Assert.Equal(-3m, (decimal)Session.Row(rows, "ID", wz)["Ilość"]);
        }

        [Fact]
        public void ContractorHistoryListsItsDocumentsWithTheirValue()
        {
            int item = Session.Item("HistKontr");
            int contractor = Session.Contractor("HistKontr");
            int pz = Session.Document(RRM.Dostawa, DateTime.Today, contractor, (item, 4, 2.5m));
            // A second delivery without the contractor must stay out of the report, and Single
            // fails if it appears.
            Session.Document(RRM.Dostawa, DateTime.Today, 0, (item, 1, 1m));

            DataTable rows = Session.Report("Raporty.HistoriaKontrahenta.sql", new SqlParameter("@IDKontrahenta", contractor),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@Lang", T.Language));
            Assert.Equal(pz, (int)rows.Rows.Cast<DataRow>().Single()["IDRuchuMagazynowego"]);
            // 4 × 2.5 = 10 is the value of the contractor's delivery.
            Assert.Equal(10m, (decimal)rows.Rows[0]["Wartość dokumentu"]);
        }

        [Fact]
        public void ContractorBalanceSetsWhatWasTakenInAgainstWhatWasIssued()
        {
            int item = Session.Item("Bilans");
            int contractor = Session.Contractor("Bilans");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-1), contractor, (item, 10, 2m));
            Session.Document(RRM.Sprzedaz, DateTime.Today, contractor, (item, 4, 3m));

            DataTable rows = Session.Report("Raporty.BilansKotrahenta.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@IDKontrahenta", contractor), new SqlParameter("@NazwaTowaru", DBNull.Value),
                new SqlParameter("@KodTowaru", DBNull.Value), new SqlParameter("@Jednostka", DBNull.Value),
                new SqlParameter("@NazwaGrupy", DBNull.Value), new SqlParameter("@dataMin", DateTime.Today.AddDays(-7)),
                new SqlParameter("@dataMax", DateTime.Now), new SqlParameter("@IncludeRentalDocuments", false));
            DataRow row = rows.Rows.Cast<DataRow>().Single();
            // 10 taken in and 4 issued give a quantity balance of 6. The value is 10 × 2 = 20
            // against 4 × 3 = 12, giving 8.
            Assert.Equal(6m, (decimal)row["Bilans ilości"]);
            Assert.Equal(8m, (decimal)row["Bilans wartości"]);
        }

        [Fact]
        public void TurnoverPerContractorOffsetsTheReturns()
        {
            int item = Session.Item("Obroty");
            int contractor = Session.Contractor("Obroty");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-1), 0, (item, 10, 1m));
            Session.Document(RRM.Sprzedaz, DateTime.Today, contractor, (item, 5, 4m));

            DataTable rows = Session.Report("Raporty.RevenueReportW.sql", new SqlParameter("@WarehouseID", 1),
                new SqlParameter("@DateFrom", DateTime.Today.AddDays(-1)), new SqlParameter("@DateTo", DateTime.Now),
                new SqlParameter("@PositiveDocType", (int)RRM.Sprzedaz), new SqlParameter("@NegativeDocType", (int)RRM.ZwrotOdOdbiorcy));
            // The sale of 5 at 4 gives 20, and with no returns from the customer nothing is offset
            // against it.
            Assert.Equal(20m, (decimal)Session.Row(rows, "IDKontrahenta", contractor)["Obroty"]);
        }

        [Fact]
        public void ExpiryDatesListTheDeliveriesOnStockThatRunOut()
        {
            int item = Session.Item("Ważność");
            int soon = Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-1), 0, (item, 3, 1m));
            SetBatch(soon, "S1", DateTime.Today.AddDays(5));
            int late = Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-1), 0, (item, 2, 1m));
            SetBatch(late, "S2", DateTime.Today.AddDays(60));

            // With a 10-day window, the batch expiring in 5 days is listed and the one expiring in
            // 60 days is not. The row found by name is therefore the first delivery, with its 3 on
            // stock.
            DataTable rows = Session.Report("Raporty.DatyWaznosci.sql", new SqlParameter("@Expiration", 10),
                new SqlParameter("@IDGrupyTowarow", 0), new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
            Assert.Equal(soon, (int)Session.Row(rows, "Nazwa", ArticlesDAO.Instance.GetArticleName(item))["IDRuchuMagazynowego"]);
            Assert.Equal(3m, (decimal)rows.Rows.Cast<DataRow>().Single(r => (int)r["IDRuchuMagazynowego"] == soon)["Stan"]);
        }

        [Fact]
        public void BatchNumbersShowWhatIsLeftOfEachBatch()
        {
            int item = Session.Item("Seria");
            int pz = Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-1), 0, (item, 6, 1m));
            int element = SetBatch(pz, "L-" + item, null);
            // Issues 2 of the 6 in the batch, leaving the 4 expected on stock.
            Session.Document(RRM.Sprzedaz, DateTime.Today, 0, (item, 2, 0));

            DataTable rows = Session.Report("ElementuRuchuMagazynowego.BatchNumbers.sql", db.Par("@WarehouseID", 1),
                db.Par("@IDGrupyTowarow", 0), db.Par("@ArticleID", item), db.Par("@DocID", DBNull.Value),
                db.Par("@AccountID", DBNull.Value), db.Par("@OnStock", true));
            DataRow row = Session.Row(rows, "IDElementuRuchuMagazynowego", element);
            Assert.Equal("L-" + item, row["Numer serii"]);
            Assert.Equal(4m, Convert.ToDecimal(row["Na stanie"]));
        }

        [Fact]
        public void ObrerenSearchMatchesTheFilesMaterialNumbersToItems()
        {
            string code = System.Guid.NewGuid().ToString("N").Substring(0, 12);
            int item = ArticlesDAO.Instance.AddArticle(Session.Unique("Obreren"), code, false);
            // what ObrerenImprovedItemSearchDedicatedProcedure.PerformSearch builds from the file
            var table = new magazyn.Logika.DbUtils.DBTempTable("OBRERENItemSearchTable");
            table.AddColumn("Material No.", "NVARCHAR(255)");
            table.AddColumn("Qty", "DECIMAL(18,7)");
            table.AddColumn("ID_OBRERENItemSearchTable", "INT");
            table.CreateTable();
            try
            {
                table.Insert(code, 3m, 8);
                // One row carries the new item's code and the other a code with the prefix brak-.
                // Both rows come back, and the second has no IDTowaru.
                table.Insert("brak-" + code, 1m, 9);
                string sql = db.R("Towar.OBRERENItemSearchResults.sql").Replace("@OBREREN_TABLE", table.DbTableName);
                DataTable rows = Session.Query(magazyn.Logika.DbUtils.DedicatedColumnsInjector.AddDedicatedColumns(sql),
                    new SqlParameter("@Lang", T.Language), new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id));
                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal(item, (int)Session.Row(rows, "ID", 8)["IDTowaru"]);
                Assert.Equal(DBNull.Value, Session.Row(rows, "ID", 9)["IDTowaru"]);
            }
            finally
            {
                // The temporary table is dropped even when an assertion fails, and the drop itself
                // must succeed.
                Assert.True(table.DeleteTable());
            }
        }
    }
}
