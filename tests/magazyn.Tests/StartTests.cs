/*
 * Runs the program's startup paths against real SQL Server catalogs: creating and upgrading an
 * empty database through login and the warehouse choice, the error box shown for a missing
 * database, and the Ctrl+Alt+T tester window. The tests that point Properties.Settings at another
 * catalog always restore it in finally, then call CheckDBConnection and Session.Open, so later
 * tests in the "Database" collection see the shared database again. Modal dialogs are answered by
 * a WinForms Timer that checks Application.OpenForms while the message loop inside the dialog
 * runs.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using magazyn.Forms.Warehouses;
using magazyn.Logika.DAO;
using magazyn.Logika.DbUtils;
using magazyn.Tests.Base;
using Xunit;

namespace magazyn.Tests
{
    [Collection("Database")]
    public class StartTests
    {
        /// <summary>
        /// The fixture is kept for SchemaResult, the outcome of building the shared database's
        /// schema.
        /// </summary>
        private readonly DatabaseFixture m_database;

        public StartTests(DatabaseFixture database)
        {
            m_database = database;
        }

        /// <summary>
        /// The start of a new user on an empty server: the catalog the connection dialog creates, the version check
        /// that builds the schema, then, behind the licence check (which stays in force), frmMain.OpenWarehouse's
        /// login of the only user (no password) and the warehouse choice.
        /// </summary>
        [Fact]
        public void ANewUserGetsFromAnEmptyServerToTheWarehouseChoice()
        {
            // If the shared schema did not build, the test fails here and not at a later, less
            // clear step.
            Assert.Equal(KontrolaWersji.AktualizujBazeDanychResults.OK, m_database.SchemaResult);
            string shared = (string)Properties.Settings.Default["firmaConnectionString"];
            var builder = new SqlConnectionStringBuilder(shared);
            // A fresh catalog name with a random suffix means the server has no such database yet,
            // so the test starts from nothing.
            builder.InitialCatalog = "magazyn_new_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                // The connection string is switched first, so CreateInitialCatalog,
                // CheckDBConnection and every DAO call that follows use the new catalog.
                Properties.Settings.Default["firmaConnectionString"] = builder.ConnectionString;
                UstawieniaSieci.CreateInitialCatalog(builder.ConnectionString, builder.InitialCatalog);
                UstawieniaSieci.CheckDBConnection(false);
                // The tables are absent before AktualizujBazeDanych and present after it, which
                // shows the version check built the schema.
                Assert.False(DatabaseManager.ExistSelvaRioTables());
                Assert.Equal(KontrolaWersji.AktualizujBazeDanychResults.OK, new KontrolaWersji().AktualizujBazeDanych());
                Assert.True(DatabaseManager.ExistSelvaRioTables());
                // the database has the version of the newest upgrade script built into the program
                var skrypty = KontrolaWersji.SkryptyNowszeNiz(null);
                // SkryptyNowszeNiz(null) returns every upgrade script, so the last Key is the
                // newest version, and it is compared as a string with KA.WersjaBazy.
                Assert.Equal(skrypty[skrypty.Count - 1].Key.ToString(), KA.WersjaBazy());
                // a second check finds nothing newer to run
                Assert.Equal(KontrolaWersji.AktualizujBazeDanychResults.OK, new KontrolaWersji().AktualizujBazeDanych());

                // The id is reset to -1, so the later check for 1 proves that the private
                // PerformLogin, called through reflection with false, set the user.
                Ustawienia.IdUzytkownika = -1;
                using (var main = new frmMain())
                    Assert.True((bool)typeof(frmMain).GetMethod("PerformLogin", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(main, new object[] { false }));
                Assert.Equal(1, Ustawienia.IdUzytkownika);
                // The new database holds one warehouse with id 1, so the list window picks it
                // without being shown.
                using (var warehouses = new frmWarehouses())
                {
                    // one warehouse: it is opened without showing the list
                    Assert.False(warehouses.NeedToShowWindow());
                    Assert.Equal(1, warehouses.SelectedWarehouse.Id);
                    Assert.Equal(SelvaRioDAO.Instance.GetWarehouseName(1), warehouses.SelectedWarehouse.Nazwa);
                }
                // the new database's settings, read as opening the warehouse reads them, show prices, the sell price as a margin
                Ustawienia.WczytajUstawieniaZBazy();
                Assert.True(Ustawienia.WidocznoscCen && Ustawienia.CenaJakoMarza);
            }
            finally
            {
                // Restoring in this order, setting first, then the connection check and then the
                // session, puts the shared database back even when an assertion failed.
                Properties.Settings.Default["firmaConnectionString"] = shared;
                UstawieniaSieci.CheckDBConnection(false);
                Session.Open();
            }
        }

        /// <summary>
        /// A first start on a server without the program's database: the connection check's error box shows its
        /// whole message, wrapped (frmSqlConnCheckSplashScreen, then the settings window, left with Anuluj).
        /// </summary>
        [Fact]
        public void FirstStartErrorBoxShowsTheWholeMessage()
        {
            string shared = (string)Properties.Settings.Default["firmaConnectionString"];
            var builder = new SqlConnectionStringBuilder(shared);
            // This catalog is never created, so the connection check fails and shows its error
            // box.
            builder.InitialCatalog = "magazyn_missing_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Label label = null;
            bool whole = false;
            // Every 100 ms the tick answers each visible MsgBox with OK and frmUstawienia with
            // Cancel, which makes the splash screen's ShowDialog return Cancel.
            var answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                // The list is copied with ToList because setting DialogResult closes forms, which
                // changes Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f is MsgBox || f is frmUstawienia)).ToList())
                {
                    // Only the first box is measured, because label stays set after that.
                    if (form is MsgBox && label == null)
                    {
                        label = form.Controls.Find("lblMessage", true).OfType<Label>().Single();
                        // whole is true when the label fits its parent's width and is at least as
                        // tall as its text wrapped at the label's width with unlimited height, so
                        // no line is cut off.
                        whole = label.Width <= label.Parent.ClientSize.Width && label.Height >= TextRenderer.MeasureText(label.Text,
                            label.Font, new System.Drawing.Size(label.Width, int.MaxValue), TextFormatFlags.WordBreak).Height;
                    }
                    form.DialogResult = form is MsgBox ? DialogResult.OK : DialogResult.Cancel;
                }
            };
            try
            {
                Properties.Settings.Default["firmaConnectionString"] = builder.ConnectionString;
                answer.Start();
                using (var splash = new magazyn.Forms.frmSqlConnCheckSplashScreen())
                    Assert.Equal(DialogResult.Cancel, splash.ShowDialog());
            }
            finally
            {
                // The timer is stopped first, so it cannot close dialogs that later tests open.
                answer.Stop();
                Properties.Settings.Default["firmaConnectionString"] = shared;
                UstawieniaSieci.CheckDBConnection(false);
                Session.Open();
            }
            // The checks run after the finally block. They use the label and flag captured by the
            // tick while the dialog was open.
            Assert.Contains("brak bazy danych o nazwie " + builder.InitialCatalog + " lub", label.Text);
            Assert.True(whole);
        }

        [Fact]
        public void CtrlAltTInTheMainWindowOpensTheTesterWithTheConfiguredCases()
        {
            Session.Open();
            // The key handler can open confirmation boxes. Their modal loops run this timer, which
            // answers each box with Yes.
            var yes = new Timer { Interval = 100 };
            yes.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.OfType<MsgBox>().ToList())
                    box.DialogResult = DialogResult.Yes;
            };
            // Clearing the static form means the later NotNull check proves the shortcut created
            // the tester.
            frmTester.Form = null;
            using (var main = new frmMain())
            {
                yes.Start();
                // frmMain_KeyUp is private and is called through reflection with the combined
                // Ctrl, Alt and T key flags.
                typeof(frmMain).GetMethod("frmMain_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(main, new object[] { main, new KeyEventArgs(Keys.T | Keys.Control | Keys.Alt) });
                yes.Stop();
            }
            using (frmTester tester = frmTester.Form)
            {
                Assert.NotNull(tester);
                Assert.True(tester.Visible);
                var config = new XmlDocument();
                // Test cases are read from the name attributes of the test elements in the
                // embedded test-config.xml of the program's assembly, in file order.
                config.Load(db.GetStreamFromEmbeddedResource("test-config.xml", "Tests", typeof(frmMain).Assembly));
                var cases = config.GetElementsByTagName("test").Cast<XmlElement>().Select(el => el.GetAttribute("name")).ToList();
                var tree = tester.Controls.Find("tvTests", true).OfType<TreeView>().Single();
                // Flatten walks nested nodes too, and only TestNode entries are kept. They must
                // match the configured names in the same order.
                var listed = Flatten(tree.Nodes).Where(n => ((NodeData)n.Tag).NodeType == NodeTypes.TestNode).ToList();
                Assert.Equal(cases, listed.Select(n => n.Text));
                // every listed case is a harness case of the program
                foreach (var node in listed)
                    Assert.True(typeof(TestCase).IsAssignableFrom(typeof(frmMain).Assembly.GetType(((NodeData)node.Tag).ClassName, true)));
            }
        }

        /// <summary>
        /// Yields a node before its children, recursively and lazily, so tree order becomes one
        /// flat depth-first sequence.
        /// </summary>
        static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Flatten(node.Nodes))
                    yield return child;
            }
        }
    }
}
