using System;
using System.Data.SqlClient;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Tests.Base;

#if UNITY_TESTS
#else
namespace magazyn.Tests.GUI
{
    public class testASinvGen : GUITestCase
    {
        override public void Test()
        {
            foreach(CalculatingMode val in Enum.GetValues(typeof(CalculatingMode)))
            {
                SelvaRioDAO.Instance.SetCalculatingMode(val);
                TestInternal();
            }
        }

        private void TestInternal()
        {
            var currentDef = SelvaRioDAO.Instance.GetCurrentCalculatingMode();
            DocumentDAO docDao = new DocumentDAO();

            var articleID = AddArticle("towarX", 3, 5);
            AddDocumentElement(RRM.Dostawa, articleID, 4, 6);
            docDao.UpdateElement(LatelyAddedElementID, "DataWaznosci", DateTime.Now);

            var as1 = AddDocumentElement(RRM.ArkuszSpisowy, articleID, 2, 4);
            var as2 = AddDocumentElement(RRM.ArkuszSpisowy, articleID, 5, 2);

            var invDao = new InventoryDAO();
            var invId = invDao.CreateArticlesSheetsBasedInventory(RRM.Remanent, 
                                                    new int[] { as1, as2 }, 
                                                    Magazyny.AktualnyMagazyn.Id, 
                                                    "Remanent testowy", 
                                                    false);

            m_documents.Add(new DocumentID(invId, RRM.Remanent));

            decimal price = db.SqlDecQ("SELECT CenaJednostkowa FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @InvID AND IDTowaru = @ArticelID", new SqlParameter("@InvID", invId), new SqlParameter("@ArticelID", articleID));
            decimal priceExpected = 5.5714285714285714285714285714M;
            priceExpected = Math.Round(priceExpected, 7);
            if (price != priceExpected)
                throw new Exception("Niewłaściwa cena elementu remanentu! " + price.ToString());

		    //again new version

            as1 = AddDocumentElement(RRM.ArkuszSpisowy, articleID, 5,2);
            as2 = AddDocumentElement(RRM.ArkuszSpisowy, articleID, 4, 4);

            invId = invDao.CreateArticlesSheetsBasedInventory(RRM.Remanent,
                                                    new int[] { as1, as2 },
                                                    Magazyny.AktualnyMagazyn.Id,
                                                    "Remanent testowy",
                                                    false);

            m_documents.Add(new DocumentID(invId, RRM.Remanent));

            price = db.SqlDecQ("SELECT CenaJednostkowa FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @InvID AND IDTowaru = @ArticelID", new SqlParameter("@InvID", invId), new SqlParameter("@ArticelID", articleID));
            if (currentDef == CalculatingMode.LIFO || currentDef == CalculatingMode.EXPIRE)
                priceExpected = 5.6419753086419753086419753087M;
            else
                priceExpected = 5.5185185185185185185185185186M;
            if (Math.Round(price, 5) != Math.Round(priceExpected, 5))
                throw new Exception("Niewłaściwa cena elementu remanentu! " + price.ToString());

		    decimal inventoryQuantity = db.SqlDecQ("SELECT Ilosc FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @InvID AND IDTowaru = @ArticelID", new SqlParameter("@InvID", invId), new SqlParameter("@ArticelID", articleID));
            if (inventoryQuantity != 9)
                throw new Exception("Niewłaściwa ilość towaru w remanencie " + inventoryQuantity.ToString() + ". Oczekiwana ilość to: " + 9.ToString());

            as1 = AddDocumentElement(RRM.ArkuszSpisowy, articleID, 3, 5);
            as2 = AddDocumentElement(RRM.ArkuszSpisowy, articleID, 2, 7);
            invId = invDao.CreateArticlesSheetsBasedInventory(RRM.Remanent,
                                                   new int[] { as1, as2 },
                                                   Magazyny.AktualnyMagazyn.Id,
                                                   "Remanent testowy",
                                                   false);

            m_documents.Add(new DocumentID(invId, RRM.Remanent));

            price = db.SqlDecQ("SELECT CenaJednostkowa FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @InvID AND IDTowaru = @ArticelID", new SqlParameter("@InvID", invId), new SqlParameter("@ArticelID", articleID));
            if (currentDef == CalculatingMode.FIFO)
                priceExpected = 5.4M;
            else if (currentDef == CalculatingMode.LIFO)
                priceExpected = 5.8M;
            else if (currentDef == CalculatingMode.LOCPRIO || currentDef == CalculatingMode.EXPIRE)
                priceExpected = -1;
            else
                throw new Exception("Unsupported calculating mode: " + currentDef.ToString());

            if(priceExpected > 0)
                if (Math.Round(price, 6) != Math.Round(priceExpected, 6))
                    throw new Exception("Niewłaściwa cena elementu remanentu! " + price.ToString());

            inventoryQuantity = db.SqlDecQ("SELECT Ilosc FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @InvID AND IDTowaru = @ArticelID", new SqlParameter("@InvID", invId), new SqlParameter("@ArticelID", articleID));
            if (inventoryQuantity != 5)
                throw new Exception("Niewłaściwa ilość towaru w remanencie " + inventoryQuantity.ToString() + ". Oczekiwana ilość to: " + 5.ToString());

        }

        public void TestINVfromASfromLIB()
        {
            var invDao = new InventoryDAO();

            var articleID = AddArticle("towar1", 8, 3);
            var articleID2 = AddArticle("towar2", 7, 2);

            var libId1 = CreateLibrary(new int[] { articleID, articleID2 }, 1);
            var libId2 = CreateLibrary(new int[] { articleID, articleID2 }, 2);

            var as1 = AddDocumentElement(RRM.ArkuszSpisowy, -libId1, 2, 3);
            var as2 = AddDocumentElement(RRM.ArkuszSpisowy, -libId2, 1, 3);

            var invId = invDao.CreateArticlesSheetsBasedInventory(RRM.Remanent,
                                                   new int[] { as1, as2 },
                                                   Magazyny.AktualnyMagazyn.Id,
                                                   "Remanent testowy",
                                                   false);
            m_documents.Add(new DocumentID(invId, RRM.Remanent));

            var correctId = invDao.ApproveInventory(invId);
            m_documents.Add(new DocumentID(correctId, RRM.Korekta));
            CheckAmount(articleID, 4);
            CheckAmount(articleID2, 4);

        }

        public void TestService()
        {
            var invDao = new InventoryDAO();

            var articleID = AddArticle("usługa1", 0, 3, true);
            var articleID2 = AddArticle("usługa2", 0, 2, true);

            var as1 = AddDocumentElement(RRM.ArkuszSpisowy, articleID, 0, 3);
            var as2 = AddDocumentElement(RRM.ArkuszSpisowy, articleID2, 0, 3);

            var invId = invDao.CreateArticlesSheetsBasedInventory(RRM.Remanent,
                                                   new int[] { as1, as2 },
                                                   Magazyny.AktualnyMagazyn.Id,
                                                   "Remanent testowy",
                                                   false);
            m_documents.Add(new DocumentID(invId, RRM.Remanent));

            var correctId = invDao.ApproveInventory(invId);
            m_documents.Add(new DocumentID(correctId, RRM.Korekta));
            CheckAmount(articleID, 4);
            CheckAmount(articleID2, 4);
        }

    }
}
#endif
