/*
 * Checks incoming documents: a delivery, a customer return and an internal receipt. Test and
 * TestSN read the document type from m_documentType, and each named variant sets that field and
 * then calls the shared body.
 */
using System;

namespace magazyn.Tests.GUI
{
    public class testPZ : Base.GUITestCase
    {
        protected RRM m_documentType = RRM.Dostawa;

        /// <summary>
        /// Start 2 × 1 plus 3 × 2 plus 4 × 3 gives 9 units worth 20, in 3 deliveries.
        /// </summary>
        public override void Test()
        {
            int a = AddArticle("Towar", 2, 1);

            AddDocumentElement(m_documentType, a, 3, 2);
            AddDocumentElement(m_documentType, a, 4, 3);

            CheckDeliveries(a, 3);
            CheckAmount(a, 9);
            CheckValue(a, 20);
        }

        public void TestPZ()
        {
            m_documentType = RRM.Dostawa;
            Test();
        }

        public void TestZwrotOdOdbiorcy()
        {
            m_documentType = RRM.ZwrotOdOdbiorcy;
            Test();
        }

        public void TestPW()
        {
            m_documentType = RRM.PrzychodWewnetrzny;
            Test();
        }


        /// <summary>
        /// Uses whatever m_documentType holds at call time. There are 4 serials for 4 units at 5,
        /// so the value is 20 in one delivery.
        /// </summary>
        public void TestSN()
        {
            Ustawienia.NumerySeryjne = true;
            string sngroup = Guid.NewGuid().ToString();

            int a = AddArticle("Towar", 0, 0, false);
            Logika.DAO.ArticlesDAO.Instance.UpdateUseSerialNumbers(a, true);

            AddDocumentElement(m_documentType, a, 4, 5, new string[] { sngroup + "sn1", sngroup + "sn2", sngroup + "sn3", sngroup + "sn4" });

            CheckSerials(a, sngroup + "sn1", sngroup + "sn2", sngroup + "sn3", sngroup + "sn4");
            CheckAmount(a, 4);
            CheckValue(a, 20);
            CheckDeliveries(a, 1);
        }

        public void TestPZSN()
        {
            m_documentType = RRM.Dostawa;
            TestSN();
        }

        public void TestZwrotOdOdbiorcySN()
        {
            m_documentType = RRM.ZwrotOdOdbiorcy;
            TestSN();
        }

        public void TestPWSN()
        {
            m_documentType = RRM.PrzychodWewnetrzny;
            TestSN();
        }
    }
}
