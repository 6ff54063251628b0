/*
 * Runs stock and order reports straight through their SQL resources and checks single rows of the
 * returned DataTable. Each test builds its own item with a small delivery and the orders or
 * documents it needs. The date window always runs from yesterday to tomorrow so that documents
 * created just now are included. Session.Row or Single then picks out the row for the created
 * item, order or document. The expected figures follow from stock minus orders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Reports: stock with order analysis, items on ZL documents, raw-material demand and
    /// serial numbers, each running its own SQL with the parameters its form passes.
    /// </summary>
    [Collection("Database")]
    public class OrderAndSerialReportTests
    {
        public OrderAndSerialReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void OrderAnalysisShowsWhatIsLeftToOrder()
        {
            int item = Session.Item("ANZ");
            // One unit is received, so the stock is 1 before the orders are placed.
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (item, 1m, 5m));
            Session.Order(RRM.ZamowienieOdOdbiorcy, item, 5m);
            Session.Order(RRM.ZamowienieDoDostawcy, item, 2m);

            // @Warehouses is written into the SQL text as a string rather than bound as a
            // parameter, so the warehouse id is substituted before the query runs.
            DataTable t = Session.Query(db.R("Raporty.OrdersAnalysis.sql").Replace("@Warehouses", Magazyny.AktualnyMagazyn.Id.ToString()),
                new SqlParameter("@UnitID", 0), new SqlParameter("@DateTo", DateTime.Today.AddDays(1)),
                new SqlParameter("@DateFrom", DateTime.Today.AddDays(-1)), new SqlParameter("@GroupID", 0));
            DataRow row = Session.Row(t, "IDTowaru", item);
            Assert.Equal(5m, row["Zamówienia odbiorców"]);
            Assert.Equal(2m, row["Zamówienia u dostawców"]);
            // Left to order is customer orders less stock less supplier orders: 5 − 1 − 2 = 2.
            Assert.Equal(2m, row["Do zamówienia"]);
        }

        [Fact]
        public void DemandReportShowsTheShortfallOfAnOrder()
        {
            int item = Session.Item("ZAP");
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (item, 1m, 5m));
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, item, 5m);

            DataTable t = Session.Report("Raporty.DemandReport.sql", new SqlParameter("@Status", 0),
                new SqlParameter("@IDItem", item), new SqlParameter("@Type", (int)RRM.ZamowienieOdOdbiorcy),
                new SqlParameter("@DateFrom", DateTime.Today.AddDays(-1)), new SqlParameter("@DateTo", DateTime.Today.AddDays(1)),
                new SqlParameter("@IDAccount", DBNull.Value), new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
            DataRow row = Session.Row(t, "IDOrder", order);
            Assert.Equal(5m, row["Do realizacji"]);
            // The shortfall is the 5 still to realize less the 1 in stock.
            Assert.Equal(4m, row["Brakuje"]);
        }

        [Fact]
        public void ItemsOnLocationChangeDocumentsShowTheTargetLocation()
        {
            int item = Session.Item("ZLR");
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (item, 10m, 5m));
            string code = "R" + item;
            // The location code is built from the item id, so every run creates a location no
            // earlier run used.
            int location = LocationDAO.Instance.AddLocation(code, code, Magazyny.AktualnyMagazyn.Id);
            var dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(RRM.ZmianaLokalizacji);
            int doc = dao.CreateDocument(RRM.ZmianaLokalizacji, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            int src = 0, dst = 0;
            // src and dst are passed by ref for SaveElement to fill. The call moves 4 of the 10
            // received units to the new location.
            dao.SaveElement(doc, ref src, ref dst, item, item, 4m, "", Ustawienia.IdUzytkownika, null, DateTime.MinValue, null, location);

            DataTable t = Session.Report("Raporty.ItemsOnLocatioonShiftDocs.sql",
                db.Par("@WarehouseID", Magazyny.AktualnyMagazyn.Id), db.Par("@DateFrom", DateTime.Today.AddDays(-1)),
                db.Par("@DateTo", DateTime.Today.AddDays(1)), db.Par("@SrcLocID", DBNull.Value),
                db.Par("@DstLocID", location), db.Par("@ItemID", item));
            // Single throws if the filters on item and target location return no row or more than
            // one.
            DataRow row = t.Rows.Cast<DataRow>().Single();
            // The column is checked because it is the grid's key.
            Assert.True(t.Columns.Contains("IDZaleznosciPZWZ"));   // the grid's key
            Assert.Equal(4m, row["Ilość"]);
            Assert.Equal(code, row["Do lokalizacji"]);
        }

        [Fact]
        public void SerialNumberReportTracesTheNumberToItsDelivery()
        {
            int item = Session.Item("SN");
            // The serial uses ten hex characters of a new Guid, so the @SerialNumber filter can
            // match only this delivery's line.
            string serial = "SN-" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var pzDao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            int pz = pzDao.CreateDocument(RRM.Dostawa, DateTime.Now, 1, 1);
            pzDao.SaveElement(pz, 0, item, 1m, 7.5m, "", null, -1, new List<string> { serial });

            DataTable t = Session.Report("Raporty.SerialNumbersDetailed.sql",
                new SqlParameter("@DataOd", DateTime.Today.AddDays(-1)), new SqlParameter("@DataDo", DateTime.Today.AddDays(1)),
                new SqlParameter("@IDMagazynu", 0), new SqlParameter("@IDRodzajuRuchuMagazynowego", DBNull.Value),
                new SqlParameter("@IDKontrahenta", DBNull.Value), new SqlParameter("@NazwaGrupy", " " + T.R("Wszystkie grupy")),
                new SqlParameter("@Nazwa", DBNull.Value), new SqlParameter("@KodKreskowy", "%%"), new SqlParameter("@NrDokumentu", "%%"),
                new SqlParameter("@IDGrupyKosztow", 0), new SqlParameter("@SerialNumber", serial), new SqlParameter("@Lang", T.Language));
            DataRow row = t.Rows.Cast<DataRow>().Single();
            // The row traces the serial back to the receipt document created above and to the
            // purchase price of 7.5 passed to SaveElement.
            Assert.Equal(pz, row["IDRuchuMagazynowego"]);
            Assert.Equal(7.5m, row["Cena Zakupu"]);
        }
    }
}
