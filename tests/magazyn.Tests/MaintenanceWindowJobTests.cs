/*
 * Drives maintenance jobs through frmMain's private menu handlers, invoked by reflection with
 * Session.Call. SettingsAndServiceJobTests.Answering replies to the dialogs they open and returns
 * the message texts shown. The Working predicate tells Answering which window, the optimise/repair
 * progress form, to leave to finish by itself. Each test seeds data with the Session helpers and
 * breaks it where needed by deleting ZaleznosciPZWZ links. It then runs a job and checks the
 * database, the files written or the rows of a grid. Tests that change the current warehouse or
 * the connection string set them back in finally blocks, and ClearAllPools follows the jobs that
 * open their own connections.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DbUtils;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// Maintenance jobs run through frmMain's own menu handlers, their dialogs answered: optimise,
    /// check and repair, backup in Server mode, the files of "send database", the event log and the archive cut-off.
    /// </summary>
    [Collection("Database")]
    public class MaintenanceWindowJobTests
    {
        public MaintenanceWindowJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>The progress window of optimise/repair is left to end by itself, as the user does.</summary>
        static bool Working(Form f)
        {
            return f is Forms.Utils.frmDbOptimization;
        }

        [Fact]
        public void OptimiseFromTheHelpMenuEndsWithSuccess()
        {
            // The expected array holds exactly one text, so any further message the optimisation
            // shows fails the assertion.
            using (var main = new frmMain())
                Assert.Equal(new[] { "Optymalizacja bazy danych zakończona pomyślnie" },
                    SettingsAndServiceJobTests.Answering(() => Call(main, "mnuDbOptimize_Click", main, EventArgs.Empty), null, Working));
        }

        [Fact]
        public void CheckAndRepairFromTheHelpMenuEndsWithSuccess()
        {
            // Contains rather than Equal: the repair may ask about items with missing links before
            // it shows its success message.
            using (var main = new frmMain())
                Assert.Contains("Naprawa bazy danych zakończona pomyślnie.",
                    SettingsAndServiceJobTests.Answering(() => Call(main, "mnuKontrola_Click", main, EventArgs.Empty), null, Working));
            SqlConnection.ClearAllPools();
        }

        /// <summary>
        /// The repair's question draws every letter of the items (on the line after " \r\n"), as a plain label
        /// does: as many shapes, not as many dark pixels, which differ by a pixel or two where a line ends in an "f".
        /// </summary>
        [Fact]
        public void RepairQuestionDrawsEveryLetterOfTheItems()
        {
            int item = Item("Podkładka");
            Document(RRM.Dostawa, DateTime.Today.AddDays(-3), 0, (item, 5, 2m));
            int wz = Document(RRM.Sprzedaz, DateTime.Today.AddDays(-1), 0, (item, 3, 0));
            // Deleting the sale's links gives the repair an item to report, so a question naming
            // the item appears.
            db.SqlNonQueryQ("DELETE FROM ZaleznosciPZWZ WHERE IDElementuWZ IN (SELECT IDElementuRuchuMagazynowego FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID)", new SqlParameter("@ID", wz));
            string name = ArticlesDAO.Instance.GetArticleName(item);
            int[] shapes = null;
            using (var main = new frmMain())
                SettingsAndServiceJobTests.Answering(() => Call(main, "mnuKontrola_Click", main, EventArgs.Empty), null, f =>
                {
                    // Only the message box that names this item is measured; every window still
                    // goes on to the Working check below.
                    if (f is MsgBox && ((MsgBox)f).Message.Contains(name))
                    {
                        // The label is searched for recursively; indexing [0] throws if the
                        // message box has no lblMessage.
                        Control message = f.Controls.Find("lblMessage", true)[0];
                        // The plain label copies the text, font and size, and it is added to the
                        // same form so that properties it inherits from the parent, such as
                        // BackColor, match.
                        using (var plain = new Label { Text = message.Text, Font = message.Font, Size = message.Size })
                        {
                            f.Controls.Add(plain);
                            // If the question never appears, shapes stays null and the final
                            // comparison throws instead of passing.
                            shapes = new[] { Shapes(plain), Shapes(message) };
                        }
                    }
                    return Working(f);
                });
            SqlConnection.ClearAllPools();
            Assert.Equal(shapes[0], shapes[1]);
        }

        /// <summary>The separate dark shapes (letters, dots, accents) of a control as it draws itself.</summary>
        static int Shapes(Control control)
        {
            using (var bitmap = new System.Drawing.Bitmap(control.Width, control.Height))
            {
                // DrawToBitmap renders the control as it paints itself, so the form does not need
                // to be on screen.
                control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, control.Width, control.Height));
                // seen marks pixels already given to a shape, so each pixel is counted once.
                var seen = new bool[bitmap.Width, bitmap.Height];
                // A pixel is dark when it lies inside the bitmap, has not been visited and has
                // brightness below 0.5. For example, black text (0) is dark and a white background
                // (1) is not.
                Func<int, int, bool> dark = (x, y) => x >= 0 && y >= 0 && x < bitmap.Width && y < bitmap.Height && !seen[x, y]
                    && bitmap.GetPixel(x, y).GetBrightness() < 0.5;
                Action<int, int> fill = null;
                // Recursive flood fill over all eight neighbours, so pixels touching only at a
                // corner still belong to one shape. The recursion can go as deep as the pixel
                // count of one shape.
                fill = (x, y) =>
                {
                    // Marking the pixel before recursing stops the fill from coming back to it,
                    // including the dx = dy = 0 case.
                    seen[x, y] = true;
                    for (int dx = -1; dx <= 1; dx++)
                        for (int dy = -1; dy <= 1; dy++)
                            if (dark(x + dx, y + dy))
                                fill(x + dx, y + dy);
                };
                int shapes = 0;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (dark(x, y))
                        {
                            // Each unvisited dark pixel that the column-by-column scan meets
                            // starts a new shape, and fill takes in the rest of that shape. A dot
                            // that does not touch its stem therefore counts as a shape of its own.
                            shapes++;
                            fill(x, y);
                        }
                return shapes;
            }
        }

        /// <summary>
        /// A WZ after an approved BO, its delivery links lost: Kontrola i naprawa links it to the BO's line, not to the
        /// PZ the BO cut off.
        /// </summary>
        [Fact]
        public void RepairLinksAnIssueAfterAnOpeningBalanceToTheBalance()
        {
            // A random eight-character symbol keeps the warehouse and item names unique across
            // runs.
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse("NBO-" + symbol, symbol);
            // The new warehouse becomes the current one for the documents below; the finally block
            // calls Session.Open again for the tests that follow.
            Magazyny.AktualnyMagazyn = new Magazyn(warehouse, "NBO-" + symbol, symbol);
            try
            {
                int item = ArticlesDAO.Instance.AddArticle("NBO-" + symbol, symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
                // The delivery is a day old, the balance five minutes old and the sale dated now,
                // so the balance lies between the delivery and the sale.
                Document(RRM.Dostawa, DateTime.Now.AddDays(-1), 0, (item, 10m, 1.50m));
                int bo = Document(RRM.BilansOtwarcia, DateTime.Now.AddMinutes(-5), 0, (item, 3m, 1.40m));
                var dao = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia);
                // Approval goes through the OpeningBalanceDAO that the factory returns; the cast
                // throws if the factory hands back another type.
                dao.Approve(dao.GetDocument(new DocumentID(bo, RRM.BilansOtwarcia)));
                int wz = Document(RRM.Sprzedaz, DateTime.Now, 0, (item, 2m, 2m));
                // The shared tail of the DELETE and the later SELECT, so both reach the sale's
                // links through its lines.
                const string links = "FROM ZaleznosciPZWZ WHERE IDElementuWZ IN (SELECT IDElementuRuchuMagazynowego FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID)";
                db.SqlNonQueryQ("DELETE " + links, new SqlParameter("@ID", wz));
                using (var main = new frmMain())
                    SettingsAndServiceJobTests.Answering(() => Call(main, "mnuKontrola_Click", main, EventArgs.Empty), null, Working);
                SqlConnection.ClearAllPools();
                // The balance's line id must equal the IDElementuPZ of the link that the repair
                // created for the sale.
                Assert.Equal(db.SqlIntQ("SELECT IDElementuRuchuMagazynowego FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", bo)),
                    db.SqlIntQ("SELECT IDElementuPZ " + links, new SqlParameter("@ID", wz)));
            }
            finally
            {
                Session.Open();
            }
        }

        /// <summary>
        /// The connection dialog's Server mode names this computer (Data Source=machine,port): it reaches the
        /// stand-in, the backup items show, and Program › Archiwizacja writes the copy into the chosen folder.
        /// </summary>
        [Fact]
        public void ServerModeShowsBackupAndBacksUpIntoTheFolder()
        {
            // The original connection string is kept so the finally block can put it back.
            string client = (string)Properties.Settings.Default["firmaConnectionString"];
            var server = new SqlConnectionStringBuilder(client);
            // Swaps the host in Data Source for this machine's name and keeps everything from the
            // first comma. For example, "localhost,1433" becomes "<machine>,1433". Without a
            // comma, IndexOf returns -1 and Substring throws.
            server.DataSource = Environment.MachineName + server.DataSource.Substring(server.DataSource.IndexOf(','));
            // Spaces from Unique become underscores in the folder name.
            string folder = Path.Combine(Path.GetTempPath(), Unique("kopia").Replace(' ', '_'));
            Directory.CreateDirectory(folder);
            try
            {
                // The setting is changed in memory only; nothing shown here saves it.
                Properties.Settings.Default["firmaConnectionString"] = server.ConnectionString;
                // The network mode is derived from the connection string, so it must read Server
                // once Data Source names this machine.
                Assert.Equal(NetworkSettingsModes.Server, UstawieniaSieci.GetNetworkSettingsMode());
                Ustawienia.ZapiszUstawienie(folder, "ArchiwizacjaKatalog");
                using (var main = new frmMain())
                {
                    // Visibility is recomputed under the new mode, after which the backup and
                    // restore items must be Available.
                    main.UstawWidocznoscKontrolek();
                    Assert.True(Field<ToolStripMenuItem>(main, "utwórzkopięDanychToolStripMenuItem").Available);
                    Assert.True(Field<ToolStripMenuItem>(main, "przywróćBackupToolStripMenuItem").Available);
                    var messages = SettingsAndServiceJobTests.Answering(() => Call(main, "utwórzkopięDanychToolStripMenuItem_Click", main, EventArgs.Empty));
                    // Single requires exactly one .bak file in the fresh folder, and the job's
                    // only message must contain its full path.
                    string file = Directory.GetFiles(folder, "*.bak").Single();
                    Assert.Contains(file, messages.Single());
                }
            }
            finally
            {
                Properties.Settings.Default["firmaConnectionString"] = client;
                SqlConnection.ClearAllPools();
                // The recursive delete also removes the backup file inside the folder.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SendDatabaseZipsTheFilesTheServerNames()
        {
            // The export returns the paths of the archives it wrote. The finally block deletes
            // them even when an assertion fails, and the ?? covers a null result.
            string[] zips = DatabaseManager.ExportDBFilesToArchive();
            try
            {
                Assert.Equal(2, zips.Length);
                // Each archive must exist and be non-empty; FileInfo.Length throws for a missing
                // file, which also fails the test.
                Assert.All(zips, z => Assert.True(new FileInfo(z).Length > 0, z));
            }
            finally
            {
                foreach (string z in zips ?? new string[0])
                    File.Delete(z);
            }
        }

        /// <summary>An edited item and a saved document stand in Użytkownicy › Dziennik zdarzeń with the user and warehouse.</summary>
        [Fact]
        public void EventLogShowsTheEditedItemAndTheSavedDocument()
        {
            int item = Item("Dziennik");
            // Renaming the item should log a Modyfikacja event, and saving the delivery should log
            // creation of the document and of its line.
            ArticlesDAO.Instance.SetArticleName(item, Unique("Zmieniony"));
            int doc = Document(RRM.Dostawa, DateTime.Now, 0, (item, 2m, 3m));
            using (var form = new Forms.Reports.frmLogs())
            {
                var dates = Field<Controls.TreeDateSelectors.ucDrzewoDat>(form, "treDates");
                // The range runs from yesterday to two days ahead, so events logged today fall
                // inside it.
                dates.DataOd = DateTime.Today.AddDays(-1);
                dates.DataDo = DateTime.Today.AddDays(2);
                Call(form, "ReloadData", false);
                var rows = Rows(form, "dgElements");
                // row finds exactly one grid row by object type (translated through T.R), id and
                // operation; Single throws on none or on duplicates. Ids are compared as strings
                // through Convert.ToString, so the cell may hold any numeric type.
                Func<string, int, string, object[]> row = (obj, id, op) => rows.Rows.Single(r => Equals(Cell(rows, r, "Obiekt"), T.R(obj))
                    && Convert.ToString(Cell(rows, r, "ID")) == id.ToString() && Equals(Cell(rows, r, "Operacja"), op));
                object[] edited = row("Towar", item, "Modyfikacja"), saved = row("Dokument", doc, "Utworzenie");
                Assert.Equal(ArticlesDAO.Instance.GetArticleName(item), Cell(rows, edited, "Parametr 1"));
                // The highest line id of the delivery is its only line, whose creation event is
                // checked together with the other two.
                foreach (object[] r in new[] { edited, saved, row("Element dokumentu", db.SqlIntQ("SELECT MAX(IDElementuRuchuMagazynowego) FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", doc)), "Utworzenie") })
                {
                    // Each of the three events must carry the user Administrator and the name of
                    // the current warehouse.
                    Assert.Equal("Administrator", Convert.ToString(Cell(rows, r, "Użytkownik")));
                    Assert.Equal(Magazyny.AktualnyMagazyn.Nazwa, Convert.ToString(Cell(rows, r, "Magazyn")));
                }
            }
        }

        [Fact]
        public void ArchivingKeepsDocumentsOfTheCutOffDay()
        {
            // One invoice at noon the day before the cut-off and one at noon on the cut-off day
            // itself.
            int before = Invoice(RRM.Faktura, new DateTime(2000, 12, 31, 12, 0, 0), Vat23, (Item("Archiwum"), 1m, 10m));
            int onTheDay = Invoice(RRM.Faktura, new DateTime(2001, 1, 1, 12, 0, 0), Vat23, (Item("Dzien"), 1m, 10m));
            using (var main = new frmMain())
                SettingsAndServiceJobTests.Answering(() => Call(main, "mnuArchivizeDocuments_Click", main, EventArgs.Empty), answer: f =>
                {
                    // Only the archive form is filled in; any other window returns false.
                    if (!(f is Forms.Documents.Archive.frmArchivizeDocuments)) return false;
                    Field<DateTimePicker>(f, "dtpCutOffDate").Value = new DateTime(2001, 1, 1);
                    // Warehouse documents and orders are unchecked and invoices are checked, so
                    // only invoices are offered for archiving.
                    Field<CheckBox>(f, "chkWarehouse").Checked = Field<CheckBox>(f, "chkOrders").Checked = false;
                    Field<CheckBox>(f, "chkInvoices").Checked = true;
                    Field<Button>(f, "btnOK").PerformClick();
                    return true;
                });
            // An archived invoice is gone from Invoices: the earlier one must count 0 and the one
            // on the cut-off day must count 1.
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM Invoices WHERE IDInvoice = @I", new SqlParameter("@I", before)));
            Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM Invoices WHERE IDInvoice = @I", new SqlParameter("@I", onTheDay)));
        }
    }
}
