/*
 * Drives start-up, user, lock, return, internal movement, stocktake and invoicing jobs against the
 * shared "Database" collection, each through the form or DAO that handles it. Forms are never
 * shown here: the tests call the forms' private handlers through Session.Call and read their grids
 * through Session.Rows and Session.Cell. Modal dialogs that those handlers open are answered by
 * the polling timer from Answer. Each test makes its own uniquely named users, items and
 * documents, so its rows can be told apart from other tests' data. The login and backup tests
 * write the settings they change back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Forms.Reports;
using magazyn.Forms.Settings;
using magazyn.Forms.Users;
using magazyn.Forms.Wizard;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// Jobs of start-up and users, warehouse documents, stocktaking, orders and invoices that no
    /// other test runs, each through the handler's own form or DAO.
    /// </summary>
    [Collection("Database")]
    public class StartToInvoiceJobTests
    {
        /// <summary>
        /// Taking the DatabaseFixture makes xUnit create the collection's shared fixture first.
        /// xUnit builds a new instance for every test, so Session.Open runs before each one.
        /// </summary>
        public StartToInvoiceJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>Answers the first open form of type T (a modal dialog shown by the code under test).</summary>
        private static Timer Answer<T>(Action<T> answer) where T : Form
        {
            // A WinForms timer ticks on the UI message loop. That loop keeps pumping while the
            // code under test sits in a modal ShowDialog, so a tick every 100 ms can find the
            // dialog and answer it.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                // Until the dialog opens there is no form of type T, so the tick returns and waits
                // for the next one.
                if (form == null)
                    return;
                // The timer is stopped before answering, so each timer answers one form only, even
                // when answer takes longer than the interval.
                timer.Stop();
                answer(form);
            };
            timer.Start();
            // Callers wrap the returned timer in a using block around the call that opens the
            // dialog, so the timer is armed before the modal form blocks the test's thread.
            return timer;
        }

        private static User NewUser(string password)
        {
            // Session.Unique keeps the name and login distinct, and the login has its spaces
            // stripped. RoleID 1 is the role whose name the user-list test compares against.
            var user = new User { Name = Session.Unique("Użytkownik"), Login = Session.Unique("u").Replace(" ", ""), RoleID = 1, Active = true, LanguageID = 1 };
            // The Password field holds the KodowanieHasla.Zakoduj result, not the plain text the
            // login form is given.
            user.Password = KodowanieHasla.Zakoduj(password);
            // CreateUser returns the new row's ID. Keeping it on the user lets tests select the
            // user in frmLogin and match it in Ustawienia.IdUzytkownika.
            user.ID = UserDAO.Instance.CreateUser(user);
            return user;
        }

        /// <summary>The number the document editor gives a document when it is saved (the lists show numbered documents).</summary>
        private static string Numbered(RRM type, int docID)
        {
            // The number is built from the type's name and made unique, so a list row can be found
            // by it.
            string number = Session.Unique(type.ToString());
            // The number is written through the DAO that DocumentDAOFactory gives for this
            // document type.
            DocumentDAOFactory.CreateDAO(type).SetDocumentNumber(docID, number);
            return number;
        }

        // Log in: with several users frmMain.PerformLogin shows frmLogin; the chosen user with its password logs in
        [Fact]
        public void LoginWithSeveralUsersLogsInTheChosenUser()
        {
            User user = NewUser("Haslo1");
            // The answer is armed before PerformLogin runs, because frmLogin is modal and the
            // test's own code doesn't go on until it closes.
            using (Answer<frmLogin>(f =>
            {
                Field<ComboBox>(f, "cmbUser").SelectedValue = user.ID;
                Field<TextBox>(f, "txtPassword").Text = "Haslo1";
                // The OK handler is called directly, as a click on the button would call it.
                Session.Call(f, "btnOK_Click", null, EventArgs.Empty);
            }))
            using (var main = new frmMain())
            {
                try
                {
                    Assert.True((bool)Session.Call(main, "PerformLogin", false));
                    // A successful login leaves the chosen user's ID in Ustawienia.IdUzytkownika.
                    Assert.Equal(user.ID, Ustawienia.IdUzytkownika);
                }
                finally
                {
                    // User 1 is put back even when an assert fails. Later tests create documents
                    // and locks as the current user and expect user 1's name in the lock list.
                    Ustawienia.IdUzytkownika = 1;
                }
            }
        }

        // User list
        [Fact]
        public void UserListShowsUsersWithTheirRole()
        {
            User user = NewUser("x");
            using (var form = new frmUsers())
            {
                // The row is found by login because the login is unique, while the name column is
                // then compared.
                var rows = Session.Rows(form, "dgcUsers");
                object[] row = Session.RowWhere(rows, "Login", user.Login);
                Assert.NotNull(row);
                Assert.Equal(user.Name, Session.Cell(rows, row, "Nazwa"));
                // The expected role name is that of RoleID 1, the role NewUser gave the user.
                Assert.Equal(PermissionsDAO.Instance.GetRoleName(1), Session.Cell(rows, row, "Rola"));
            }
        }

        // First-run settings wizard: finishing it saves the settings and turns the wizard off for the next start
        [Fact]
        public void FinishedWizardIsNotShownAtTheNextStart()
        {
            // The current PricesMode is kept, read with "Netto" as its default, so the test can
            // check that finishing the wizard leaves it as it was.
            string pricesMode = Ustawienia.WczytajUstawienie("PricesMode", "Netto");
            // Setting RunWithWizard to "Tak" makes the wizard due, so finishing it has something
            // to switch off.
            Ustawienia.ZapiszUstawienie("Tak", "RunWithWizard");
            using (var wizard = new frmWizard(true))
            {
                // Load is called by hand because the wizard form is never shown. It runs before
                // the finish handler, as it would when the wizard opens.
                Session.Call(wizard, "frmWizard_Load", null, EventArgs.Empty);
                Session.Call(wizard, "ucWizard1_NaciscietoPrzyciskZakoncz", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
            // Finishing the wizard turns RunWithWizard from "Tak" to "Nie".
            Assert.Equal("Nie", Ustawienia.WczytajUstawienie("RunWithWizard"));
            Assert.Equal(pricesMode, Ustawienia.WczytajUstawienie("PricesMode"));
            Assert.True(UserDAO.Instance.CheckPassword(1, ""));
        }

        // Exit program: the close prompt offers the overdue optimization; Anuluj keeps the program open
        [Fact]
        public void ClosePromptOffersOptimizationAndCancelKeepsTheProgramOpen()
        {
            // A date one year back, written as a short date string, makes the optimization
            // overdue.
            Ustawienia.ZapiszUstawienie(DateTime.Today.AddYears(-1).ToShortDateString(), "OptimizeDbDate");
            // The settings are reloaded from the database, so that frmMain's close prompt sees the
            // date just written.
            Ustawienia.WczytajUstawieniaZBazy();
            bool offered = false;
            using (Answer<MsgBox>(box =>
            {
                // The prompt's check boxes are kept in a private dictionary keyed by name. An
                // "Optimize" key means the optimization was offered.
                offered = Field<Dictionary<string, CheckBox>>(box, "m_checkBoxes").ContainsKey("Optimize");
                // DialogResult.Cancel on the MsgBox plays the part of the Anuluj button.
                box.DialogResult = DialogResult.Cancel;
            }))
            using (var main = new frmMain())
            {
                // The event args start with Cancel false, so the true asserted below can only come
                // from the closing handler.
                var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Session.Call(main, "frmMain_FormClosing", main, e);
                Assert.True(e.Cancel);
                Assert.True(offered);
            }
        }

        // Exit program: the close prompt's "Optymalizuj" check box lies between its message and its buttons
        [Fact]
        public void ClosePromptShowsTheOptimizationBoxAboveItsButtons()
        {
            Ustawienia.ZapiszUstawienie(DateTime.Today.AddYears(-1).ToShortDateString(), "OptimizeDbDate");
            Ustawienia.WczytajUstawieniaZBazy();
            bool between = false;
            using (Answer<MsgBox>(box =>
            {
                var boxes = Field<FlowLayoutPanel>(box, "flpCheckBoxes");
                // The flow panel must start at or below the message panel's bottom. Its
                // PreferredSize height, which is what its check boxes need, must end at or above
                // the buttons' top.
                between = boxes.Top >= Field<Panel>(box, "pnlMessage").Bottom
                    && boxes.Top + boxes.PreferredSize.Height <= Field<FlowLayoutPanel>(box, "flpButtons").Top;
                box.DialogResult = DialogResult.Cancel;
            }))
            using (var main = new frmMain())
                Session.Call(main, "frmMain_FormClosing", main, new FormClosingEventArgs(CloseReason.UserClosing, false));
            // The flag is set inside the timer tick and is checked only after the form has been
            // disposed.
            Assert.True(between);
        }

        // Exit program: in Server mode, with a monthly backup reminder and the last backup 40 days ago, the close
        // prompt offers the backup
        [Fact]
        public void ClosePromptOffersTheMonthlyBackupDue()
        {
            // The connection string is taken from the settings so it can be put back in the
            // finally block.
            string client = (string)Properties.Settings.Default["firmaConnectionString"];
            var server = new SqlConnectionStringBuilder(client);
            // The data source is pointed at this machine's name, keeping everything from the comma
            // on. The data source must contain a comma, because with none IndexOf returns -1 and
            // Substring throws.
            server.DataSource = Environment.MachineName + server.DataSource.Substring(server.DataSource.IndexOf(','));
            var names = new[] { "ArchiwizacjaOpcja", "ArchiwizacjaCzestotliwosc", "DataArchiwizacji" };
            // The three backup settings are saved first, with a missing one saved as "", so the
            // finally block can write them back.
            var old = names.Select(n => Ustawienia.WczytajUstawienie(n) ?? "").ToList();
            bool offered = false;
            try
            {
                Properties.Settings.Default["firmaConnectionString"] = server.ConnectionString;
                Ustawienia.ZapiszUstawienie("rdoPrzypominaj", "ArchiwizacjaOpcja");
                Ustawienia.ZapiszUstawienie("rdoCoMiesiac", "ArchiwizacjaCzestotliwosc");
                // The last backup is set 40 days ago, more than a month back, so the monthly
                // reminder is due.
                Ustawienia.ZapiszUstawienie(db.ToString(DateTime.Now.AddDays(-40)), "DataArchiwizacji");
                using (Answer<MsgBox>(box =>
                {
                    offered = Field<Dictionary<string, CheckBox>>(box, "m_checkBoxes").ContainsKey("Archive");
                    box.DialogResult = DialogResult.Cancel;
                }))
                using (var main = new frmMain())
                    Session.Call(main, "frmMain_FormClosing", main, new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
            finally
            {
                // Every backup setting is restored, whether or not the prompt appeared.
                for (int i = 0; i < names.Length; i++)
                    Ustawienia.ZapiszUstawienie(old[i], names[i]);
                Properties.Settings.Default["firmaConnectionString"] = client;
                // ClearAllPools drops the pooled connections that were opened while the connection
                // string was changed.
                SqlConnection.ClearAllPools();
            }
            // The assert runs after the finally block, so a failing check still leaves the
            // settings and the connection string restored.
            Assert.True(offered);
        }

        // Locked documents: the list shows who holds a document's lock
        [Fact]
        public void LockedDocumentIsListedWithItsUser()
        {
            // A PZ with no lines is enough, since only its lock is listed.
            int doc = Session.Document(RRM.Dostawa, DateTime.Now, 0);
            // The document is numbered because the lock list's Dokument column is searched by that
            // number.
            string number = Numbered(RRM.Dostawa, doc);
            // The lock is taken as the current user. The login test puts that user back to 1,
            // which is whose name the lock list must show.
            LocksDAO.Instance.AcquireLock(RRM.Dostawa, doc);
            using (var form = new frmLocks())
            {
                Session.Call(form, "frmLocks_Load", null, EventArgs.Empty);
                var rows = Session.Rows(form, "dgLocks");
                object[] row = Session.RowWhere(rows, "Dokument", number);
                Assert.NotNull(row);
                Assert.Equal(UserDAO.Instance.GetUserName(1), Session.Cell(rows, row, "Użytkownik"));
            }
            // The lock is released so the PZ isn't left locked for other tests.
            LocksDAO.Instance.ReleaseLock(RRM.Dostawa, doc);
        }

        // KWZ return from customer: the editor copies the WZ's lines at their purchase price, the goods come back
        [Fact]
        public void ReturnFromCustomerBringsBackTheGoodsAtThePurchasePrice()
        {
            // The asserts below rely on Session.Sale("KWZ") having left 6 of sale.item in stock,
            // bought at 5.
            var sale = Session.Sale("KWZ");
            DocumentDAO dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.ZwrotOdOdbiorcy);
            int kwz = dao.CreateDocument(RRM.ZwrotOdOdbiorcy, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // This relation links the KWZ to its WZ, and FindRelatedDocument reads it back at the
            // end.
            dao.CreateRelation(kwz, RRM.ZwrotOdOdbiorcy, sale.wz, RRM.Sprzedaz);
            DocumentDAO wzDao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            // Gets the purchase price of 2 units as the WZ issued them, the price the editor
            // copies onto the return line.
            decimal price = wzDao.PurchasePriceForEmission(sale.item, new DocumentID(sale.wz, RRM.Sprzedaz), 2m);

            dao.SaveElement(kwz, 0, sale.item, 2m, price, "", null);

            Assert.Equal(5m, price);
            // The sale left 6 in stock, and returning 2 gives 6 + 2 = 8.
            Assert.Equal(8m, Session.Stock(sale.item));
            Assert.Equal(sale.wz, dao.FindRelatedDocument(kwz, RRM.ZwrotOdOdbiorcy, RRM.Sprzedaz));
        }

        // PW internal receipt and RW internal issue
        [Fact]
        public void InternalIssueTakesFromTheInternalReceipt()
        {
            int item = Session.Item("PW");
            // The PW is dated an hour back so that it comes before the RW. It receives 6 units at
            // a price of 2.
            int pw = Session.Document(RRM.PrzychodWewnetrzny, DateTime.Now.AddHours(-1), 0, (item, 6m, 2m));
            Assert.Equal(6m, Session.Stock(item));
            EmissionDAO dao = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.RozchodWewnetrzny);
            int rw = dao.CreateDocument(RRM.RozchodWewnetrzny, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

            // SaveDependiencies saves the RW line and takes its quantity from the deliveries in
            // stock. It returns the line's ID, which is used for the deliveries map.
            int line = dao.SaveDependiencies(rw, dao.GetDocumentDate(rw), 0, item, 4m, 0m, "", Ustawienia.IdUzytkownika, null);

            // 6 received less 4 issued leaves 2.
            Assert.Equal(2m, Session.Stock(item));
            // The deliveries map of the line must cover all 4 units. Here the PW is the only
            // delivery of this item.
            Assert.Equal(4m, dao.GetDeliveriesMap(line).Values.Sum());
        }

        // Archived stocktakes: the list of stocktakes (frmDocuments for RRM.Remanent)
        [Fact]
        public void StocktakeListShowsTheStocktakes()
        {
            InventoryDAO dao = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);
            int inventory = dao.CreateDocument(RRM.Remanent, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // The stocktake is numbered because the document list shows numbered documents.
            Numbered(RRM.Remanent, inventory);
            using (var form = new frmDocuments(RRM.Remanent))
            {
                // ReloadDocuments is called by hand because the list form is never shown.
                Session.Call(form, "ReloadDocuments", false);
                var rows = Session.Rows(form, "dgDocuments");
                Assert.NotNull(Session.RowWhere(rows, "IDRuchuMagazynowego", inventory));
            }
        }

        // Print empty count sheets: every item of the warehouse with its stock, nothing counted yet
        [Fact]
        public void EmptyCountSheetListsTheItemsWithTheirStock()
        {
            int item = Session.Item("ARK0");
            // Delivers 10 units at a price of 5 into the current warehouse.
            Session.Delivery(item, 10m, 5m);
            using (var form = new frmEmptySheetsReport())
            {
                var rows = Session.RunForm(form, "ReloadData", "grdResults", null);
                object[] row = Session.RowWhere(rows, "IDTowaru", item);
                Assert.Equal(10m, Convert.ToDecimal(Session.Cell(rows, row, "Aktualny stan")));
                // The `?? DBNull.Value` lets a cell read as null and a cell holding DBNull both
                // count as "nothing counted".
                Assert.Equal(DBNull.Value, Session.Cell(rows, row, "Ilość spisana") ?? DBNull.Value);
            }
        }

        // Physical inventory report (spis z natury): stock and value on the report's date
        [Fact]
        public void PhysicalInventoryValuesTheStock()
        {
            int item = Session.Item("SPIS");
            // The delivery is dated an hour back so that it falls before the report's date, which
            // is now.
            Session.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            using (var form = new frmPhysicalInventoryReport())
            {
                var rows = Session.RunForm(form, "ReloadData", "grdResults", null);
                object[] row = Session.RowWhere(rows, "IDTowaru", item);
                Assert.Equal(10m, Convert.ToDecimal(Session.Cell(rows, row, "Stan")));
                // The value is 10 units × 5 = 50.
                Assert.Equal(50m, Convert.ToDecimal(Session.Cell(rows, row, "Wartość")));
            }
        }

        // Sale-document wizard: an invoice from an uninvoiced WZ picked in the wizard's list
        [Fact]
        public void SaleWizardInvoicesAnUninvoicedWZ()
        {
            var sale = Session.Sale("KRF");
            // The WZ is numbered because the pick list shows numbered documents.
            Numbered(RRM.Sprzedaz, sale.wz);
            // Each call builds a fresh list and reloads it, so the second call sees the relation
            // the invoice adds.
            Func<bool> listed = () =>
            {
                // the list frmNewSellDocument.btnOK_Click opens to pick the WZ from
                using (var list = new frmDocuments(RRM.Sprzedaz, true))
                {
                    list.Query = db.R("RuchMagazynowy.DocumentsNotRelated.sql");
                    // The parameters ask for Sprzedaz documents of the active warehouse that have
                    // no related Faktura.
                    list.SqlParameters.Add(new SqlParameter("@RelatedDocumentType", RRM.Faktura));
                    list.SqlParameters.Add(new SqlParameter("@IDRodzajRuchu", RRM.Sprzedaz));
                    list.SqlParameters.Add(new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                    Session.Call(list, "ReloadDocuments", false);
                    return Session.RowWhere(Session.Rows(list, "dgDocuments"), "IDRuchuMagazynowego", sale.wz) != null;
                }
            };
            Assert.True(listed());

            // Generates a Faktura from the WZ through the Sprzedaz DAO. The result is the new
            // invoice's ID.
            int invoice = ((DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz)).GenerateDocument(RRM.Faktura, new List<int> { sale.wz }, RRM.Sprzedaz);

            InvoiceDAO invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            Assert.Equal(RRM.Faktura, invDao.GetDocumentType(invoice));
            var line = invDao.GetInvoiceElements(invoice).Single();
            Assert.Equal(sale.item, line.ArticleID);
            // The invoice copies the WZ's one line, 4 units of sale.item.
            Assert.Equal(4m, line.Amount);
            // Once invoiced, the WZ has a related Faktura, so the pick list no longer offers it.
            Assert.False(listed());
        }
    }
}
