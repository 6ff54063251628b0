/*
 * Drives the less common warehouse documents through the DAO that DocumentDAOFactory returns for
 * each RRM type, casting it to the concrete class the test needs. Results are checked with
 * Session.Stock and the DAOs' read-back methods. Most tests make a fresh item with Session.Item
 * and stock it with Session.Delivery, so earlier rows do not affect the figures. The expected
 * numbers follow from the amounts passed in: shifts leave total stock unchanged, issues and
 * receipts change it, and a stocktake sums its sheets.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DAO.Documents.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// The other warehouse documents: location and batch-number changes, assembly,
    /// user-defined types, count-sheet stocktakes and the link of a return to its source,
    /// through the DAOs and managers the document editors use.
    /// </summary>
    [Collection("Database")]
    public class MoreWarehouseDocumentTests
    {
        /// <summary>
        /// Session.Open runs for each test, because xUnit creates a new instance of the class per
        /// test.
        /// </summary>
        public MoreWarehouseDocumentTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void LocationChangeMovesStockToTheLocation()
        {
            int item = Session.Item("ZL");
            // Receives 10 units at a unit price of 5.
            Session.Delivery(item, 10m, 5m);
            int location = LocationDAO.Instance.AddLocation("L" + item, "ZL " + item, Magazyny.AktualnyMagazyn.Id);
            // The cast gives the shift-specific SaveElement, which works with a source line and a
            // destination line.
            ArticleShiftDAO dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(RRM.ZmianaLokalizacji);
            int docID = dao.CreateDocument(RRM.ZmianaLokalizacji, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // SaveElement fills both variables by ref with the line IDs it creates, and the next
            // test reads its destination line back through dstLine.
            int srcLine = 0, dstLine = 0;

            // Moves 4 of the 10 units of the same item into the new location.
            dao.SaveElement(docID, ref srcLine, ref dstLine, item, item, 4m, "", Ustawienia.IdUzytkownika, null, DateTime.MinValue, null, location);

            // A location change only relocates stock, so the total stays 10 while the location
            // holds 4.
            Assert.Equal(10m, Session.Stock(item));
            decimal inLocation = 0m;
            // Deliveries are read as of one minute ahead so the ones just written are included,
            // and their available amounts sum to 4.
            foreach (Delivery d in DeliveryUtils.DeliveriesForArticleInLocation(ArticlesDAO.Instance.GetArticle(item), location, DateTime.Now.AddMinutes(1)))
                inLocation += d.AvailableAmount;
            Assert.Equal(4m, inLocation);
            // The shift has a paired destination document, which must carry the same
            // location-change type.
            Assert.Equal(RRM.ZmianaLokalizacji, dao.GetDocumentType(dao.GetDestinationShiftDocument(docID)));
        }

        [Fact]
        public void BatchNumberChangeGivesTheStockTheNewNumber()
        {
            int item = Session.Item("ZNS");
            Session.Delivery(item, 10m, 5m);
            ArticleShiftDAO dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(RRM.ZmianaNrSerii);
            int docID = dao.CreateDocument(RRM.ZmianaNrSerii, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            int srcLine = 0, dstLine = 0;

            // Gives 3 of the 10 units the series S-NEW with an expiry date one year ahead.
            dao.SaveElement(docID, ref srcLine, ref dstLine, item, item, 3m, "", Ustawienia.IdUzytkownika, "S-NEW", DateTime.Today.AddYears(1), null, -1);

            Assert.Equal(10m, Session.Stock(item));
            // The destination line, found through dstLine, must hold the new series while the
            // total stays 10.
            Assert.Equal("S-NEW", dao.GetElement(dstLine).Series);
            Assert.Equal(RRM.ZmianaNrSerii, dao.GetDocumentType(dao.GetDestinationShiftDocument(docID)));
        }

        [Fact]
        public void AssemblyIssuesMaterialsAndReceivesTheProduct()
        {
            int material = Session.Item("KM-M");
            int product = Session.Item("KM-P");
            Session.Delivery(material, 10m, 5m);
            AssemblyManager manager = new AssemblyManager(RRM.Kompletacja);
            int docID = manager.AsmDAO.CreateDocument(RRM.Kompletacja, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

            // With false the line is a material and is issued. With true, below, the line is a
            // product and is received.
            manager.AsmDAO.SaveElement(new AssemblyElement { DocumentID = docID, DocumentType = RRM.Kompletacja, ArticleID = material, Amount = 4m, UserID = Ustawienia.IdUzytkownika }, null, false);
            // The document is read back after the material line is saved, because
            // DefaultValueForProduct works from it.
            Assembly doc = (Assembly)manager.AsmDAO.GetDocument(new DocumentID(docID, RRM.Kompletacja));
            // The material value is 4 × 5 = 20, and halving it prices each of the 2 products at
            // 10, so GetProductsValue comes to 20.
            manager.AsmDAO.SaveElement(new AssemblyElement { DocumentID = docID, DocumentType = RRM.Kompletacja, ArticleID = product, Amount = 2m, Price = manager.DefaultValueForProduct(doc, -1) / 2m, UserID = Ustawienia.IdUzytkownika }, null, true);

            // 10 − 4 = 6 units of material are left, and 2 units of product are received.
            Assert.Equal(6m, Session.Stock(material));
            Assert.Equal(2m, Session.Stock(product));
            Assert.Equal(20m, manager.GetProductsValue(doc));
        }

        [Fact]
        public void UserDefinedTypeBehavesAsItsBaseType()
        {
            DocumentType type = new DocumentType { Name = "PZ-" + Guid.NewGuid().ToString("N").Substring(0, 8), ShortName = "PZU", ParentDocumentTypeID = RRM.Dostawa.TypeID, DefaultVatRateID = -1 };
            type.Id = DocumentTypeManager.Instance.SaveCore(type);
            DocumentTypeManager.Instance.ReloadDocumentTypes();
            // RRM wraps the new ID, and the factory must return a DAO that handles it like its
            // base type, Dostawa.
            RRM custom = new RRM(type.Id);
            int item = Session.Item("USR");
            DocumentDAO dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(custom);
            int docID = dao.CreateDocument(custom, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

            // Receives 5 units at price 2, raising stock from 0 to 5 as a delivery would.
            dao.SaveElement(docID, 0, item, 5m, 2m, "", null);

            Assert.Equal(RRM.Dostawa.TypeID, custom.BaseTypeID);
            Assert.Equal(5m, Session.Stock(item));
            // The stored document keeps the custom type instead of being recorded as Dostawa.
            Assert.Equal(custom, dao.GetDocumentType(docID));
        }

        [Fact]
        public void StocktakeFromCountSheetsSumsTheSheets()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            // A warehouse and item of their own make sure the stocktake sees only these two
            // sheets.
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse("ARK-" + symbol, symbol);
            int item = ArticlesDAO.Instance.AddArticle("ARK-" + symbol, symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
            ArticlesSheetDAO sheets = (ArticlesSheetDAO)DocumentDAOFactory.CreateDAO(RRM.ArkuszSpisowy);
            int sheet1 = sheets.CreateDocument(RRM.ArkuszSpisowy, warehouse, Ustawienia.IdUzytkownika);
            sheets.SaveElement(sheet1, 0, item, 2m, 0m, "", null);
            int sheet2 = sheets.CreateDocument(RRM.ArkuszSpisowy, warehouse, Ustawienia.IdUzytkownika);
            sheets.SaveElement(sheet2, 0, item, 3m, 0m, "", null);
            InventoryDAO dao = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);

            // Both sheets count the same item, and 2 + 3 must merge into a single line of 5.
            int inventory = dao.CreateArticlesSheetsBasedInventory(RRM.Remanent, new[] { sheet1, sheet2 }, warehouse, "REM " + symbol, false);

            List<DocumentElement> lines = dao.GetElements(inventory);
            Assert.Single(lines);
            Assert.Equal(5m, lines[0].Amount);
            // Building the stocktake leaves the item's stock at 0.
            Assert.Equal(0m, Session.Stock(item));
        }

        [Fact]
        public void StocktakeFromSheetWithAnUnknownSerialNumberIsRefused()
        {
            int item = Session.Item("ARKSN");
            ArticlesSheetDAO sheets = (ArticlesSheetDAO)DocumentDAOFactory.CreateDAO(RRM.ArkuszSpisowy);
            int sheet = sheets.CreateDocument(RRM.ArkuszSpisowy, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // The item is new, so no delivery has ever received the serial number recorded on this
            // sheet.
            sheets.SaveElement(sheet, 0, item, 1m, 0m, "", null, -1, new List<string> { "SN-" + item });
            InventoryDAO dao = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);

            SerialNumbersDeliveriyMismatchException e = Assert.Throws<SerialNumbersDeliveriyMismatchException>(() =>
                dao.CreateArticlesSheetsBasedInventory(RRM.Remanent, new[] { sheet }, Magazyny.AktualnyMagazyn.Id, "REM SN " + item, false));
            // The error code must name a serial number that was not found among deliveries during
            // a stocktake.
            Assert.Equal((int)dboMessageNumbers.SerialNumberDeliveryNotFoundRemanent, e.ErrorCode);
        }

        [Fact]
        public void ReturnToSupplierIsLinkedToItsDelivery()
        {
            int item = Session.Item("KPZ");
            DocumentDAO pzDao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            int pz = pzDao.CreateDocument(RRM.Dostawa, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // A receipt of 10 units at price 5 gives the return a delivery to link to.
            pzDao.SaveElement(pz, 0, item, 10m, 5m, "", null);
            EmissionDAO dao = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.ZwrotDoDostawcy);
            int kpz = dao.CreateDocument(RRM.ZwrotDoDostawcy, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

            // The flow relation to the receipt is stored first, and then SaveDependiencies saves a
            // returned line of 3 units at price 5.
            dao.CreateRelation(kpz, RRM.ZwrotDoDostawcy, pz, RRM.Dostawa);
            dao.SaveDependiencies(kpz, dao.GetDocumentDate(kpz), 0, item, 3m, 5m, "", Ustawienia.IdUzytkownika, null);

            // 10 received minus 3 returned leaves 7.
            Assert.Equal(7m, Session.Stock(item));
            // The link can be read from both ends, since each document's related numbers include
            // the other document's number.
            Assert.Contains(pzDao.GetNumber(pz), dao.GetRelatedDocumentNumbers(kpz, RRM.ZwrotDoDostawcy, DocumentRelationTypes.FlowRelation));
            Assert.Contains(dao.GetNumber(kpz), pzDao.GetRelatedDocumentNumbers(pz, RRM.Dostawa, DocumentRelationTypes.FlowRelation));
        }
    }
}
