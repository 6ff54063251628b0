/*
 * Checks that joining two articles removes the first one. It creates a uniquely named target
 * warehouse, adds two articles, and copies each one into that warehouse with a SQL script. It then
 * builds a transfer whose two lines are each mapped to their copy through DstArticleID. After
 * JoinItems, GetArticle must no longer return the first article.
 */
using System;
using magazyn.Tests.Base;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Documents;

namespace magazyn.Tests.GUI
{
    public class testJoinItems : GUITestCase
    {
        private int m_magID = -1;
        public override void Test()
        {
            String GUID = Guid.NewGuid().ToString();
            // A new GUID makes the warehouse name unique, and its first 30 of 36 characters serve
            // as the second argument.
            m_magID = SelvaRioDAO.Instance.CreateWarehouse("Magazyn" + GUID, GUID.Substring(0, 30));
            if (m_magID < 0) throw new Exception("Nie udało się utworzyć magazynu docelowego");

            int id1 = AddArticle("t1", 12, 22, false, false, null);
            int id2 = AddArticle("t2", 17, 24.5M, false, false, null);

            int did1 = db.SqlInt("Towar.KopiujTowar.sql", new System.Data.SqlClient.SqlParameter("@IDStaregoTowaru", id1),
                new System.Data.SqlClient.SqlParameter("@IDMagazynuDocelowego", m_magID));

            if (did1 < 0) throw new Exception("Nie udało się utworzyć towaru docelowego");

            int did2 = db.SqlInt("Towar.KopiujTowar.sql", new System.Data.SqlClient.SqlParameter("@IDStaregoTowaru", id2),
                new System.Data.SqlClient.SqlParameter("@IDMagazynuDocelowego", m_magID));

            if (did2 < 0) throw new Exception("Nie udało się utworzyć towaru docelowego");

            m_articles.Add(did1);
            m_articles.Add(did2);

            SrcWarehouseID = Magazyny.AktualnyMagazyn.Id;
            DstWarehouseID = m_magID;

            DstArticleID = did1;
            int element1 = AddDocumentElement(RRM.PrzesuniecieMM, id1, 1, 1);

            DstArticleID = did2;
            // This second call gets the value returned by the first call instead of a document
            // type, with DstArticleID switched to the second copy beforehand.
            AddDocumentElement(element1, id2, 1, 1);

            ArticlesDAO.Instance.JoinItems(id1, id2);

            // jeśli towar nie istnieje, zwracaj null
            if (ArticlesDAO.Instance.GetArticle(id1) != null)
                throw new Exception("Podmieniany towar nie został usunięty");
        }

        public override void TearDown()
        {
            if (m_magID > 0) SelvaRioDAO.Instance.DeleteWarehouse(m_magID);
            base.TearDown();
        }
    }
}
