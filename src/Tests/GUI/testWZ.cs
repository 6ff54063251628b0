/*
 * Checks how outgoing documents of the type in m_documentType take stock from deliveries. Test
 * applies each calculating mode in turn on the shared SelvaRioDAO instance and runs TestInternal,
 * which sends LOCPRIO to TestLocPrio. Each scenario issues three documents and, after each one,
 * checks the deliveries left and the stock value. TestSN covers serial-numbered stock, and
 * TestWithSellPrice covers the price taken from the article.
 */
using System;
using System.Collections.Generic;
using magazyn.Tests.Base;
using System.Data.SqlClient;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;

namespace magazyn.Tests.GUI
{
    public class testWZ : GUITestCase
    {
        protected DocumentDAO m_dao;
        private RRM m_documentType = RRM.Sprzedaz;

        public override void SetUp()
        {
            base.SetUp();

            // The DAO is built from the document type held at SetUp time and is used only to edit
            // delivery elements.
            m_dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(m_documentType);
        }

        public override void Test()
        {
            // The mode is a global setting, so it is applied before each pass; an enum value with
            // no case in TestInternal ends the test with an exception.
            foreach (var cm in (CalculatingMode[])Enum.GetValues(typeof(CalculatingMode)))
            {
                SelvaRioDAO.Instance.SetCalculatingMode(cm);

                TestInternal();
            }
        }

        private void TestInternal()
        {
            int[] amounts, remainings;

            // Stock is the article's starting 2 plus deliveries of 4 and 6, all at price 1, so
            // value equals quantity. Each issue empties exactly one delivery, and remainings[0] is
            // the value before any issue. For example, LIFO takes 6, 4, 2 and leaves 12, 6, 2,
            // while FIFO takes 2, 4, 6 and leaves 12, 10, 6.
            switch (SelvaRioDAO.Instance.GetCurrentCalculatingMode())
            {
                case CalculatingMode.LIFO:
                    amounts = new int[] { 6, 4, 2 };
                    remainings = new int[] { 12, 6, 2 };
                    break;
                case CalculatingMode.FIFO:
                    amounts = new int[] { 2, 4, 6 };
                    remainings = new int[] { 12, 10, 6 };
                    break;
                case CalculatingMode.LOCPRIO:
                    TestLocPrio();
                    return;
                // The 4-unit delivery expires today and the 6-unit one tomorrow, so EXPIRE takes
                // 4, then 6, and last the starting 2, which gets no expiry date here.
                case CalculatingMode.EXPIRE:
                    amounts = new int[] { 4, 6, 2 };
                    remainings = new int[] { 12, 8, 2 };
                    break;
                default:
                    throw new Exception("Unsupported calculating mode: " + SelvaRioDAO.Instance.GetCurrentCalculatingMode().ToString());
            }

            int id = AddArticle("Towar", 2, 1, false);

            AddDocumentElement(RRM.Dostawa, id, 4, 1);
            // Each expiry date is set through LatelyAddedElementID straight after its delivery,
            // before the next add.
            m_dao.UpdateElement(LatelyAddedElementID, "DataWaznosci", DateTime.Now);

            AddDocumentElement(RRM.Dostawa, id, 6, 1);
            m_dao.UpdateElement(LatelyAddedElementID, "DataWaznosci", DateTime.Now.AddDays(1));

            // Three deliveries are expected: the starting stock plus the two added above.
            CheckDeliveries(id, 3);
            CheckValue(id, remainings[0]);

            AddDocumentElement(m_documentType, id, amounts[0], 1);

            CheckDeliveries(id, 2);
            CheckValue(id, remainings[1]);

            AddDocumentElement(m_documentType, id, amounts[1], 1);

            CheckDeliveries(id, 1);
            CheckValue(id, remainings[2]);

            AddDocumentElement(m_documentType, id, amounts[2], 1);

            CheckDeliveries(id, 0);
            CheckValue(id, 0);
        }

        private void TestLocPrio()
        {
            int loc1ID = LocationDAO.Instance.AddLocation("loc1", "loc1", Magazyny.AktualnyMagazyn.Id, 1);
            int loc2ID = LocationDAO.Instance.AddLocation("loc2", "loc2", Magazyny.AktualnyMagazyn.Id, 2);
            int loc3ID = LocationDAO.Instance.AddLocation("loc3", "loc3", Magazyny.AktualnyMagazyn.Id, 3);
            m_locations.AddRange(new[] { loc1ID, loc2ID, loc3ID });

            int id = AddArticle("Towar", 0, 1, false);

            // Deliveries of 2, 4 and 6 go to loc1, loc2 and loc3, which were created with 1, 2 and
            // 3 as their last argument; the article starts empty.
            AddDocumentElement(RRM.Dostawa, id, 2, 1);
            m_dao.UpdateElementLocationID(LatelyAddedElementID, loc1ID);

            AddDocumentElement(RRM.Dostawa, id, 4, 1);
            m_dao.UpdateElementLocationID(LatelyAddedElementID, loc2ID);

            AddDocumentElement(RRM.Dostawa, id, 6, 1);
            m_dao.UpdateElementLocationID(LatelyAddedElementID, loc3ID);

            CheckDeliveries(id, 3);
            CheckValue(id, 12);

            // The issues of 2, 4 and 6 are expected to empty loc1, then loc2, then loc3, leaving
            // values 10, 6 and 0.
            AddDocumentElement(m_documentType, id, 2, 1);

            CheckDeliveries(id, 2);
            CheckValue(id, 10);

            AddDocumentElement(m_documentType, id, 4, 1);

            CheckDeliveries(id, 1);
            CheckValue(id, 6);

            AddDocumentElement(m_documentType, id, 6, 1);

            CheckDeliveries(id, 0);
            CheckValue(id, 0);
        }

