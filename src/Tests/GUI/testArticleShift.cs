using System;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.DAO.Documents;
using magazyn.Tests.Base;
using System.Windows.Forms;

#if UNITY_TESTS
#else
namespace magazyn.Tests.GUI
{
    public class testArticleShift : GUITestCase
    {
        int m_magID = -1;
        int m_loc1 = -1;
        int m_loc2 = -1;

        public void TestSNGlobalUniqieness()
        {
            TestSN(SerialNumbersUniquenessTypes.Global);
        }

        public void TestSNItemUniqieness()
        {
            TestSN(SerialNumbersUniquenessTypes.Item);
        }

        public void TestSN(SerialNumbersUniquenessTypes uniqueness)
        {
            Ustawienia.NumerySeryjne = true;
            Ustawienia.SerialsUniqueness = uniqueness;
            Ustawienia.ZapiszUstawienie(Ustawienia.SerialsUniqueness.ToString(), "SerialsUniqueness");
            var id = AddArticle("towar X", 1, 0,false,new string[]{"sn1"});
            ArticlesDAO.Instance.UpdateUseSerialNumbers(id, true);

            CheckSerials(id, new string[] { "sn1"});

            SrcWarehouseID = Magazyny.AktualnyMagazyn.Id;
            string sGuid = Guid.NewGuid().ToString();
            m_magID = SelvaRioDAO.Instance.CreateWarehouse("Magazyn" + sGuid, sGuid.Substring(0, 30));
            DstWarehouseID = m_magID;

            var dest = db.SqlInt("Towar.KopiujTowar.sql",
                new System.Data.SqlClient.SqlParameter("@IDStaregoTowaru", id),
                new System.Data.SqlClient.SqlParameter("@IDMagazynuDocelowego", m_magID));

            if (dest < 0)
            {
                throw new Exception("Nie udało się utworzyć towaru docelowego");
            }

            DstArticleID = dest;

            AddDocumentElement(RRM.PrzesuniecieMM, id, 1, 1, new string[] { "sn1" });

            CheckSerials(dest, new string[] { "sn1" });
        }

        public void TestLocation()
        {
            Ustawienia.WarehouseLocations = true;
            Ustawienia.NumerySeryjne = false;

            m_loc1 = db.SqlInt("WarehouseLocations.Insert.sql",
                new System.Data.SqlClient.SqlParameter("@LocationCode", "L1_"+Guid.NewGuid().ToString()),
                new System.Data.SqlClient.SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            m_loc2 = db.SqlInt("WarehouseLocations.Insert.sql",
                new System.Data.SqlClient.SqlParameter("@LocationCode", "L2_" + Guid.NewGuid().ToString()),
                new System.Data.SqlClient.SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            var id = AddArticle("towar X", 0, 0);

            LocationID = m_loc1;
            AddDocumentElement(RRM.Dostawa, id, 5, 5);

            SrcWarehouseID = DstWarehouseID = Magazyny.AktualnyMagazyn.Id;
            LocationID = m_loc2;
            AddDocumentElement(RRM.PrzesuniecieMM, id, 5, 0);

            if (db.SqlIntQ("select IDWarehouseLocation from stanyszczegolowo(getdate()) WHERE IDTowaru = @IDTowaru",
                new System.Data.SqlClient.SqlParameter("@IDTowaru", id)) != m_loc2)
            {
                throw new Exception("Niepoprawna lokalizacja towaru!");
            }
		}

        public override void TearDown()
        {
            base.TearDown();
            if (m_loc1 >= 0) { 
                db.SqlNonQuery("WarehouseLocations.Delete.sql",
                    new System.Data.SqlClient.SqlParameter("@IDWarehouseLocation", m_loc1));
            }
            if (m_loc2 >= 0)
            {
                db.SqlNonQuery("WarehouseLocations.Delete.sql",
                    new System.Data.SqlClient.SqlParameter("@IDWarehouseLocation", m_loc2));
            }
            if(m_magID >=0)
            {
                SelvaRioDAO.Instance.DeleteWarehouse(m_magID);
            }
        }
    }
}
#endif
