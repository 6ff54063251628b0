/*
 * Runs correction documents (RRM.Korekta) through CorrectionDAO against the live database for
 * every article that has stock in the current warehouse. SetUp collects those article ids, and
 * Test walks them. For each article it runs four scenarios in turn: zeroing one random delivery,
 * zeroing all deliveries, adding extra quantity at a new price, and re-saving the unchanged state.
 * Each scenario reads the article's deliveries and builds a map of delivery id to target quantity,
 * along with the expected total quantity and value. It then saves one correction element, compares
 * the totals with two separate SQL sources and deletes the correction before the next scenario
 * reads the deliveries again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;

namespace magazyn.Tests
{
    class testCorrection : Tests.Base.TestCase
    {
        /// <summary>
        /// Shared by all scenarios and created in SetUp, so SetUp has to run before Test.
        /// </summary>
        CorrectionDAO m_dao;
        /// <summary>
        /// Stays -1 until SetUp reads the current warehouse; every query and document in the
        /// scenarios is scoped to it.
        /// </summary>
        private int m_magID = -1;
        private int m_userID = -1;
        Random m_rand;
        /// <summary>
        /// Filled by SetUp in query order; Test takes one article at a time from it.
        /// </summary>
        List<int> m_towary = new List<int>();

        /// <summary>
        /// Prepares the shared state and refuses to continue when the warehouse has no stock rows,
        /// because an empty list would let Test pass without checking anything.
        /// </summary>
        public override void SetUp()
        {
            m_dao = (CorrectionDAO)DocumentDAOFactory.CreateDAO(RRM.Korekta);
            m_userID = Ustawienia.IdUzytkownika;
            m_rand = new Random(DateTime.Now.Second);
            m_magID = Magazyny.AktualnyMagazyn.Id;

            // The warehouse id is an int, so building the SQL text by concatenation only ever
            // inserts digits.
            using (dbReader reader = new dbReader("SELECT IdTowaru FROM StanyWDniu(getdate()) WHERE IDMagazynu = " + m_magID.ToString()))
                while (reader.Read())
                    m_towary.Add(reader.ColumnInt("IdTowaru"));

            if (m_towary.Count == 0)
                throw new Exception("Brak towarów w magazynie " + m_magID.ToString());
        }

        public override void TearDown()
        {
        }

		public override void Test()
		{
			// A failure in any scenario ends the whole run at that article; later articles are not
			// tried.
			foreach (var towar in m_towary)
			{
				// Checked once per article, so a stop request takes effect between articles and
				// never halfway through a scenario.
				if (this.BreakFlag)
					throw new Exception("Przerwa na życzenie użytkownika");
				try
				{
					// Pumps pending window messages so the UI stays responsive during a long run
					// over many articles.
					Application.DoEvents();
					testDlaTowaru(towar);
				}
				catch (Exception e)
				{
					// Wraps the failure with the article id and the full text of the inner
					// exception, including its stack trace, so the failing article and scenario
					// can be identified.
					throw new Exception("Wyjątek dla towaru: " + towar + ". " + e);
				}
			}
		}


        private int DodajTowar(string nazwa, decimal ilosc, decimal cena)
        {
            int idTowaru = db.SqlIntQ("INSERT INTO [dbo].[Towar] ([Nazwa], [IDMagazynu], [StanPoczatkowy], [CenaPoczatkowa], [IDJednostkiMiary]) VALUES (@Nazwa, @IDMag, @Ilosc, @Cena, 1) SELECT CAST(SCOPE_IDENTITY() as int)",
                new SqlParameter("@Nazwa", nazwa),
                new SqlParameter("@IDMag", m_magID),
                new SqlParameter("@Ilosc", ilosc),
                new SqlParameter("@Cena", cena)
                );
            if (ilosc > 0)
                db.SqlNonQuery("Towar.UtworzBO.sql", new SqlParameter("@ID", idTowaru), new SqlParameter("@IDUzytkownika", m_userID));
            return idTowaru;
        }
        private int DodajPZ(int idTowaru, decimal ilosc, decimal cena)
        {
            int idPZ = -1;
            SqlParameter pPZ = new SqlParameter("@ID", idPZ);
            pPZ.Direction = System.Data.ParameterDirection.Output;
            db.SqlNonQueryQ("EXEC [dbo].[UtworzRuchMagazynowy] @Data,'',1,@IDMagazynu,'PZ test',NULL,@ID OUTPUT",
                new SqlParameter("@Data", DateTime.Now),
                new SqlParameter("@IDMagazynu", m_magID),
                pPZ);
            int idRuch = (int)pPZ.Value;
            db.SqlNonQueryQ("EXEC [dbo].[UtworzElement] @IDRuchuMagazynowego,@IDTowaru,@Ilosc,@CenaJednostkowa,'',0,@IDUzytkownika",
                new SqlParameter("@IDRuchuMagazynowego", idRuch),
                new SqlParameter("@IDTowaru", idTowaru),
                new SqlParameter("@Ilosc", ilosc),
                new SqlParameter("@CenaJednostkowa", cena),
                new SqlParameter("@IDUzytkownika", m_userID));
            return idRuch;
        }

        /// <summary>
        /// The four scenarios run in a fixed order. Each one re-reads the deliveries itself and
        /// deletes its own correction, and the first failing check skips the rest.
        /// </summary>
        private void testDlaTowaru(int idTowaru) 
        {
            print("Test dla towaru: " + idTowaru.ToString());
            testUsunieciaJednejLosowejDostawy(idTowaru);
            testUsunieciaWszystkichDostaw(idTowaru);
            testKorektyDodatniej(idTowaru);
            testKorektyTozsamej(idTowaru);
        }

        /// <summary>
        /// Example: deliveries A (5 at 2) and B (3 at 4), with B chosen. The map becomes {A:5,
        /// B:0}, quantity 5, value 10. The element is then saved with quantity 5 and average price
        /// 10 / 5 = 2.
        /// </summary>
        private void testUsunieciaJednejLosowejDostawy(int idTowaru)
        {
            print("Test usunięcia jednej losowej dostawy...");
            List<Dostawa> dostawy = PobierzDostawy(idTowaru);
            // Next(Count) yields an index from 0 to Count-1; PobierzDostawy throws on an empty
            // list, so the index is always valid.
            Dostawa do_usun = dostawy[m_rand.Next(dostawy.Count)];
            // Only the in-memory copy changes; through MapaDostaw, this zero becomes the
            // delivery's target quantity and drops its value from the expected totals.
            do_usun.ilosc = 0;
            decimal wartosc;
            decimal ilosc;
            Dictionary<int, decimal> map = MapaDostaw(dostawy, out wartosc, out ilosc);
            int idKorekty = m_dao.CreateDocument(RRM.Korekta, m_magID, m_userID);
            m_dao.SetDocumentName(idKorekty, "korekta testowa");
            // The price is the average value per unit of what remains. When nothing remains,
            // quantity is 0, so it falls back to the removed delivery's price instead of dividing
            // by zero.
            m_dao.SaveElement(idKorekty, 0, idTowaru, ilosc, ilosc == 0 ? do_usun.cena : wartosc / ilosc, "", map);
            // Both stock readings have to equal the expected quantity; agreement with only one of
            // them still fails the scenario.
            if (ilosc != IloscTowaru(idTowaru) || ilosc != IloscTowaru2(idTowaru))
                throw new Exception("testUsunieciaJednejLosowejDostawy: Nieprawidlowa ilosć towaru!");
            if (wartosc != WartoscTowaru(idTowaru)  || wartosc != WartoscTowaru2(idTowaru))
                throw new Exception("testUsunieciaJednejLosowejDostawy: Nieprawidlowa wartość towaru!");
            m_dao.DeleteDocument(idKorekty);
        }

        /// <summary>
        /// With every delivery zeroed, MapaDostaw returns 0 for both quantity and value, so the
        /// element is saved with quantity 0 and price 0, and both stock readings have to drop to
        /// zero.
        /// </summary>
        private void testUsunieciaWszystkichDostaw(int idTowaru)
        {
            print("Test usunięcia wszystkich dostaw...");
            List<Dostawa> dostawy = PobierzDostawy(idTowaru);
            foreach (Dostawa d in dostawy)
                d.ilosc = 0;
            decimal wartosc;
            decimal ilosc;
            Dictionary<int, decimal> map = MapaDostaw(dostawy, out wartosc, out ilosc);
            int idKorekty = m_dao.CreateDocument(RRM.Korekta, m_magID, m_userID);
            m_dao.SaveElement(idKorekty, 0, idTowaru, 0, 0, "", map);
            if (ilosc != IloscTowaru(idTowaru) || ilosc != IloscTowaru2(idTowaru))
                throw new Exception("testUsunieciaWszystkichDostaw: Nieprawidlowa ilosć towaru!");
            if (wartosc != WartoscTowaru(idTowaru) || wartosc != WartoscTowaru2(idTowaru))
                throw new Exception("testUsunieciaWszystkichDostaw: Nieprawidlowa wartość towaru!");
            m_dao.DeleteDocument(idKorekty);
        }

        /// <summary>
        /// The map keeps every delivery at its current quantity while the element asks for more.
        /// The test expects the surplus to be valued at the new price. Example: stock 8 worth 20,
        /// with ilosc2 = 3 and cena = 4, gives expected quantity 11 and value 20 + 3 * 4 = 32.
        /// </summary>
        private void testKorektyDodatniej(int idTowaru)
        {
            print("Test korekty dodatniej...");
            List<Dostawa> dostawy = PobierzDostawy(idTowaru);
            decimal wartosc;
            decimal ilosc;
            Dictionary<int, decimal> map = MapaDostaw(dostawy, out wartosc, out ilosc);
            // Next's upper bound is exclusive, so the extra quantity is 1 to 9 and the price below
            // is 2 to 4.
            decimal ilosc2 = m_rand.Next(1, 10);
            decimal cena = m_rand.Next(2, 5);
            int idKorekty = m_dao.CreateDocument(RRM.Korekta, m_magID, m_userID);
            m_dao.SaveElement(idKorekty, 0, idTowaru, ilosc + ilosc2, cena, "", map);
            if ((ilosc + ilosc2) != IloscTowaru(idTowaru) || (ilosc + ilosc2) != IloscTowaru2(idTowaru))
                throw new Exception("testKorektyDodatniej: Nieprawidlowa ilosć towaru!");
            decimal wartoscTowaru = ilosc2 * cena + wartosc;
            if (wartoscTowaru != WartoscTowaru(idTowaru) || wartoscTowaru != WartoscTowaru2(idTowaru))
                throw new Exception("testKorektyDodatniej: Nieprawidlowa wartość towaru!");
            m_dao.DeleteDocument(idKorekty);
        }

        /// <summary>
        /// Saves a correction that restates the current state: same delivery quantities, same total
        /// and average price. Both totals therefore have to come back unchanged. The price is 0
        /// when the stock is empty, to avoid dividing by zero.
        /// </summary>
        private void testKorektyTozsamej(int idTowaru)
        {
            print("Test korekty tożsamej...");
            List<Dostawa> dostawy = PobierzDostawy(idTowaru);
            decimal wartosc;
            decimal ilosc;
            Dictionary<int, decimal> map = MapaDostaw(dostawy, out wartosc, out ilosc);
            int idKorekty = m_dao.CreateDocument(RRM.Korekta, m_magID, m_userID);
            m_dao.SaveElement(idKorekty, 0, idTowaru, ilosc, ilosc == 0 ? 0 : wartosc / ilosc, "", map);
            if (ilosc != IloscTowaru(idTowaru) || ilosc != IloscTowaru2(idTowaru))
                throw new Exception("testKorektyTozsamej: Nieprawidlowa ilosć towaru!");
            if (wartosc != WartoscTowaru(idTowaru) || wartosc != WartoscTowaru2(idTowaru))
                throw new Exception("testKorektyTozsamej: Nieprawidlowa wartość towaru!");
            m_dao.DeleteDocument(idKorekty);
        }
        
        /// <summary>
        /// Builds one Dostawa per row of the detailed stock for the article: the delivery element
        /// id, its document number, its remaining quantity and its unit price.
        /// </summary>
        private List<Dostawa> PobierzDostawy(int idTowaru)
        {
            List<Dostawa> dostawy = new List<Dostawa>();
            using (dbReader reader = new dbReader("SELECT IDElementuPZ, NrDokumentu, ilosc, CenaJednostkowa FROM StanySzczegolowo(getdate()) where idTowaru = " + idTowaru.ToString()))
                while (reader.Read())
                    dostawy.Add(new Dostawa(reader.ColumnInt("IDElementuPZ"), reader.Column("NrDokumentu"), reader.ColumnDec("ilosc"), reader.ColumnDec("CenaJednostkowa")));
            // The scenarios index into this list at random and divide by its totals, so an article
            // without deliveries is reported here instead.
            if(dostawy.Count == 0)
                throw new Exception("Brak dostaw dla towaru " + idTowaru.ToString() + "!!!");
            return dostawy;
        }

        /// <summary>
        /// First reading of the article's current value; no row yields 0, which matches the
        /// expected value after all deliveries are zeroed.
        /// </summary>
        public decimal WartoscTowaru(int idTowaru)
        {
            object o = db.SqlObjectQ("SELECT wartosc FROM dbo.StanyWdniu(getdate()) WHERE idTowaru = @idTowaru",
                new SqlParameter("@idTowaru", idTowaru));
            return o == null ? 0 : (decimal)o;
        }

        /// <summary>
        /// Second, independent reading of the value, scoped to the current warehouse; the scenarios
        /// require it to agree with WartoscTowaru.
        /// </summary>
        public decimal WartoscTowaru2(int idTowaru)
        {
            object o = db.SqlObjectQ("SELECT dbo.WartoscTowaru(@idTowaru, getdate(), @mag)",
                new SqlParameter("@idTowaru", idTowaru),
                new SqlParameter("@mag", this.m_magID));
            return o == null ? 0 : (decimal)o;
        }

        /// <summary>
        /// Returns delivery id to quantity and sums quantity and quantity × price as out values.
        /// Example: (id 7, 5 at 2) and (id 9, 0 at 4) give {7:5, 9:0}, value 10 and quantity 5. A
        /// repeated delivery id makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<int, decimal> MapaDostaw(List<Dostawa> list, out decimal wartosc, out decimal ilosc)
        {
            Dictionary<int, decimal> r = new Dictionary<int, decimal>();
            wartosc = 0;
            ilosc = 0;
            foreach (Dostawa dostawa in list)
            {
                r.Add(dostawa.id, dostawa.ilosc);
                wartosc += dostawa.ilosc * dostawa.cena;
                ilosc += dostawa.ilosc;
            }
            return r;
        }

        /// <summary>
        /// First reading of the article's current quantity; no row yields 0.
        /// </summary>
        public decimal IloscTowaru(int idTowaru)
        {
            object o = db.SqlObjectQ("SELECT ilosc FROM dbo.StanyWdniu(getdate()) WHERE idTowaru = @idTowaru",
                new SqlParameter("@idTowaru", idTowaru));
            return o == null ? 0 : (decimal)o;
        }

        /// <summary>
        /// Second quantity reading, summed over a date range that ends now and scoped to the
        /// current warehouse; it has to match IloscTowaru.
        /// </summary>
        public decimal IloscTowaru2(int idTowaru)
        {
            object o = db.SqlObjectQ("SELECT dbo.IloscTowaru(@idTowaru, '1900-01-01',getdate(), @mag)",
                new SqlParameter("@idTowaru", idTowaru),
                new SqlParameter("@mag", this.m_magID));
            return o == null ? 0 : (decimal)o;
        }
    }

    /// <summary>
    /// Mutable holder for one delivery row; the scenarios overwrite ilosc to set the target
    /// quantity before building the map.
    /// </summary>
    public class Dostawa
    {
        public int id;
        public decimal cena;
        public decimal ilosc;
        public string nazwa;

        public Dostawa(int _id, string _nazwa, decimal _ilosc, decimal _cena)
        {
            this.id = _id;
            this.ilosc = _ilosc;
            this.cena = _cena;
            this.nazwa = _nazwa;
        }

    }
}
