/*
 * Runs the scripts and helpers behind several service codes straight against the shared test
 * database, with no main window and no dialogs. Each test seeds rows of its own through
 * parameterised SQL, runs one named script or helper, and then checks the resulting rows by count
 * or by value. Tests that change shared rows, such as the first user's login or the price
 * precision settings, write the earlier values back in finally blocks. The class is in the
 * "Database" collection, so xUnit never runs it in parallel with the other classes of that
 * collection.
 */
using System;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Service functions typed into Pomoc › Funkcje dedykowane: the scripts and helpers
    /// frmMain's handlers run, without their confirmation and result dialogs.
    /// </summary>
    [Collection("Database")]
    public class ServiceFunctionTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Session.Open runs before each test body.
        /// The injected fixture is not used here.
        /// </summary>
        public ServiceFunctionTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>
        /// Shorthand for a named SqlParameter. SqlParameter infers the SQL type from the CLR type
        /// of value, so an int id becomes an int parameter.
        /// </summary>
        static SqlParameter P(string name, object value)
        {
            return new SqlParameter(name, value);
        }

        [Fact]
        public void LogoutAllUsersRemovesEveryActiveLicence()
        {
            // code "wyloguj" (LogoutAllUsers)
            db.SqlNonQueryQ("INSERT INTO AktywnaLicencja (IDUzytkownika, NazwaKomputera, Data) VALUES (1, @N, GETDATE())", P("@N", Session.Unique("PC")));
            // The row inserted just above ensures the delete script has something to remove. The
            // count of zero that follows therefore proves rows were deleted, not that none were
            // there.
            Assert.True(db.SqlNonQuery("AktywnaLicencja.UsunWszystkieLicencje.sql"));
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM AktywnaLicencja"));
            // the logged-in workstation takes its own licence again at once
            Assert.True(KA.UruchomLicencje());
            // Exactly one row must remain afterwards, the licence taken just now. The direct count
            // and IloscPolaczen are both expected to report that single row.
            Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM AktywnaLicencja"));
            Assert.Equal(1, KA.IloscPolaczen());
        }

        [Fact]
        public void ConfigPasswordEncryptedWithDesDecryptsBack()
        {
            // code "config_des" (EncrytpConfigPwdWithDES) on a connection string of its own
            string cs = "Data Source=127.0.0.1;Initial Catalog=firma;User ID=sa;Password=Tajne.123";
            // The encrypted string is read back through SqlConnectionStringBuilder below, so it
            // must still parse as a connection string.
            string encrypted = SqlUtils.EncryptPasswordInConnectionString(cs, false);
            string password = new SqlConnectionStringBuilder(encrypted).Password;
            // Only the password value is replaced: it must start with the ENCDPA$ prefix, and the
            // plain password must appear nowhere in the whole string.
            Assert.StartsWith("ENCDPA$", password);
            Assert.DoesNotContain("Tajne.123", encrypted);
            // Round trip: decrypting the encrypted string must give back exactly the original
            // password.
            Assert.Equal("Tajne.123", new SqlConnectionStringBuilder(SqlUtils.DecryptPasswordInConnectionString(encrypted)).Password);
        }

        [Fact]
        public void DeleteZombieMMRemovesTransfersOfDeletedWarehouses()
        {
            // code "usuń MM" (DeleteZombieMM): relations, lines of missing items, then MM of missing warehouses
            int item = Session.Item("ZombieMM");
            // The factory result is cast to DocumentDAO to reach CreateDocument. Both MM documents
            // start in the current warehouse, so only the warehouse change below sets them apart.
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.PrzesuniecieMM);
            int mm = dao.CreateDocument(RRM.PrzesuniecieMM, DateTime.Now, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            int kept = dao.CreateDocument(RRM.PrzesuniecieMM, DateTime.Now, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            db.SqlNonQueryQ("INSERT INTO ElementRuchuMagazynowego (IDRuchuMagazynowego, IDTowaru, Ilosc, CenaJednostkowa) VALUES (@D, @I, 1, 1)", P("@D", mm), P("@I", item));
            // The first MM gets a line and is then moved to a warehouse id the test treats as
            // missing. The second MM stays in a real warehouse as the control case.
            db.SqlNonQueryQ("UPDATE RuchMagazynowy SET IDMagazynu = -77 WHERE IDRuchuMagazynowego = @D", P("@D", mm));
            // A relation row whose element ids match no line, for the relations script to remove.
            db.SqlNonQueryQ("INSERT INTO ZaleznosciPZWZ (IDElementuPZ, IDElementuWZ, Ilosc) VALUES (-1, -2, 1)");
            // The three scripts run in the order the code's own comment gives, relations first,
            // then lines, then MM documents. Each script's integer result is checked as shown.
            Assert.True(db.SqlInt("ZaleznosciPZWZ.ClearZombieRelations.sql") >= 1);
            Assert.NotEqual(-1, db.SqlInt("ElementuRuchuMagazynowego.ClearZombieLines.sql"));
            Assert.True(db.SqlInt("RuchMagazynowy.ClearZombieMM.sql") >= 1);
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM RuchMagazynowy WHERE IDRuchuMagazynowego = @D", P("@D", mm)));
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @D", P("@D", mm)));
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM ZaleznosciPZWZ WHERE IDElementuPZ = -1"));
            // The control document must survive, proving the MM script removes only transfers
            // whose warehouse is missing.
            Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM RuchMagazynowy WHERE IDRuchuMagazynowego = @D", P("@D", kept)));
        }

        [Fact]
        public void IssuePricesBecomePurchasePrices()
        {
            // code "CenyWZ=PZ" (UstawCenyWZnaCenyZakupu)
            var issue = Session.Sale("CenyWZ");
            Assert.True(db.SqlNonQuery("ElementuRuchuMagazynowego.UstawCenyWZnaCenyZakupu.sql", 300));
            // After the script, the issue line's unit price must read 5, the value this test
            // expects as the purchase price of that sale.
            Assert.Equal(5m, db.SqlDecQ("SELECT CenaJednostkowa FROM ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @E", P("@E", issue.line)));
        }

        [Fact]
        public void PositiveIssueLinesBecomePlainIssues()
        {
            // code "napraw dodatnie wydania" (FixPositiveIssuesProblem)
            int item = Session.Item("DodatnieWZ");
            // Setup: 10 units are delivered at 5 an hour before the issue, so the issue of 3 at 7
            // below is fully covered.
            Session.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Now, 0, (item, 3m, 7m));
            // Turns the issue line's quantity to -3, the faulty state the service code looks for.
            db.SqlNonQueryQ("UPDATE ElementRuchuMagazynowego SET Ilosc = -3 WHERE IDRuchuMagazynowego = @D", P("@D", wz));
            string number = DocumentDAOFactory.CreateDAO(RRM.Sprzedaz).GetNumber(wz);
            // The select script must list the broken document by its number before the fix script
            // runs.
            Assert.Contains(number, db.SelectStringList("Naprawa.FixPositiveIssuesProblem.SelectDocuments.sql", "Dokument"));
            Assert.True(db.SqlNonQuery("Naprawa.FixPositiveIssuesProblem.FixDocuments.sql"));
            Assert.Equal(3m, db.SqlDecQ("SELECT Ilosc FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @D", P("@D", wz)));
            Assert.Equal(3m, db.SqlDecQ("SELECT SUM(z.Ilosc) FROM ZaleznosciPZWZ z JOIN ElementRuchuMagazynowego e ON e.IDElementuRuchuMagazynowego = z.IDElementuWZ WHERE e.IDRuchuMagazynowego = @D", P("@D", wz)));
            // After the fix, the line again holds 3 and 3 units are linked to the delivery. The
            // stock is therefore 10 - 3 = 7.
            Assert.Equal(7m, Session.Stock(item));
        }

        [Fact]
        public void ItemsOverheadIsRecalculatedFromPrices()
        {
            // code "napraw narzut" (RepairItemsOverhead)
            int item = Session.Item("Narzut");
            // With purchase price 5 and sale price 8, the recalculated markup is (8 - 5) / 5 × 100
            // = 60. The markup starts at 0, so a script that changed nothing would fail the check.
            db.SqlNonQueryQ("UPDATE Towar SET CenaZakupu = 5, CenaSprzedazy = 8, DomyslnaMarza = 0 WHERE IDTowaru = @I", P("@I", item));
            Assert.True(db.SqlNonQuery("Towar.RecalculateAllItemsMarkup.sql"));
            Assert.Equal(60m, db.SqlDecQ("SELECT DomyslnaMarza FROM Towar WHERE IDTowaru = @I", P("@I", item)));
        }

        [Fact]
        public void AdministratorPasswordResetClearsLoginAndPassword()
        {
            // code "usuń hasło" (Uzytkownik.ResetHasla.sql); the seed's admin login is put back afterwards
            string login = db.SqlStringQ("SELECT Login FROM Uzytkownik WHERE IDUzytkownika = 1");
            try
            {
                // A non-NULL password is set first, so the reset is seen to clear something.
                db.SqlNonQueryQ("UPDATE Uzytkownik SET Haslo = N'x' WHERE IDUzytkownika = 1");
                Assert.True(db.SqlNonQuery("Uzytkownik.ResetHasla.sql"));
                Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM Uzytkownik WHERE IDUzytkownika = 1 AND Login = N'' AND Haslo IS NULL"));
            }
            finally
            {
                db.SqlNonQueryQ("UPDATE Uzytkownik SET Login = @L, Haslo = NULL WHERE IDUzytkownika = 1", P("@L", login));
            }
        }

        [Fact]
        public void InvoicePrecisionIsSavedAndReadBack()
        {
            // codes "invoice2/3/4" (SetInvoicePrecision) save both settings; the program reads them at login
            int miejsca = Ustawienia.MiejscaCeny, precision = Ustawienia.InvoicePrecision;
            // Both settings are saved as 3 and then reloaded from the database. The check
            // therefore reads the stored values, not the in-memory ones.
            try
            {
                Ustawienia.ZapiszUstawienie("3", "MiejscaCeny");
                Ustawienia.ZapiszUstawienie("3", "InvoicePrecision");
                Ustawienia.WczytajUstawieniaZBazy();
                Assert.Equal(3, Ustawienia.MiejscaCeny);
                Assert.Equal(3, Ustawienia.InvoicePrecision);
            }
            finally
            {
                // The values read before the change are written back and reloaded, so later tests
                // see the old precision again.
                Ustawienia.ZapiszUstawienie(miejsca.ToString(), "MiejscaCeny");
                Ustawienia.ZapiszUstawienie(precision.ToString(), "InvoicePrecision");
                Ustawienia.WczytajUstawieniaZBazy();
            }
        }
    }
}
