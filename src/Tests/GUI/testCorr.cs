/*
 * Checks that a correction document sets an article's quantity to a new total. The expected
 * figures show the pattern: an increase adds a delivery at the correction price, and a decrease
 * keeps the price of the stock that remains. TestSN does the same with serial numbers and a
 * per-element quantity map.
 */
using System;

namespace magazyn.Tests.GUI
{
    public class testCorr : Base.GUITestCase
    {
        private RRM m_documentType = RRM.Korekta;

        /// <summary>
        /// Article a: 2 × 4 = 8, and raising it to 3 adds 1 unit at 5, giving 13 across 2
        /// deliveries. Article b: 3 × 5 lowered to 2 leaves 2 × 5 = 10. Article c goes to 0 with no
        /// deliveries. Article d is corrected to its own amount and price, so it stays at 30.
        /// </summary>
        public override void Test()
        {
            int a = AddArticle("towar", 2, 4);

            AddDocumentElement(m_documentType, a, 3, 5);
            CheckAmount(a, 3);
            CheckDeliveries(a, 2);
            CheckValue(a, 13);

            int b = AddArticle("towar2", 3, 5);

            AddDocumentElement(m_documentType, b, 2, 0);
            CheckAmount(b, 2);
            CheckDeliveries(b, 1);
            CheckValue(b, 10);

            int c = AddArticle("towar3", 4, 2);

            AddDocumentElement(m_documentType, c, 0, 0);
            CheckDeliveries(c, 0);
            CheckAmount(c, 0);
            CheckValue(c, 0);

            int d = AddArticle("towar4", 5, 6);

            AddDocumentElement(m_documentType, d, 5, 6);
            CheckDeliveries(d, 1);
            CheckAmount(d, 5);
            CheckValue(d, 30);
        }

        public void TestSN()
        {
            Ustawienia.NumerySeryjne = true;

            string sngroup = Guid.NewGuid().ToString();
            System.Collections.Generic.Dictionary<int, decimal> elsAmounts = new System.Collections.Generic.Dictionary<int, decimal>();

            int a = AddArticle("towar", 0, 0, false);
            Logika.DAO.ArticlesDAO.Instance.UpdateUseSerialNumbers(a, true);

            AddDocumentElement(RRM.Dostawa, a, 2, 2, new string[] { sngroup + "sn1", sngroup + "sn2" });
            // LatelyAddedElementID holds only the most recent element, so each ID is captured
            // right after its add.
            int eID1 = LatelyAddedElementID;

            AddDocumentElement(RRM.Dostawa, a, 3, 3, new string[] { sngroup + "sn3", sngroup + "sn4", sngroup + "sn5" });
            int eID2 = LatelyAddedElementID;

            CheckSerials(a, sngroup + "sn1", sngroup + "sn2", sngroup + "sn3", sngroup + "sn4", sngroup + "sn5");
            CheckAmount(a, 5);

            // Raising the total from 5 to 7 adds the two new serials as a third delivery.
            AddDocumentElement(RRM.Korekta, a, 7, 10, new string[] { sngroup + "sn6", sngroup + "sn7" });
            int eID3 = LatelyAddedElementID;

            CheckSerials(a, sngroup + "sn1", sngroup + "sn2", sngroup + "sn3", sngroup + "sn4", sngroup + "sn5", sngroup + "sn6", sngroup + "sn7");
            CheckAmount(a, 7);
            CheckDeliveries(a, 3);

            // Each of the three delivery elements is cut to 1 unit. The kept serials sn1, sn3 and
            // sn6 come one from each, which gives the total of 3.
            elsAmounts.Add(eID1, 1);
            elsAmounts.Add(eID2, 1);
            elsAmounts.Add(eID3, 1);

            AddDocumentElement(RRM.Korekta, a, 3, 10, new string[] { sngroup + "sn1", sngroup + "sn3", sngroup + "sn6" }, elsAmounts);
            CheckSerials(a, sngroup + "sn1", sngroup + "sn3", sngroup + "sn6");
            CheckAmount(a, 3);
            CheckDeliveries(a, 3);
        }
    }

}
