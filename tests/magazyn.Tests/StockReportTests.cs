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
                Ustawienia.IdUzytkownika = 1;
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
    }
}
