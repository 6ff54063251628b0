/*
 * Runs several unrelated features against the shared test database: stock that counts rentals, the
 * reserved-items report, the JPK_MAG export, restoring a default label template, and a full backup
 * and restore. The report tests run SQL from the report resources with parameters bound by name,
 * then pick the row of the test's own fresh item. The JPK test builds a minimal header, exports
 * warehouse 1 and parses the XML file it saves. The backup test restores the database over itself
 * from a connection to master, so it clears the connection pools before and after.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DbUtils;
using magazyn.Logika.JPK.Builders;
using magazyn.Logika.JPK.Model.Warehouse;
using magazyn.Logika.Model.Elements;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.Logika.Helpers;
using Xunit;

namespace magazyn.Tests
{
    [Collection("Database")]
    public class RentalJpkTemplateBackupTests
    {
        public RentalJpkTemplateBackupTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void StockIncludingRentalsShowsWhatIsOutOnRental()
        {
            int item = Session.Item("Wyp");
            int client = Session.Contractor("Najemca");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-3), 0, (item, 5, 4m));
            var dao = new RentalDocDAO();
            // The rental starts yesterday, after the delivery of 5 three days ago, so it counts
            // against that stock at @DataMax.
            int rental = dao.CreateDocument(RRM.Wypozyczenie, DateTime.Today.AddDays(-1), 1, 1);
            dao.SaveElement(new RentalDocumentElement { ID = -1, DocumentID = rental, ArticleID = item, Amount = 2 }, null, null);

            // The row is picked by the test's own item, since other tests leave their items in
            // warehouse 1 too.
            DataRow row = Session.Row(Session.Report("Raporty.OnStockRentalReport.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@IDGrupyTowarow", 0), new SqlParameter("@IDJednostkiMiary", 0),
                new SqlParameter("@DataMax", DateTime.Now)), "IDTowaru", item);
            Assert.Equal(2m, (decimal)row["Wypożyczono"]);
            // 5 delivered minus 2 out on rental leaves 3 on stock, with 2 shown as rented.
            Assert.Equal(3m, (decimal)row["Stan"]);
        }

        [Fact]
        public void ReservedItemsReportListsTheReservationLinesOfTheItem()
        {
            int item = Session.Item("Rez");
            var dao = (ReservationsDAO)DocumentDAOFactory.CreateDAO(RRM.Rezerwacja);
            int reservation = dao.CreateDocument(RRM.Rezerwacja, 1, 1);
            dao.SaveElement(new ReservationElement { ID = -1, DocumentID = reservation, ArticleID = item, Amount = 4, Comment = "" });

            DataTable rows = Session.Report("Raporty.ReservedItemsReport.sql", new SqlParameter("@IsActive", DBNull.Value),
                new SqlParameter("@ItemID", item), new SqlParameter("@StartDate", DateTime.Today.AddDays(-1)),
                new SqlParameter("@EndDate", DateTime.Today.AddDays(1)), new SqlParameter("@AccountID", DBNull.Value),
                new SqlParameter("@Lang", T.Language), new SqlParameter("@FilterStartDate", true));
            // Single holds because the item is new to this test, so within the one-day window
            // around today it has only this reservation line.
            DataRow row = rows.Rows.Cast<DataRow>().Single();
            Assert.Equal(reservation, (int)row["IDReservation"]);
            Assert.Equal(4m, (decimal)row["Ilość"]);
        }

        [Fact]
        public void JpkMagazynHoldsTheReceiptsOfThePeriod()
        {
            int item = Session.Item("JPK");
            int supplier = Session.Contractor("DostawcaJPK");
            int pz = Session.Document(RRM.Dostawa, DateTime.Today, supplier, (item, 3, 10m));
            string number = new DocumentDAO().GetNumber(pz);

            // A minimal JPK: a header with the period, a company identity and the warehouse name;
            // the address object is created but left empty.
            var jpk = new JPK { Naglowek = new TNaglowek(), Podmiot1 = new JPKPodmiot1(), Magazyn = "Magazyn główny" };
            jpk.Podmiot1.IdentyfikatorPodmiotu = new TIdentyfikatorOsobyNiefizycznej { NIP = "1234563218", PelnaNazwa = "Firma" };
            jpk.Podmiot1.AdresPodmiotu = new TAdresPolski();
            jpk.Naglowek.DataOd = DateTime.Today;
            // The period ends 3 ms before tomorrow's midnight, the smallest step SQL Server's
            // datetime stores, so it covers all of today without reaching tomorrow.
            jpk.Naglowek.DataDo = DateTime.Today.AddDays(1).AddMilliseconds(-3);
            var builder = new JPKWarehouseBuilder(jpk, new List<MappingItem>());
            builder.ExportWarehouseToJPK(1);
            // A new directory under a GUID name, so the single XML file found in it is the one
            // just saved.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            builder.SaveJPK(dir, 1);

            XDocument xml = XDocument.Load(Directory.GetFiles(dir, "*.xml").Single());
            // The namespace is taken from the root, so the element lookups follow whatever
            // namespace the builder writes.
            XNamespace ns = xml.Root.Name.Namespace;
            Assert.Equal("JPK", xml.Root.Name.LocalName);
            XElement row = xml.Descendants(ns + "PZWartosc").Single(e => (string)e.Element(ns + "NumerPZ") == number);
            // 3 at 10 gives a receipt value of 30; the invariant culture reads the XML's dot as
            // the decimal separator.
            Assert.Equal(30m, decimal.Parse((string)row.Element(ns + "WartoscPZ"), System.Globalization.CultureInfo.InvariantCulture));
            // The same receipt number must also appear among the line rows.
            Assert.Contains(xml.Descendants(ns + "PZWiersz"), e => (string)e.Element(ns + "Numer2PZ") == number);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RestoredDefaultTemplateDeserializesWithTheMiralioSerializer()
        {
            // -1 is what the assertion below treats as a failed restore.
            int id = TemplatesHelper.RestoreTemplate("10 etykiet na A4", 1, true);
            Assert.NotEqual(-1, id);
            string xml = db.SqlStringQ("SELECT Dane FROM dbo.Szablony WHERE IDSzablonu = @ID", new SqlParameter("@ID", id));
            var serializer = (MIRALIOSerializer)SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer)).Deserialize(new StringReader(xml));
            Assert.NotEmpty(serializer.ItemList);
            // After the restore, the template is the default one for item labels.
            Assert.Equal(id, TemplatesHelper.GetDefaultTemplate(TemplateType.Towary));
            // restoring again updates the same row
            Assert.Equal(id, TemplatesHelper.RestoreTemplate("10 etykiet na A4", 1, true));
        }

        [Fact]
        public void BackupToAFileAndRestoreBringBackTheSavedData()
        {
            string name = DatabaseManager.GetDbName();
            string file = Path.Combine(Path.GetTempPath(), name + "_" + Guid.NewGuid().ToString("N") + ".bak");
            // The file path is bound as a parameter, while the database name cannot be and is
            // bracketed instead. INIT overwrites any backup sets already in the file, and the 3600
            // s timeout leaves room for a slow backup.
            Assert.True(db.SqlNonQueryQ("BACKUP DATABASE [" + name + "] TO DISK = @Plik WITH INIT", 3600, db.Par("@Plik", file)), db.LastError);
            Assert.True(File.Exists(file));
            // Created after the backup, so a working restore has to remove it.
            int contractor = Session.Contractor("PoKopii");

            // A database can't be restored while connected to it, so this connection points at
            // master.
            var csb = new SqlConnectionStringBuilder(DatabaseManager.WczytajConnectionString()) { InitialCatalog = "master" };
            // Pooled connections to the test database would be cut off by the restore. Clearing
            // the pools before and after makes every later command open a fresh connection.
            SqlConnection.ClearAllPools();
            using (var conn = new SqlConnection(csb.ConnectionString))
            {
                conn.Open();
                // SINGLE_USER WITH ROLLBACK IMMEDIATE drops other sessions so RESTORE ... WITH
                // REPLACE can overwrite the database. MULTI_USER then reopens it for the remaining
                // tests; a failure reports db.LastError.
                Assert.True(db.SqlNonQueryQC(conn, "ALTER DATABASE [" + name + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;\r\n"
                    + "RESTORE DATABASE [" + name + "] FROM DISK = @Plik WITH REPLACE;\r\nALTER DATABASE [" + name + "] SET MULTI_USER;",
                    3600, db.Par("@Plik", file)), db.LastError);
            }
            SqlConnection.ClearAllPools();
            // The contractor made after the backup is gone, which shows the data came back from
            // the file.
            Assert.False(db.SqlBoolQ("SELECT CAST(COUNT(*) AS bit) FROM dbo.Kontrahent WHERE IDKontrahenta = @ID", new SqlParameter("@ID", contractor)));
            File.Delete(file);
        }
    }
}
