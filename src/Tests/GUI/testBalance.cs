/*
 * Each test posts stock documents for one article and then checks its remaining value, mostly
 * expecting 0 once every unit has left. TestPZMM builds a second warehouse and a copy of the
 * article there, and TearDown deletes that warehouse afterwards.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Documents;
using System;
using System.Data.SqlClient;

namespace magazyn.Tests.GUI
{
    public class testBalance : Base.GUITestCase
    {
        int m_magID = -1;

        /// <summary>
        /// The start of 2.6 units plus the 1.3 delivered equals the 3.9 sold, so the remaining
        /// value must be exactly 0.
        /// </summary>
        public void TestPZWZ()
        {
            int a = AddArticle("TowarX", 2.6m, 2);

            AddDocumentElement(RRM.Dostawa, a, 1.3m, 3);
            AddDocumentElement(RRM.Sprzedaz, a, 3.9m, 4);

            CheckValue(a, 0);
        }

        /// <summary>
        /// The 1 starting unit plus 2 delivered equals the 3 issued internally, so nothing is left.
        /// </summary>
        public void TestPZRW()
        {
            int a = AddArticle("TowarX", 1, 2);

            AddDocumentElement(RRM.Dostawa, a, 2, 1);
            AddDocumentElement(RRM.RozchodWewnetrzny, a, 3, -1);

            CheckValue(a, 0);
        }

        public void TestPZkPZ()
        {
            int a = AddArticle("TowarX", 1, 2);

            AddDocumentElement(RRM.Dostawa, a, 2, 1);
            AddDocumentElement(RRM.ZwrotDoDostawcy, a, 3, -1);

            CheckValue(a, 0);
        }

        public void TestPZMM()
        {
            Ustawienia.WarehouseLocations = false;
            Ustawienia.Serie = false;

            string g = Guid.NewGuid().ToString();

            // A GUID string is 36 characters, so the code takes its first 30 characters and stays
            // unique per run.
            m_magID = SelvaRioDAO.Instance.CreateWarehouse("Magazyn" + g, g.Substring(0, 30));

            if (m_magID < 0)
                throw new Exception("Nie udało się utworzyć magazynu docelowego");

            int srcID = AddArticle("TowarX", 1, 2);

            AddDocumentElement(RRM.Dostawa, srcID, 2,1);

            // The target article is created by copying the source article into the new warehouse,
            // and the SQL script returns its ID.
            int dstID = db.SqlInt("Towar.KopiujTowar.sql",
                new SqlParameter("@IDStaregoTowaru", srcID),
                new SqlParameter("@IDMagazynuDocelowego", m_magID));

            if (dstID < 0)
                throw new Exception("Nie udało się utworzyć towaru docelowego");

            // The transfer's target article, target warehouse and source warehouse are set just
            // before the transfer element is added.
            DstArticleID = dstID;
            DstWarehouseID = m_magID;
            SrcWarehouseID = Magazyny.AktualnyMagazyn.Id;

            AddDocumentElement(RRM.PrzesuniecieMM, srcID, 3, -1);

            // The source value is 1 × 2 + 2 × 1 = 4, and all of it moves. The destination check
            // uses the exact figure 3.9999999.
            CheckValue(srcID, 0);
            CheckValue(dstID, 3.9999999m);
        }

        public override void TearDown()
        {
            // The ID stays -1 unless TestPZMM created a warehouse, so other tests skip this
            // delete.
            if (m_magID > 0)
                SelvaRioDAO.Instance.DeleteWarehouse(m_magID);

            base.TearDown();
        }
    }
}
