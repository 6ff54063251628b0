/*
 * Checks repricing (Przecena) documents against stock. Each test delivers an item, reprices it
 * through DiscountDocumentDAO, either with a single line or generated from a delivery, and reads
 * stock, value and line prices back. The session is opened before every test.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Repricing ("Przecena"): a line saved through DiscountDocumentDAO as the repricing line
    /// editor saves it; stock and its value read back with the stock-on-a-date report.
    /// </summary>
    [Collection("Database")]
    public class RepricingTests
    {
        public RepricingTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void RepricingKeepsTheStockAndChangesItsValue()
        {
            int item = Session.Item("PRZ");
            Session.Delivery(item, 10m, 5m);
            DiscountDocumentDAO dao = (DiscountDocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Przecena);
            int docID = dao.CreateDocument(RRM.Przecena, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

            // Reprices 4 of the 10 delivered from 5 to 3. The item ID and the quantity appear
            // twice, once for the old line and once for the new line.
            int line = dao.SaveElement(docID, -1, item, 4m, 5m, item, 4m, 3m, "", null, -1);

            DataRow stock = Session.Row(db.SqlSelect("Raporty.StanMagazynuWDniu.sql",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@IDGrupyTowarow", 0),
                new SqlParameter("@IDJednostkiMiary", 0), new SqlParameter("@DataMax", DateTime.Now.AddMinutes(1))), "IDTowaru", item);
            Assert.Equal(10m, (decimal)stock["Stan"]);
            // Stock stays at 10, while its value drops from 10 × 5 = 50 by 4 × (5 − 3) = 8, giving
            // 42. The new line read through its parent carries the price 3.
            Assert.Equal(50m - 8m, (decimal)stock["Wartość"]);
            Assert.Equal(3m, dao.GetElement(dao.GetElementForParentID(line)).Price);
        }

        [Fact]
        public void RepricingGeneratedFromADeliveryTakesWhatIsLeftOfIt()
        {
            int item = Session.Item("PRZ-PZ");
            DocumentDAO dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            int pz = dao.CreateDocument(RRM.Dostawa, DateTime.Now.AddMinutes(-1), Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SaveElement(pz, 0, item, 10m, 5m, "", null);
            EmissionDAO wz = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            int wzID = wz.CreateDocument(RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // The WZ issues 3 of the 10 delivered, so 7 are left on the delivery.
            wz.SaveDependiencies(wzID, wz.GetDocumentDate(wzID), 0, item, 3m, 9m, "", Ustawienia.IdUzytkownika, null);

            // The generated repricing takes the 7 that are left: a line of −7 and a line of +7,
            // which keeps the stock at 7. It is found again as the Przecena related to the PZ.
            int docID = dao.GenerateDiscountFromWT(pz, RRM.Dostawa);

            Assert.Equal(docID, dao.FindRelatedDocument(pz, RRM.Dostawa, RRM.Przecena));
            DiscountDocumentDAO discount = (DiscountDocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Przecena);
            var lines = discount.GetElements(docID);
            Assert.Equal(new[] { -7m, 7m }, lines.ConvertAll(l => l.Amount).ToArray());
            Assert.Equal(7m, Session.Stock(item));
        }
    }
}
