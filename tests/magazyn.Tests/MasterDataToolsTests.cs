/*
 * Runs the data jobs behind several master-data dialogs against a shared database, giving created
 * rows names from Session.Unique so repeated runs do not collide. Most tests call the DAOs,
 * managers and SQL scripts directly. Where the logic sits in a form, the test builds the form,
 * sets its state with the reflection helper Set and drives its methods through Call. Tests that
 * change global state, such as the current warehouse or a shortcut, put it back in finally blocks
 * so later tests in the Database collection start from the defaults.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using magazyn.Forms.Articles;
using magazyn.Forms.Utils;
using magazyn.Forms.Warehouses;
using magazyn.Logika.DAO;
using magazyn.Logika.DataImport;
using magazyn.Logika.Managers;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// Jobs behind dialogs: opening a warehouse, item import and copy, the
    /// transport-type and batch-number lists, document types with their numbering, shortcuts.
    /// </summary>
    [Collection("Database")]
    public class MasterDataToolsTests
    {
        /// <summary>
        /// The fixture argument places the class in the Database collection, so its tests do not
        /// run in parallel with the collection's other classes. Session.Open runs before every test
        /// because xUnit builds a new instance for each one.
        /// </summary>
        public MasterDataToolsTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>
        /// Writes a non-public instance field by reflection. If no such field has that name,
        /// GetField returns null and SetValue then throws NullReferenceException, so a renamed
        /// field makes the test fail outright.
        /// </summary>
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void OpeningAWarehouseMakesItCurrentForAUserWithRights()
        {
            string name = Session.Unique("Mag");
            int id = SelvaRioDAO.Instance.CreateWarehouse(name);
            // Runs the report for user 1 with the price-places setting, and the new warehouse must
            // already appear among its rows before it is opened.
            DataTable list = Session.Report("Magazyn.OpenWarehouse.sql", new SqlParameter("@IDUzytkownika", 1), new SqlParameter("@Prec", Ustawienia.MiejscaCeny));
            Assert.NotNull(Session.Row(list, "IDMagazynu", id));

            // Counts how often ZmianaAktualnegoMagazynu is raised, so the test can show that one
            // assignment to AktualnyMagazyn fires it exactly once.
            int changes = 0;
            EventHandler counter = (s, e) => changes++;
            Magazyny.ZmianaAktualnegoMagazynu += counter;
            try
            {
                // what frmWarehouses.btnOpen_Click does with the chosen row
                Magazyny.AktualnyMagazyn = new Magazyn(id, SelvaRioDAO.Instance.GetWarehouseName(id), SelvaRioDAO.Instance.GetWarehouseSymbol(id));
                Assert.NotNull(Magazyny.AktualnyMagazyn);
                Assert.Equal(name, Magazyny.CurrentWarehouseName);
                Assert.Equal(1, changes);
            }
            finally
            {
                Magazyny.ZmianaAktualnegoMagazynu -= counter;
                // Warehouse 1 becomes current again even if an assertion above failed, so other
                // tests keep their starting warehouse.
                Magazyny.AktualnyMagazyn = new Magazyn(1, SelvaRioDAO.Instance.GetWarehouseName(1), SelvaRioDAO.Instance.GetWarehouseSymbol(1));
            }
        }

        [Fact]
        public void ItemsAreCopiedFromAnotherWarehouseOnce()
        {
            // The source item is made in a fresh warehouse, so no copy of it can already exist in
            // the current one.
            int other = SelvaRioDAO.Instance.CreateWarehouse(Session.Unique("Źródło"));
            string name = Session.Unique("Kopia");
            int source = ArticlesDAO.Instance.AddArticle(name, "", UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, other);
            // A result of zero before the copy and non-zero after it is what the test takes as the
            // item being copied once.
            Func<int> exists = () => db.SqlInt("Towar.SprawdzCzyIstnieje.sql", new SqlParameter("@IDStaregoTowaru", source),
                new SqlParameter("@IDMagazynuDocelowego", Magazyny.AktualnyMagazyn.Id));

            // frmCopyArticles.ZapiszListeWBazie
            Assert.Equal(0, exists());
            // The copy must be a new row with the same name, stored under the target warehouse's
            // ID.
            int copy = ArticlesDAO.Instance.CreateCopyInWarehouse(source, Magazyny.AktualnyMagazyn.Id);
            Assert.True(copy > 0 && copy != source);
            Assert.Equal(name, ArticlesDAO.Instance.GetArticleName(copy));
            Assert.Equal(Magazyny.AktualnyMagazyn.Id, ArticlesDAO.Instance.GetArticle(copy).WarehouseID);
            Assert.NotEqual(0, exists());
        }

        [Fact]
        public void ItemImportWizardAddsTheSpreadsheetRows()
        {
            string name = Session.Unique("Import");
            // Twelve hex characters from a fresh GUID give a barcode that no earlier run has used,
            // and the item is looked up by it at the end.
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            // UTF8Encoding(true) writes a byte-order mark before the text. Fields are split by
            // semicolons, and 12,5 uses a decimal comma.
            File.WriteAllText(file, "Nazwa;Kod kreskowy;Jednostka;Sugerowana cena sprzedaży\r\n" + name + ";" + code + ";szt;12,5\r\n", new UTF8Encoding(true));
            try
            {
                DataTable data = new XLSToDataTableImporter(file, XLSImportTypes.CSV).DoImport();
                using (var wizard = new frmImportArticlesWizard())
                {
                    // The import template is placed in m_metaDane before the imported table is
                    // loaded into the wizard's grid.
                    Set(wizard, "m_metaDane", SzablonyImportu.Towary(false));
                    Call(wizard, "WczytajDoGrid", data);
                    // The script text is read and the warehouse ID is pasted in place of
                    // @IDMagazynu, because dbReader is given a finished query string with no
                    // parameters.
                    string query = db.R("Magazyn.Select1.sql").Replace("@IDMagazynu", Magazyny.AktualnyMagazyn.Id.ToString());
                    using (dbReader reader = new dbReader(query))
                    {
                        Assert.True(reader.Read());
                        // Imports one grid row, taking the warehouse ID from the reader's
                        // IDMagazynu column.
                        Call(wizard, "ImportDataRow", 1, reader, reader.ColumnInt("IDMagazynu"), false);
                    }
                }
            }
            finally
            {
                // The temp file is removed whether or not the import threw. The assertions that
                // follow read only the database.
                File.Delete(file);
            }
            int item = ArticlesDAO.Instance.FindByBarcode(code);
            Assert.True(item > 0);
            Assert.Equal(name, ArticlesDAO.Instance.GetArticleName(item));
            Assert.Equal("szt", ArticlesDAO.Instance.GetArticleUnit(item));
        }

        [Fact]
        public void TransportTypesAndBatchNumberValuesAreListedFromTheirDictionaries()
        {
            string transport = Session.Unique("Transport");
            // IfNotExists returns the type's ID. The second call with the same value must give
            // that same ID rather than a new row.
            int id = db.SqlInt("RodzajTransportu.IfNotExists.sql", new SqlParameter("@Value", transport));
            Assert.True(id > 0);
            Assert.Equal(id, db.SqlInt("RodzajTransportu.IfNotExists.sql", new SqlParameter("@Value", transport)));
            // The editor is built for the RodzajTransportu table with its IDRodzajuTransportu and
            // Nazwa columns. LoadItems runs first, and ValueExists with -1 must then find the new
            // name.
            using (var frm = new frmComboItemsEdit("Rodzaje transportu", "Rodzaj transportu", "RodzajTransportu", 100, "IDRodzajuTransportu", "Nazwa", null, null, null))
            {
                Call(frm, "LoadItems");
                Assert.True((bool)Call(frm, "ValueExists", transport, -1));
            }

            string lot = Session.Unique("Seria");
            // The batch-number value is inserted straight into LotNrValues, and GetValues must
            // return it.
            db.SqlNonQueryQ("INSERT INTO [dbo].[LotNrValues] ([LotNrValue]) VALUES (@Value)", new SqlParameter("@Value", lot));
            Assert.Contains(lot, LotNrDAO.Instance.GetValues());
        }

        [Fact]
        public void DerivedDocumentTypeIsNumberedByItsTemplate()
        {
            // digits only: a letter of the template's codes (d, m, y, ...) would be read as a date
            string suffix = Math.Abs(Guid.NewGuid().GetHashCode() % 1000000).ToString("D6");
            var type = new DocumentType();
            type.Id = -1;
            type.Name = "Przyjęcie " + suffix;
            type.ShortName = "P" + suffix;
            type.ParentDocumentTypeID = (int)RRM.Dostawa;
            // SaveCore stores the name, short name and parent and returns the ID. The ID is
            // written back before SaveProperties stores the number template under it.
            type.Id = DocumentTypeManager.Instance.SaveCore(type);
            // The assertion below expects $ to become the running number and yyyy the year, so
            // suffix 042137 gives X042137/1/ followed by the current year.
            type.NumberTemplate = "X" + suffix + "/$/yyyy";
            DocumentTypeManager.Instance.SaveProperties(type);
            // Reloaded so that the indexer below returns the newly saved type.
            DocumentTypeManager.Instance.ReloadDocumentTypes();

            DocumentType read = DocumentTypeManager.Instance[type.Id];
            Assert.Equal(type.Name, read.Name);
            Assert.Equal((int)RRM.Dostawa, read.ParentDocumentTypeID);
            // Number 1 is expected because no document of this fresh type exists yet.
            Assert.Equal("X" + suffix + "/1/" + DateTime.Now.Year, DocumentNumberManager.Instance.GenerateNumberMCA((RRM)type.Id));
        }

        [Fact]
        public void ShortcutIsSavedAndFoundForItsEntry()
        {
            Keys keys = Keys.Control | Keys.Shift | Keys.F11;
            var entry = new MenuDataObject();
            entry.Name = "Druga akcja domyślna okna";
            entry.Key = keys;
            try
            {
                // Only Name and Key are set on the entry. After saving, GetShortcutForEvent must
                // return the keys for EventDefaultAction2.
                SelvaRioDAO.Instance.UpdateShortcut(entry);
                Assert.Equal(keys, SelvaRioDAO.Instance.GetShortcutForEvent(MenuDataObject.EventDefaultAction2));
                // The manager is reloaded before the reverse lookup from keys to variable name.
                ShrotcutsManager.Instance.ReloadShortcuts();
                Assert.Equal(MenuDataObject.EventDefaultAction2, ShrotcutsManager.Instance.GetVariableNameForShortcut(keys));
                // With every module flag on, no dedicated flag and MenuID -1, exactly one entry
                // must hold these keys, so saving did not duplicate them.
                Assert.Equal(1, db.SqlInt("Menu.ShortcutExists.sql", new SqlParameter("@Magazyn", true), new SqlParameter("@Faktury", true),
                    new SqlParameter("@Zamowienia", true), new SqlParameter("@Wypozyczalnia", true), new SqlParameter("@Rezerwacje", true),
                    new SqlParameter("@Dedykowana", DBNull.Value), new SqlParameter("@MenuID", -1), new SqlParameter("@Shortcut", keys)));
            }
            finally
            {
                // Keys.None is written back so the binding does not carry into later tests or
                // runs.
                entry.Key = Keys.None;
                SelvaRioDAO.Instance.UpdateShortcut(entry);
            }
        }
    }
}
