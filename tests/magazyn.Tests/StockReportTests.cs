using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Rows the report tests read back: items and documents made through the program's own DAOs, after the
    /// login steps the program takes (user 1, the main warehouse).
    /// </summary>
    internal static class TestData
    {
        public static void LogIn()
        {
            if (Ustawienia.IdUzytkownika != 1)
            {
                Ustawienia.IdUzytkownika = 1;
                Ustawienia.WczytajUstawieniaZBazy();
            }
            if (Magazyny.AktualnyMagazyn == null || Magazyny.AktualnyMagazyn.Id != 1)
                Magazyny.AktualnyMagazyn = new Magazyn(1, SelvaRioDAO.Instance.GetWarehouseName(1), SelvaRioDAO.Instance.GetWarehouseSymbol(1));
        }

        public static string Unique(string prefix)
        {
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static int Article(string prefix)
        {
            LogIn();
            return ArticlesDAO.Instance.AddArticle(Unique(prefix), null, false);
        }

        public static int Contractor(string prefix)
        {
            return ContractorDAO.Instance.CreateContractor(true, true, false, Unique(prefix), "Kraków", "30-001", "Długa 1", null, null, null);
        }

        /// <summary>A document of the given type with one line, as the document editor saves it.</summary>
        public static int Document(RRM type, DateTime date, int contractorID, int articleID, decimal amount, decimal price)
        {
            LogIn();
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(type);
            int id = dao.CreateDocument(type, date, 1, 1);
            if (contractorID > 0)
            {
                var doc = dao.GetDocument(id);
                doc.ContractorID = contractorID;
                dao.SaveDocument(doc);
            }
            dao.SaveElement(id, -1, articleID, amount, price, "", null);
            return id;
        }

        public static DataTable Report(string file, params SqlParameter[] pars)
        {
            return db.SqlSelect(file, pars);
        }

        /// <summary>Runs query text the way a form binds it after editing it (e.g. a list put in place of a parameter).</summary>
        public static DataTable Query(string query, params SqlParameter[] pars)
        {
            var table = new DataTable();
            using (SqlConnection conn = db.GetConnection())
            using (var command = new SqlCommand(query, conn))
            {
                command.Parameters.AddRange(pars);
                new SqlDataAdapter(command).Fill(table);
            }
            return table;
        }

        public static DataRow Row(DataTable table, string column, object value)
        {
            return table.Rows.Cast<DataRow>().SingleOrDefault(r => Equals(r[column], value));
        }
    }

    [Collection("Database")]
    public class StockReportTests
    {
        public StockReportTests(DatabaseFixture database)
        {
            TestData.LogIn();
        }

        [Fact]
        public void StockOnADateCountsDeliveriesAndIssuesUpToThatDate()
        {
            int item = TestData.Article("Stan");
            TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-10), 0, item, 10, 2.5m);
            TestData.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-5), 0, item, 4, 0);

            Func<DateTime, DataTable> report = date => db.SqlSelect("Raporty.StanMagazynuWDniu.sql",
                new SqlParameter("@IDMagazynu", 1), new SqlParameter("@IDGrupyTowarow", 0),
                new SqlParameter("@IDJednostkiMiary", 0), new SqlParameter("@DataMax", date));

            DataRow before = TestData.Row(report(DateTime.Today.AddDays(-7)), "IDTowaru", item);
            Assert.Equal(10m, (decimal)before["Stan"]);
            Assert.Equal(25m, (decimal)before["Wartość"]);
            DataRow now = TestData.Row(report(DateTime.Now), "IDTowaru", item);
            Assert.Equal(6m, (decimal)now["Stan"]);
            Assert.Equal(15m, (decimal)now["Wartość"]);
        }

        [Fact]
        public void DocumentsInTheActiveWarehouseListsTheTypesDocumentsOfTheContractorInThePeriod()
        {
            int item = TestData.Article("Dok");
            int contractor = TestData.Contractor("Dostawca");
            int pz = TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-3), contractor, item, 2, 10m);
            TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-40), contractor, item, 1, 1m);

            DataTable rows = TestData.Report("Raporty.DokumentyAktualnyMagazynW.sql",
                new SqlParameter("@IDMagazynu", 1), new SqlParameter("@IDKontrahenta", contractor),
                new SqlParameter("@IDRodzajuRuchuMagazynowego", RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID),
                new SqlParameter("@dataMin", DateTime.Today.AddDays(-30)), new SqlParameter("@dataMax", DateTime.Now));
            Assert.Equal(pz, (int)rows.Rows.Cast<DataRow>().Single()["IDRuchuMagazynowego"]);
            Assert.Equal(20m, (decimal)rows.Rows[0]["Wartość dokumentu"]);
        }

        [Fact]
        public void StockInAllWarehousesSumsTheWarehousesTheUserMaySee()
        {
            int item = TestData.Article("StanyMag");
            TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-2), 0, item, 7, 3m);

            string query = db.R("Raporty.StanyMagazynowWDniu.sql").Replace("@MagIDs", "NULL");
            DataRow row = TestData.Row(TestData.Query(query, new SqlParameter("@IDUzytkownika", 1),
                new SqlParameter("@GroupName", DBNull.Value), new SqlParameter("@IDJednostkiMiary", 0),
                new SqlParameter("@DataMax", DateTime.Now), new SqlParameter("@StanMin", false),
                new SqlParameter("@StanMax", false), new SqlParameter("@IncArchive", false)), "IDTowaru", item);
            Assert.Equal(7m, (decimal)row["ilość"]);
            Assert.Equal(21m, (decimal)row["Wartość"]);
        }

        [Fact]
        public void DetailedStockShowsWhatIsLeftOfEachDelivery()
        {
            int item = TestData.Article("Szczeg");
            int first = TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-6), 0, item, 3, 1m);
            int second = TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, item, 4, 2m);
            TestData.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-1), 0, item, 5, 0);

            DataTable rows = TestData.Report("Raporty.StanSzczegolowo.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@IDGrupyTowarow", 0), new SqlParameter("@DataMax", DateTime.Now),
                new SqlParameter("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID));
            // the issue takes the oldest delivery first
            Assert.Null(TestData.Row(rows, "IDRuchuMagazynowego", first));
            DataRow left = TestData.Row(rows, "IDRuchuMagazynowego", second);
            Assert.Equal(2m, (decimal)left["Stan"]);
            Assert.Equal(4m, (decimal)left["Wartość"]);
        }

        [Fact]
        public void TurnoverSplitsOpeningStockInflowAndOutflowOfThePeriod()
        {
            int item = TestData.Article("Obrot");
            TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-20), 0, item, 10, 2m);
            TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-3), 0, item, 5, 2m);
            TestData.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-2), 0, item, 8, 0);

            DataRow row = TestData.Row(TestData.Report("Raporty.ObrotTowarami.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@IDKontrahenta", DBNull.Value), new SqlParameter("@IDGrupyTowarow", 0),
                new SqlParameter("@dataMin", DateTime.Today.AddDays(-10)), new SqlParameter("@dataMax", DateTime.Now),
                new SqlParameter("@AllItems", false), new SqlParameter("@AllowZLDocs", false),
                new SqlParameter("@AllowDiscountDocs", false)), "IDTowaru", item);
            Assert.Equal(10m, (decimal)row["Stan początkowy"]);
            Assert.Equal(5m, (decimal)row["Ilość wchodząca"]);
            Assert.Equal(8m, (decimal)row["Ilość wychodząca"]);
            Assert.Equal(7m, (decimal)row["Stan końcowy"]);
        }

        [Fact]
        public void ItemsPerContractorAndPerTypeSumTheDocumentLines()
        {
            int item = TestData.Article("DlaKontr");
            int contractor = TestData.Contractor("Odbiorca");
            TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-4), contractor, item, 6, 5m);
            TestData.Document(RRM.Dostawa, DateTime.Today.AddDays(-4), 0, item, 1, 5m);
            SqlParameter[] period = { new SqlParameter("@dataMin", DateTime.Today.AddDays(-5)), new SqlParameter("@dataMax", DateTime.Now) };

            DataRow perContractor = TestData.Row(TestData.Report("Raporty.TowaryDlaKontrahenta.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@IDKontrahenta", contractor), new SqlParameter("@IDRodzajuRuchuMagazynowego", RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID),
                period[0], period[1]), "IDTowaru", item);
            Assert.Equal(6m, (decimal)perContractor["Ilość"]);
            Assert.Equal(30m, (decimal)perContractor["Wartość"]);

            DataRow perType = TestData.Row(TestData.Report("Raporty.TowaryDlaTypuIGrupy.sql", new SqlParameter("@IDMagazynu", 0),
                new SqlParameter("@IDGrupyTowarow", 0), new SqlParameter("@IDRodzajuRuchuMagazynowego", RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID),
                new SqlParameter("@dataMin", DateTime.Today.AddDays(-5)), new SqlParameter("@dataMax", DateTime.Now)), "IDTowaru", item);
            Assert.Equal(7m, (decimal)perType["Ilość"]);
        }
    }
}
