/*
 * Load test that fills a new test warehouse with articles and locations, then records one receipt
 * and one issue document that cover every article and location pair. Test50000 creates the
 * warehouse first and stores its id in m_magID, which CreateArticles and CreateLocations both
 * read, so they must run after that step. With 10000 articles and 5 locations, the loops write
 * 10000 × 5 = 50000 element rows per document. Any database helper result of -1 is treated as a
 * failure and becomes an exception, so the run stops at the first failed insert.
 */
namespace magazyn.Tests
{
    using magazyn.Logika.DAO;
    using magazyn.Logika.Model.Items;
    using magazyn.Tests.Base;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics;

    public class LocTest : TestCase
    {
        /// <summary>
        /// Holds -1 until Test50000 stores the id of the warehouse it created.
        /// </summary>
        private int m_magID = -1;

        /// <summary>
        /// Only delegates to TestCase, so all test setup and cleanup live in the base class.
        /// </summary>
        public override void SetUp()
        {
            base.SetUp();
        }

        public override void TearDown()
        {
            base.TearDown();
        }

        /// <summary>
        /// Inserts cnt articles one by one into Towar under the current warehouse, with unit of
        /// measure id fixed at 1. Each article gets a fresh GUID as its barcode and "towar_" plus
        /// that GUID as its name, so repeated runs do not collide. The new id is read back from
        /// SCOPE_IDENTITY in the same batch. With cnt 0 the list is returned empty.
        /// </summary>
        private List<Article> CreateArticles(int cnt)
        {
            List<Article> list = new List<Article>();
            for (int i = 0; i < cnt; i++)
            {
                Article item = new Article();
                item.Barcode = Guid.NewGuid().ToString();
                item.Name = "towar_" + item.Barcode;
                item.ID = db.SqlIntQ("INSERT INTO Towar (Nazwa, KodKreskowy, IDMagazynu, IDJednostkiMiary) VALUES (@Nazwa, @Barcode, @MagID, 1); SELECT cast(SCOPE_IDENTITY() as int)",
                    new SqlParameter("@Nazwa", item.Name),
                    new SqlParameter("@Barcode", item.Barcode),
                    new SqlParameter("@MagID", m_magID));
                if (item.ID == -1)
                    throw new Exception("nie udało się dodać towaru");

                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Creates loc_cnt locations through WarehouseLocations.Insert.sql with the codes L0, L1
        /// and so on, and returns their ids in that order.
        /// </summary>
        private List<int> CreateLocations(int loc_cnt)
        {
            List<int> loc_list = new List<int>();
            for (int i = 0; i < loc_cnt; i++)
            {
                int id = db.SqlInt("WarehouseLocations.Insert.sql",
                    new SqlParameter("@LocationCode", "L" + i.ToString()),
                    new SqlParameter("@IDMagazynu", m_magID));
                if (id == -1)
                    throw new Exception("nie udało się dodać lokalizacji");
                loc_list.Add(id);
            }
            return loc_list;
        }

        public void Test50000()
        {
            // Must come first, because the helpers below read m_magID.
            m_magID = SelvaRioDAO.Instance.CreateWarehouse("TEST MAG", "TM");
            if (m_magID == -1)
                throw new Exception("nie udało się utworzyć magazynu testowego");

            int item_cnt = 10000;
            int loc_cnt = 5;
            List<Article> articles = new List<Article>();
            List<int> locations = new List<int>();

            Trace.TraceInformation("Tworzymy towary...");
            articles = CreateArticles(item_cnt);

            Trace.TraceInformation("Tworzymy lokalizacje...");
            locations = CreateLocations(loc_cnt);

            // PZ
            Trace.TraceInformation("Tworzymy dok PZ...");
            // Receipt header: movement kind 1, number PZ01, dated by the database server clock and
            // tied to Ustawienia.IdUzytkownika.
            int IDPZ = db.SqlIntQ("INSERT INTO dbo.RuchMagazynowy (Data, IDRodzajuRuchuMagazynowego, IDMagazynu, NrDokumentu, IDUzytkownika) VALUES (GETDATE(), 1, @MagID, 'PZ01', @User); SELECT cast(SCOPE_IDENTITY() as int)",
                new SqlParameter("@MagID", m_magID),
                new SqlParameter("@User", Ustawienia.IdUzytkownika));
            if (IDPZ == -1)
                throw new Exception("nie udało się utworzyć dok. PZ");

            // el pz
            Trace.TraceInformation("Uzupełniamy dok PZ...");
            // Writes one PZ element per article and location, each with quantity 1 and unit price
            // 1, so every article is stocked once at every location.
            foreach (Article article in articles)
                foreach (int loc_id in locations)
                {
                    bool ok = db.SqlNonQueryQ("INSERT INTO dbo.ElementRuchuMagazynowego(Uzytkownik, Ilosc, CenaJednostkowa, IDRuchuMagazynowego, IDTowaru, IDWarehouseLocation) VALUES (@User, 1, 1, @IDPZ, @ItemID, @LocID)",
                        new SqlParameter("@IDPZ", IDPZ),
                        new SqlParameter("@ItemID", article.ID),
                        new SqlParameter("@LocID", loc_id),
                        new SqlParameter("@User", Ustawienia.IdUzytkownika));
                    if (ok == false)
                        throw new Exception("nie udało się utworzyć elementu dok PZ");
                }

            // WZ
            Trace.TraceInformation("Tworzymy dok WZ...");
            // Issue header: movement kind 2, number WZ01, in the same warehouse as the receipt.
            int IDWZ = db.SqlIntQ("INSERT INTO dbo.RuchMagazynowy (Data, IDRodzajuRuchuMagazynowego, IDMagazynu, NrDokumentu, IDUzytkownika) VALUES (GETDATE(),2, @MagID, 'WZ01', @User); SELECT cast(SCOPE_IDENTITY() as int)",
                new SqlParameter("@MagID", m_magID),
                new SqlParameter("@User", Ustawienia.IdUzytkownika));
            if (IDWZ == -1)
                throw new Exception("nie udało się utworzyć dok. WZ");

            foreach (Article article in articles)
                foreach (int loc_id in locations)
                {
                    // WZ elements pass no location, so the inner loop only repeats the same
                    // article once per location, which gives 5 issue rows of quantity 1 per
                    // article with empty notes.
                    int id = db.SqlInt("ElementuRuchuMagazynowego.UtworzElementUwagi.sql",
                        db.Par("@IDRuchuMagazynowego", IDWZ),
                        db.Par("@IDTowaru", article.ID),
                        db.Par("@Ilosc", 1),
                        db.Par("@CenaJednostkowa", 1),
                        db.Par("@Uwagi", ""),
                        db.Par("@IDUzytkownika", Ustawienia.IdUzytkownika));
                    if (id == -1)
                        throw new Exception("nie udało się dodać el. WZ");
                }
        }
    }
}