        #region przedefiniowane Test() na poszczegolne dokumenty
        //wyszczegolnienie poszczegolnych testow sluzy pozniejszej indentyfikacji ktory dokument zawiodl w testach

        public void TestWZ()
        {
            m_documentType = RRM.Sprzedaz;
            Test();
           
        }

        public void TestZwrotDoDostawcy()
        {
            m_documentType = RRM.ZwrotDoDostawcy;
            Test();
            
        }

        public void TestRW()
        {
            m_documentType = RRM.RozchodWewnetrzny;
            Test();
           
        }

        #endregion

        public void TestSN()
        {
            Ustawienia.NumerySeryjne = true;
            // The GUID prefix keeps these serials unique between runs.
            string sn = Guid.NewGuid().ToString();
            int id = AddArticle("Towar", 0, 0, false);
            ArticlesDAO.Instance.UpdateUseSerialNumbers(id, true);

            // Deliveries of 2, 3 and 4 units carry sn1 to sn9, and each element ID is read
            // straight after its add.
            AddDocumentElement(RRM.Dostawa, id, 2, 1, new string[] { sn + "sn1", sn + "sn2" });
            int dostawa1 = LatelyAddedElementID;

            AddDocumentElement(RRM.Dostawa, id, 3, 1, new string[] { sn + "sn3", sn + "sn4", sn + "sn5" });
            int dostawa2 = LatelyAddedElementID;

            AddDocumentElement(RRM.Dostawa, id, 4, 1, new string[] { sn + "sn6", sn + "sn7", sn + "sn8", sn + "sn9" });
            int dostawa3 = LatelyAddedElementID;

            CheckSerials(id, new string[] { sn + "sn1", sn + "sn2", sn + "sn3", sn + "sn4", sn + "sn5", sn + "sn6", sn + "sn7", sn + "sn8", sn + "sn9" });
            CheckAmount(id, 9);

            // The dictionary maps a delivery element ID to the quantity taken from it. Here one
            // unit is taken from each delivery (sn1, sn5, sn7), so 9 falls to 6.
            var elementy = new Dictionary<int, decimal>();
            elementy.Add(dostawa1, 1);
            elementy.Add(dostawa2, 1);
            elementy.Add(dostawa3, 1);

            AddDocumentElement(m_documentType, id, 3, 1, new string[] { sn + "sn1", sn + "sn5", sn + "sn7" }, elementy);

            CheckSerials(id, new string[] { sn + "sn2", sn + "sn3", sn + "sn4", sn + "sn6", sn + "sn8", sn + "sn9" });
            CheckAmount(id, 6);

            elementy.Clear();
            elementy.Add(dostawa1, 1);
            elementy.Add(dostawa2, 2);
            elementy.Add(dostawa3, 2);

            // Takes 1 + 2 + 2 = 5 serials, leaving only sn8; the expected amount falls by 5, from
            // 6 to 1.
            AddDocumentElement(m_documentType, id, 3, 1, new string[] { sn + "sn2", sn + "sn3", sn + "sn4", sn + "sn6", sn + "sn9" }, elementy);

            CheckSerials(id, new string[] { sn + "sn8" });
            CheckAmount(id, 1);

            elementy.Clear();
            elementy.Add(dostawa3, 1);

            AddDocumentElement(m_documentType, id, 3,1, new string[] { sn + "sn8"}, elementy);

            CheckSerials(id, new string[] { });
            CheckAmount(id, 0);
        }

        public void TestWZSN()
        {
            m_documentType = RRM.Sprzedaz;
            TestSN();
            
        }

        public void TestZwrotDoDostawcySN()
        {
            m_documentType = RRM.ZwrotDoDostawcy;
            TestSN();
            
        }

        public void TestRWSN()
        {
            m_documentType = RRM.RozchodWewnetrzny;
            TestSN();
            
        }

        public void TestWithSellPrice()
        {
            // The setting is forced to false and persisted; finally restores and persists the
            // previous value even if the update or a check throws.
            bool old = Ustawienia.CenaJakoMarza;
            try
            {
                Ustawienia.CenaJakoMarza = false;
                Ustawienia.ZapiszUstawienie(Ustawienia.CenaJakoMarza, "CenaJakoMarza");

                int articleID = AddArticle("towar", 2, 2, false);

                if (!db.SqlNonQueryQ("UPDATE Towar SET CenaSprzedazy = @SellPrice WHERE IDTowaru = @ID", 
                    new SqlParameter[]{
                        new SqlParameter("@SellPrice", 3),
                        new SqlParameter("@ID", articleID)}))
                {
                    throw new Exception("Nie udało sie zmodyfikować 'ceny sprzedaży' towaru");
                }

                // Sells 2 units at price -1 and expects a document value of 2 × 3 = 6, matching
                // the sell price written above.
                int elementID = AddDocumentElement(RRM.Sprzedaz, articleID, 2, -1);

                CheckDocumentValue(elementID, 6);
            }
            finally
            {
                Ustawienia.CenaJakoMarza = old;
                Ustawienia.ZapiszUstawienie(Ustawienia.CenaJakoMarza, "CenaJakoMarza");
            }
        }
    }
}
