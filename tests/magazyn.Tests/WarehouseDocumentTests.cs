/*
 * Checks stock after deliveries, sales, transfers between warehouses and corrections, each made
 * through the DAO that DocumentDAOFactory returns for the document type. Every test creates its
 * own item with Session.Item, and the exact stock assertions rely on that item starting with no
 * stock. Stock is read back with Session.Stock after each document line is saved.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Warehouse documents: documents made, filled and accepted through the document
    /// DAOs and managers the document editor uses; stock read back with ArticlesDAO.OnStock.
    /// </summary>
    [Collection("Database")]
    public class WarehouseDocumentTests
    {
        /// <summary>
        /// Runs before each test, so every test starts with an open session.
        /// </summary>
        public WarehouseDocumentTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void DeliveryRaisesStock()
        {
            int item = Session.Item("PZ");
            Session.Delivery(item, 10m, 5m);
            Assert.Equal(10m, Session.Stock(item));
        }

        [Fact]
        public void SaleLowersStockTakingTheOldestDeliveryFirst()
        {
            int item = Session.Item("WZ");
            int older = Session.Delivery(item, 4m, 5m, DateTime.Now.AddDays(-2));
            int newer = Session.Delivery(item, 10m, 7m, DateTime.Now.AddDays(-1));
            EmissionDAO dao = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            int docID = dao.CreateDocument(RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

            // Trace: the older delivery holds 4 and the newer one 10, 14 in all. A sale of 6 takes
            // all 4 from the older one and 2 from the newer one, which leaves 8.
            int line = dao.SaveDependiencies(docID, dao.GetDocumentDate(docID), 0, item, 6m, 9m, "", Ustawienia.IdUzytkownika, null);

            Assert.Equal(8m, Session.Stock(item));
            // Maps each delivery ID to the quantity this sale line took from it.
            Dictionary<int, decimal> taken = dao.GetDeliveriesMap(line);
            Assert.Equal(4m, taken[older]);
            Assert.Equal(2m, taken[newer]);
        }

        [Fact]
        public void TransferMovesStockToTheOtherWarehouse()
        {
            int item = Session.Item("MM");
            Session.Delivery(item, 10m, 5m);
            // The first 8 hex characters of a new GUID serve as both the warehouse symbol and part
            // of its name, so repeated runs don't reuse a warehouse.
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int dstWarehouse = SelvaRioDAO.Instance.CreateWarehouse("MM-" + symbol, symbol);
            // The transfer needs the same item in the destination warehouse, so a copy of the item
            // is made there.
            int dstItem = ArticlesDAO.Instance.CreateCopyInWarehouse(item, dstWarehouse);
            ArticleShiftDAO dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(RRM.PrzesuniecieMM);
            int docID = dao.CreateDocument(RRM.PrzesuniecieMM, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            int srcLine = 0, dstLine = 0;

            // srcLine and dstLine go in as 0 and come back holding the IDs of the source and
            // destination lines. dstLine is then used to read the price.
            dao.SaveElement(docID, ref srcLine, ref dstLine, item, dstItem, 3m, "", Ustawienia.IdUzytkownika, null, DateTime.MinValue, null, -1);

            Assert.Equal(7m, Session.Stock(item));
            Assert.Equal(3m, Session.Stock(dstItem));
            // The destination line carries the delivery's unit price of 5.
            Assert.Equal(5m, dao.GetElement(dstLine).Price);
        }

        [Fact]
        public void CorrectionSetsTheDeliveryToTheCountedQuantity()
        {
            int item = Session.Item("KOR");
            int delivery = Session.Delivery(item, 10m, 5m);
            CorrectionDAO dao = (CorrectionDAO)DocumentDAOFactory.CreateDAO(RRM.Korekta);
            int docID = dao.CreateDocument(RRM.Korekta, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

            // The dictionary maps the delivery to its counted quantity of 7, so stock drops from
            // 10 to 7.
            dao.SaveElement(docID, 0, item, 7m, 5m, "", new Dictionary<int, decimal> { { delivery, 7m } });

            Assert.Equal(7m, Session.Stock(item));
            // Deleting the correction brings the delivery back to 10.
            Assert.True(dao.DeleteDocument(docID));
            Assert.Equal(10m, Session.Stock(item));
        }
    }

}
