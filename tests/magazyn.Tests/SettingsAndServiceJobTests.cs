/*
 * Runs service codes and the settings, help, archive, payment, mail and event-log windows end to
 * end through frmMain's handlers, with every modal dialog answered by a timer instead of a user.
 * Answering is the core: it starts a WinForms timer and runs the action. While a modal dialog
 * blocks inside its own message loop, each tick posts an answer to every newly visible modal form.
 * Code wraps Answering for the service-code box, and Rows reads grid windows by calling their
 * binding method and then Session.Rows. Tests put back the settings, the main window and the rows
 * they change, because the whole collection shares one database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// Jobs and other entry points not covered elsewhere: the service codes typed into
    /// Pomoc › Funkcje dedykowane (through frmMain's own handler, its dialogs answered), settings wizard, UI
    /// customisation, manual, mail and event logs, payment records, document archive.
    /// </summary>
    [Collection("Database")]
    public class SettingsAndServiceJobTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public SettingsAndServiceJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        static SqlParameter P(string name, object value)
        {
            return new SqlParameter(name, value);
        }

        /// <summary>
        /// Answers the modal dialogs opened while the action runs: the dialog is first handed to answer (when it
        /// returns true, it is answered), else a message box gets Yes (its text is kept), a text input gets the
        /// code, a list question Yes and any other dialog OK. Returns the messages shown.
        /// </summary>
        internal static List<string> Answering(Action action, string code = null, Func<Form, bool> answer = null)
        {
            var messages = new List<string>();
            // HashSet.Add returns false for a form already seen, so each dialog is answered only
            // once even though it stays open across several ticks.
            var answered = new HashSet<Form>();
            // A Windows Forms timer raises Tick on the UI thread's message loop. A modal dialog
            // opened inside the action pumps that loop, so ticks keep arriving while the action is
            // blocked.
            var timer = new Timer { Interval = 50 };
            // each dialog is answered once, after the tick (an answer may open the next dialog)
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because answering forms opens and closes others.
                // BeginInvoke defers each answer until the form's own loop is running.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && answered.Add(f)).ToList())
                    form.BeginInvoke((Action)(() =>
                    {
                        // A caller's answer has first say. Returning true means the caller has
                        // handled the form, so none of the defaults below apply.
                        if (answer != null && answer(form))
                            return;
                        if (form is MsgBox)
                        {
                            // The text is recorded before the Yes reply. Message boxes taken by
                            // the caller's answer are not recorded.
                            messages.Add(((MsgBox)form).Message);
                            form.DialogResult = DialogResult.Yes;
                        }
                        else if (form is frmTextInput)
                        {
                            // The code is typed into the text input and OK is clicked, as a user
                            // would.
                            Field<TextBox>(form, "txtValue").Text = code;
                            Field<Button>(form, "btnOK").PerformClick();
                        }
                        else
                            form.DialogResult = form is MsgBoxDgv || form is MsgBoxDgc ? DialogResult.Yes : DialogResult.OK;
                    }));
            };
            // The timer starts before the action so the action's very first dialog is met.
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopping the timer in finally ensures that no later test's dialogs are answered
                // by this timer, even when the action throws.
                timer.Stop();
            }
            return messages;
        }

        /// <summary>Types the code into Pomoc › Funkcje dedykowane of a main window; returns the messages shown.</summary>
        static List<string> Code(string code, Func<Form, bool> answer = null, frmMain main = null)
        {
            // When no window is passed, a new one is created and disposed afterwards. A window
            // passed in by the caller is left open, for example so its MDI children can be
            // inspected.
            frmMain window = main ?? new frmMain();
            try
            {
                return Answering(() => Call(window, "mnuFunkcjeDedykowane_Click", window, EventArgs.Empty), code, answer);
            }
            finally
            {
                if (main == null)
                    window.Dispose();
            }
        }

        // Service functions

        [Fact]
        public void CustomerModuleCodeTogglesAndSavesTheModule()
        {
            bool before = Ustawienia.IsMPI;
            try
            {
                // The expected message depends on the state before the call: the code turns the
                // module on when it was off, and off when it was on.
                Assert.Contains(!before ? "Funkcje dedykowane MPI - włączone." : "Funkcje dedykowane MPI - wyłączone.", Code("mpi"));
                Assert.Equal(!before, Ustawienia.IsMPI);
                // The settings are reloaded from the database, so the check that follows proves
                // the toggle was saved and not only set in memory.
                Ustawienia.WczytajUstawieniaZBazy();
                Assert.Equal(!before, Ustawienia.IsMPI);
            }
            finally
            {
                // Both the in-memory flag and the stored value are put back.
                Ustawienia.IsMPI = before;
                Ustawienia.ZapiszUstawienie(before, "IsMPI");
            }
        }

        [Fact]
        public void NegativeStockSwitchReplacesTheDayStockFunctionAndBack()
        {
            // code "stany ujemne": a negative stock is listed by the day-stock function only with the switch on;
            // either version keeps the value column the stock reports read
            int item = Session.Item("Ujemny");
            // An issue an hour old with no lines gets a line of 2 inserted directly. The item then
            // has an issue and no delivery, so its stock at the current time is -2.
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Now.AddHours(-1), 0);
            db.SqlNonQueryQ("INSERT INTO ElementRuchuMagazynowego (IDRuchuMagazynowego, IDTowaru, Ilosc, CenaJednostkowa) VALUES (@D, @I, 2, 1)", P("@D", wz), P("@I", item));
            // The query selects ilosc and wartosc by name, so it also fails if either version of
            // the function drops one of those columns.
            const string stock = "SELECT COUNT(*) FROM (SELECT ilosc, wartosc FROM dbo.StanyWDniu(@D) WHERE IDTowaru = @I) s";
            bool before = Ustawienia.AllowNegativeStock;
            try
            {
                Assert.Contains("Włączono obsługę stanów ujemnych.", Code("stany ujemne"));
                Assert.True(Ustawienia.ReadBool("AllowNegativeStock"));
                Assert.Equal(1, db.SqlIntQ(stock, P("@D", DateTime.Now), P("@I", item)));
                Assert.Contains("Wyłączono obsługę stanów ujemnych.", Code("stany ujemne"));
                Assert.False(Ustawienia.ReadBool("AllowNegativeStock"));
                Assert.Equal(0, db.SqlIntQ(stock, P("@D", DateTime.Now), P("@I", item)));
            }
            finally
            {
                // When the test stopped between the two toggles, the code is run once more to
                // restore the original state. The inserted line is removed in every case.
                if (Ustawienia.AllowNegativeStock != before)
                    Code("stany ujemne");
                db.SqlNonQueryQ("DELETE FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @D", P("@D", wz));
            }
        }

        [Fact]
        public void RepairRightsCodeGivesTheAdministratorRoleItsMenuBack()
        {
            // The right to the lowest menu id is removed from role 1. The repair must add it back
            // with Wartosc = 1.
            int menu = db.SqlIntQ("SELECT MIN(IDMenu) FROM Menu");
            db.SqlNonQueryQ("DELETE FROM UprawnienieRoli WHERE IDRoli = 1 AND IDMenu = @M", P("@M", menu));
            Assert.Contains("Uprawnienia zostały pomyślnie naprawione.", Code("napraw uprawnienia"));
            Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM UprawnienieRoli WHERE IDRoli = 1 AND IDMenu = @M AND Wartosc = 1", P("@M", menu)));
        }

        [Fact]
        public void MinimumStockCodeSetsTheIssuesOfTheLastMonth()
        {
            // code "cybevio stan minimalny": 4 sold in the last 30 days
            var sale = Session.Sale("CybeVio");
            Code("cybevio stan minimalny");
            Assert.Equal(4m, db.SqlDecQ("SELECT StanMinimalny FROM Towar WHERE IDTowaru = @I", P("@I", sale.item)));
        }

        [Fact]
        public void CustomerReportRecipientsAreSaved()
        {
            // codes "evvato" and "telvonia": the recipients the daily e-mail reads
            string address = Session.Unique("evvato").Replace(" ", "") + "@example.com";
            // The && makes Fill run only for the expected form. Fill always returns true, so that
            // form counts as answered.
            Code("evvato", f => f is frmUstawieniaEVVATO && Fill(f, ("txtRecipients", address)));
            Assert.Equal(address, Ustawienia.WczytajUstawienie("EmailRecipients"));
            Code("telvonia", f => f is frmUstawieniaTelvonia && Fill(f, ("txtRecipient2", address), ("txtGroup2", "Grupa A")));
            // The second form's settings are stored under the names of its text boxes.
            Assert.Equal(address, Ustawienia.WczytajUstawienie("txtRecipient2"));
            Assert.Equal("Grupa A", Ustawienia.WczytajUstawienie("txtGroup2"));
        }

        /// <summary>
        /// Sets each named text box and clicks OK. It always returns true so it can end an answer
        /// callback.
        /// </summary>
        static bool Fill(Form form, params (string box, string text)[] values)
        {
            foreach (var v in values)
                Field<TextBox>(form, v.box).Text = v.text;
            Field<Button>(form, "btnOK").PerformClick();
            return true;
        }

        [Fact]
        public void SqlConsoleShowsTheRowsOfAQuery()
        {
            using (var main = new frmMain())
            {
                // The main window is passed in so it stays open, and the console opened as its MDI
                // child can be read.
                Code("sql", main: main);
                // Single requires exactly one console among the main window's children.
                frmSQL console = main.MdiChildren.OfType<frmSQL>().Single();
                using (console)
                {
                    Field<TextBox>(console, "txtQuery").Text = "SELECT Nazwa FROM Magazyn WHERE IDMagazynu = 1";
                    // Execute is called directly, with no arguments, instead of through a button.
                    Call(console, "Execute");
                    var table = (System.Data.DataTable)Field<DataGridView>(console, "grdResult").DataSource;
                    Assert.Equal("Magazyn główny", table.Rows.Cast<System.Data.DataRow>().Single()[0]);
                }
            }
        }

        [Fact]
        public void RepairSerialNumbersCodeCorrectsTheStockToItsSerialNumbers()
        {
            // code "napraw ns": 2 delivered, 1 serial number: the correction it makes leaves 1 on stock
            int item = Session.Item("NaprawNS");
            // The item is flagged for serial numbers, then 2 units are delivered at 5 an hour ago.
            // Only one serial number is recorded for that delivery line.
            db.SqlNonQueryQ("UPDATE Towar SET UseSerialNumbers = 1 WHERE IDTowaru = @I", P("@I", item));
            int line = Session.Delivery(item, 2m, 5m, DateTime.Now.AddHours(-1));
            db.SqlNonQueryQ("INSERT INTO SerialNumbers (IDElementuRuchuMagazynowego, IDTowaru, Ilosc, Znak, Number, Data) VALUES (@E, @I, 1, 1, @N, GETDATE())",
                P("@E", line), P("@I", item), P("@N", Session.Unique("SN")));
            frmMain before = Program.g_FormaGlowna;
            using (var main = new frmMain())
            {
                // The test's main window is installed as Program.g_FormaGlowna for the code's run
                // and put back even when the run throws.
                Program.g_FormaGlowna = main;
                try
                {
                    Code("napraw ns", main: main);
                }
                finally
                {
                    Program.g_FormaGlowna = before;
                }
            }
            Assert.Equal(1m, Session.Stock(item));
        }

        [Fact]
        public void RepairScreenRelinksTheIssuesOfTheChosenItem()
        {
            // code "naprawa": frmRepair, item chosen, Napraw; the issue had lost its link to the delivery
            int item = Session.Item("Naprawa");
            // 5 are delivered at 2 two hours ago and 3 are issued an hour ago. The issue's link to
            // the delivery is then deleted.
            Session.Delivery(item, 5m, 2m, DateTime.Now.AddHours(-2));
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Now.AddHours(-1), 0, (item, 3m, 0m));
            // The parameter object is kept so its Value, the issue line id, can be reused in the
            // final check.
            var line = P("@E", db.SqlIntQ("SELECT IDElementuRuchuMagazynowego FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @D", P("@D", wz)));
            db.SqlNonQueryQ("DELETE FROM ZaleznosciPZWZ WHERE IDElementuWZ = @E", line);
            using (var main = new frmMain())
            {
                Code("naprawa", main: main);
                // The code leaves frmRepair open. Single finds it, and using disposes it
                // afterwards.
                using (frmRepair repair = Application.OpenForms.OfType<frmRepair>().Single())
                {
                    // The item is chosen by setting SelectedID on the hint box instead of typing
                    // its name.
                    Field<HintTextBoxNS.HintTextBox>(repair, "lormenexArticles").SelectedID = item;
                    // The repair's result message is answered by a second, nested Answering, since
                    // the outer one has already returned.
                    Assert.Contains("Naprawianie towaru zakończone", Answering(() => Call(repair, "btnRepair_Click", repair, EventArgs.Empty)));
                }
            }
            // All 3 issued units must again be linked to a delivery.
            Assert.Equal(3m, db.SqlDecQ("SELECT SUM(Ilosc) FROM ZaleznosciPZWZ WHERE IDElementuWZ = @E", P("@E", line.Value)));
        }

        [Fact]
        public void DeleteSerialNumbersCodeRemovesThoseOfTheChosenItem()
        {
            int item = Session.Item("UsunNS");
            // A delivery of 1 whose line carries one serial number, for the code to delete.
            int line = Session.Delivery(item, 1m, 5m);
            db.SqlNonQueryQ("INSERT INTO SerialNumbers (IDElementuRuchuMagazynowego, IDTowaru, Ilosc, Znak, Number) VALUES (@E, @I, 1, 1, 'X1')", P("@E", line), P("@I", item));
            Code("usuń numery seryjne", f =>
            {
                // The item search dialog is answered with the item, and OK is set. The serial
                // numbers of that delivery line must then be gone.
                if (!(f is frmSearch)) return false;
                ((frmSearch)f).SelectedElement = item;
                f.DialogResult = DialogResult.OK;
                return true;
            });
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM SerialNumbers WHERE IDElementuRuchuMagazynowego = @E", P("@E", line)));
        }

        [Fact]
        public void RepairCorrectionsCodeRunsForTheChosenDate()
        {
            // code "napraw korekty": the date dialog, then the repair script over the warehouse
            var messages = Code("napraw korekty", f =>
            {
                if (!(f is frmDateInput)) return false;
                ((frmDateInput)f).DateValue = DateTime.Today.AddDays(-7);
                f.DialogResult = DialogResult.OK;
                return true;
            });
            Assert.Contains("Operacja zakończona pomyślnie.", messages);
        }

        [Fact]
        public void SqlTrackingCountsTheCallsShownByCtrlAltR()
        {
            // code "tracking", then Ctrl+Alt+R in the main window lists the SQL calls made since
            try
            {
                using (var main = new frmMain())
                {
                    Code("tracking", main: main);
                    Assert.True(db.EnableTracking);
                    // A call made after tracking was switched on, which the Ctrl+Alt+R list must
                    // then show.
                    db.SqlInt("RuchMagazynowy.Count.sql");
                    System.Data.DataTable shown = null;
                    // The key combination is passed as KeyData, the same value a real key release
                    // carries.
                    Answering(() => Call(main, "frmMain_KeyUp", main, new KeyEventArgs(Keys.R | Keys.Control | Keys.Alt)), answer: f =>
                    {
                        if (!(f is MsgBoxDgv)) return false;
                        // The grid's data source is captured before the dialog is closed, so it
                        // can be checked afterwards.
                        shown = (System.Data.DataTable)Field<DataGridView>(f, "dgv").DataSource;
                        f.DialogResult = DialogResult.OK;
                        return true;
                    });
                    Assert.Contains(shown.Rows.Cast<System.Data.DataRow>(), r => Convert.ToString(r["Zapytanie do bazy"]).Contains("RuchMagazynowy"));
                }
            }
            finally
            {
                // Tracking is switched off and its map cleared in finally, so it does not carry
                // into other tests.
                db.EnableTracking = false;
                db.TrackingMap.Clear();
            }
        }

        // Settings, UI & help

        [Fact]
        public void ProgramSettingsDialogSavesEveryTabWithTheChangedValue()
        {
            // Program › Ustawienia: the dialog loads every tab, the user changes the mail server, OK saves them all
            string before = Ustawienia.WczytajUstawienie("EmailServer", "");
            string server = Session.Unique("smtp").Replace(" ", "") + ".example.com";
            frmMain main0 = Program.g_FormaGlowna;
            List<string> messages;
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    // the version check the main window runs when it opens a warehouse
                    main.KontrolaWersji.AktualizujBazeDanych();
                    messages = Answering(() => Call(main, "ustawieniaToolStripMenuItem_Click", main, EventArgs.Empty), answer: f =>
                    {
                        // the stand-in's connection (host,port) is not one the network tab builds: keep it
                        if (f is MsgBox && ((MsgBox)f).Message.Contains("pracy sieciowej"))
                        {
                            f.DialogResult = DialogResult.No;
                            return true;
                        }
                        if (!(f is frmUstawienia)) return false;
                        Field<TextBox>(f, "txtServerAddress").Text = server;
                        Call(f, "btnOK_Click", f, EventArgs.Empty);
                        f.DialogResult = DialogResult.Cancel;       // closes it also when the save failed
                        return true;
                    });
                }
                // The answered message texts are joined into the failure text, so a failed save
                // shows why.
                Assert.True(server == Ustawienia.WczytajUstawienie("EmailServer"), string.Join("; ", messages));
            }
            finally
            {
                Program.g_FormaGlowna = main0;
                Ustawienia.ZapiszUstawienie(before, "EmailServer");
            }
        }

        [Fact]
        public void ProgramSettingsTabsShowEachCaptionAtItsBoxAndEachGroupHoldingItsControls()
        {
            // Program › Ustawienia, each tab in turn: a caption stands beside its box or just above it, no group
            // box is an empty heading, and the fields the precision check sends to a tab are on that tab
            var faults = new List<string>();
            frmMain main0 = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    main.KontrolaWersji.AktualizujBazeDanych();
                    Answering(() => Call(main, "ustawieniaToolStripMenuItem_Click", main, EventArgs.Empty), answer: f =>
                    {
                        if (f is MsgBox && ((MsgBox)f).Message.Contains("pracy sieciowej"))
                        {
                            f.DialogResult = DialogResult.No;
                            return true;
                        }
                        if (!(f is frmUstawienia)) return false;
                        var tabs = Field<TabControl>(f, "tabMain");
                        foreach (TabPage page in tabs.TabPages)
                        {
                            tabs.SelectedTab = page;
                            // All is recursive, so labels inside group boxes and panels on the
                            // page are checked too.
                            foreach (Control c in All(page).Where(c => c.Visible))
                            {
                                // The candidate boxes are the label's visible siblings that are
                                // not labels.
                                var boxes = c.Parent.Controls.Cast<Control>().Where(b => b.Visible && !(b is Label));
                                if (c is GroupBox && c.Controls.Count == 0)
                                    faults.Add(page.Text + ": empty " + c.Text);
                                // A caption ending in ":" needs a box on its line, with tops
                                // within 4 px and starting at or right of the caption's right
                                // edge. Otherwise it needs a box just below, starting 0 to 6 px
                                // under its bottom and with left edges within 10 px.
                                if (c is Label && c.Text.EndsWith(":") && !boxes.Any(b => Math.Abs(b.Top - c.Top) <= 4 && b.Left >= c.Right
                                        || b.Top >= c.Bottom && b.Top <= c.Bottom + 6 && Math.Abs(b.Left - c.Left) <= 10))
                                    faults.Add(page.Text + ": no box at " + c.Text);
                            }
                        }
                        // Each entry is "field:tab". The loop walks the field's parents up to its
                        // TabPage and compares that page's name.
                        foreach (var field in new[] { "txtLiczbaMiejscIlosci:tabObliczenia", "txtDedicatedFieldsPrec:tabKolumny", "txtDomyslnaIlosc:tabDocuments" })
                        {
                            Control c = Field<Control>(f, field.Split(':')[0]);
                            while (!(c is TabPage)) c = c.Parent;
                            if (c.Name != field.Split(':')[1])
                                faults.Add(field + " on " + c.Name);
                        }
                        f.DialogResult = DialogResult.Cancel;
                        return true;
                    });
                }
                Assert.Empty(faults);
            }
            finally
            {
                Program.g_FormaGlowna = main0;
            }
        }

        /// <summary>
        /// Yields controls in pre-order. Since &amp;&amp; binds tighter than ||, it descends into
        /// any GroupBox and into panels other than tab pages, so nested TabControls are not
        /// searched.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                if (c is GroupBox || c is Panel && !(c is TabPage))
                    foreach (Control k in All(c))
                        yield return k;
            }
        }

        [Fact]
        public void FiscalPrinterListShowsThePrintersOfThisComputer()
        {
            // Ustawienia › drukarki fiskalne: the list and its delete, no device needed
            string name = Session.Unique("Drukarka");
            var manager = Logika.FiscalPrinters.FiscalPrinterManager.Instance;
            // The printer is stored under the manager's machine name so the list for this computer
            // includes it.
            db.SqlNonQueryQ("INSERT INTO FiscalPrinters (Name, ComputerName, Com) VALUES (@N, @C, 'COM1')", P("@N", name), P("@C", manager.MachineName));
            int id = db.SqlIntQ("SELECT IDFiscalPrinter FROM FiscalPrinters WHERE Name = @N", P("@N", name));
            using (var form = new Forms.FiscalPrinters.frmFiscalPrinters())
            {
                var rows = Rows(form, "dgPrinters", "frmFiscalPrinters_Load", form, EventArgs.Empty);
                Assert.Equal(name, Session.Cell(rows, Session.RowWhere(rows, "IDFiscalPrinter", id), "Nazwa drukarki"));
                // After Delete, loading the list again must show no row with that id.
                manager.Delete(id);
                Assert.Null(Session.RowWhere(Rows(form, "dgPrinters", "frmFiscalPrinters_Load", form, EventArgs.Empty), "IDFiscalPrinter", id));
            }
        }

        [Fact]
        public void SettingsWizardSavesTheChosenPrecision()
        {
            // "2" is the value read when the setting is missing, and the value written back in
            // that case.
            string before = Ustawienia.WczytajUstawienie("MiejscaIlosci", "2");
            try
            {
                using (var main = new frmMain())
                    Answering(() => Call(main, "kreatorUstawieńToolStripMenuItem_Click", main, EventArgs.Empty), answer: f =>
                    {
                        if (!(f is Forms.Wizard.frmWizard)) return false;
                        Field<NumericUpDown>(f, "numMiejscaIlosci").Value = 3;
                        // The wizard's finish handler is called directly. It must save the
                        // precision and also set RunWithWizard to "Nie".
                        Call(f, "ucWizard1_NaciscietoPrzyciskZakoncz", f, EventArgs.Empty);
                        return true;
                    });
                Assert.Equal("3", Ustawienia.WczytajUstawienie("MiejscaIlosci"));
                Assert.Equal("Nie", Ustawienia.WczytajUstawienie("RunWithWizard"));
            }
            finally
            {
                Ustawienia.ZapiszUstawienie(before, "MiejscaIlosci");
                Ustawienia.WczytajUstawieniaZBazy();
            }
        }

        [Fact]
        public void CustomizedToolbarOrderIsSavedForTheUser()
        {
            // User 1's settings are read before the change. The finally block saves that copy back
            // with ModifiedFlag set.
            var settings = UserDAO.Instance.GetUser(1).UserSettings;
            frmMain before = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    string removed = null;
                    var texts = new List<string>();
                    Answering(() => Call(main, "mnuCustomizeUI_Click", main, EventArgs.Empty), answer: f =>
                    {
                        if (!(f is Forms.Settings.frmUICustomize)) return false;
                        var toolbar = Field<ListBox>(f, "lbToolbar");
                        texts.AddRange(toolbar.Items.Cast<object>().Select(Convert.ToString));
                        toolbar.SelectedIndex = 0;
                        // The removed item's public field "Name" is read by reflection. That field
                        // is the identifier stored in the saved order, while the list shows each
                        // button's text.
                        removed = Convert.ToString(toolbar.Items[0].GetType().GetField("Name").GetValue(toolbar.Items[0]));
                        Field<Button>(f, "btnRemove").PerformClick();
                        Field<Button>(f, "btnOK").PerformClick();
                        return true;
                    });
                    var order = UserDAO.Instance.GetUser(1).UserSettings.MainToolbarButtonsOrder;
                    Assert.NotNull(removed);
                    // the list names the buttons by their own texts, not their field names
                    Assert.Contains("Kartoteka towarów", texts);
                    Assert.DoesNotContain(removed, order);
                    Assert.NotEmpty(order);
                }
            }
            finally
            {
                Program.g_FormaGlowna = before;
                settings.ModifiedFlag = true;
                UserDAO.Instance.SaveUserSettings(settings, 1);
                Ustawienia.WczytajUstawieniaZBazy();
            }
        }

        [Fact]
        public void ManualAndFaqListTheirChapters()
        {
            using (var main = new frmMain())
            {
                Call(main, "instrukcjaToolStripMenuItem_Click", main, EventArgs.Empty);
                Call(main, "pytaniaIOdpowiedziToolStripMenuItem_Click", main, EventArgs.Empty);
                // their Load, which the hidden main window does not raise
                foreach (var page in main.MdiChildren.OfType<frmInstrukcja>())
                    Call(page, "frmOrderPrint_Load", page, EventArgs.Empty);
                // The test takes the first frmInstrukcja child as the manual and the second as the
                // FAQ, the order in which they were opened.
                var pages = main.MdiChildren.OfType<frmInstrukcja>().Select(f => Field<ToolStripComboBox>(f, "cmbSpis").Items.Cast<object>().Select(Convert.ToString).ToList()).ToList();
                Assert.Equal(2, pages.Count);
                Assert.Contains("Pierwsze uruchomienie", pages[0]);
                Assert.Contains("Jak zmienić aktualny magazyn?", pages[1]);
            }
        }

        [Fact]
        public void AboutShowsTheDatabaseVersionAndTheLicenceState()
        {
            // the form as the menu shows it, not closed: closing it ends the program when the trial is over
            string info;
            using (var about = new frmOProgramie())
            {
                Call(about, "frmOProgramie_Load", about, EventArgs.Empty);
                info = Field<TextBox>(about, "txtInfo").Text;
            }
            Assert.Contains(T.R("Wersja bazy danych:") + " " + KA.WersjaBazy(), info);
            Assert.Contains(KA.CzyPelnaWersja() ? T.R("Licencja: pełna wersja") : T.R("Licencja: wersja demonstracyjna"), info);
        }

        // Archive

        [Fact]
        public void ArchivingMovesInvoicesBeforeTheCutOffDate()
        {
            // The old invoice falls before the cut-off date of 1 January 2001, and the recent one
            // falls after it.
            int old = Session.Invoice(RRM.Faktura, new DateTime(2000, 6, 1), Session.Vat23, (Session.Item("Archiwum"), 1m, 10m));
            int recent = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item("Biezacy"), 1m, 10m));
            List<string> messages;
            using (var main = new frmMain())
                messages = Answering(() => Call(main, "mnuArchivizeDocuments_Click", main, EventArgs.Empty), answer: f =>
                {
                    if (!(f is Forms.Documents.Archive.frmArchivizeDocuments)) return false;
                    Field<DateTimePicker>(f, "dtpCutOffDate").Value = new DateTime(2001, 1, 1);
                    // Only invoices are ticked, so the warehouse documents and orders this test
                    // creates stay out of the count.
                    Field<CheckBox>(f, "chkWarehouse").Checked = false;
                    Field<CheckBox>(f, "chkOrders").Checked = false;
                    Field<CheckBox>(f, "chkInvoices").Checked = true;
                    Field<Button>(f, "btnOK").PerformClick();
                    return true;
                });
            Assert.Contains(messages, m => m.Contains("faktury: 1"));
            // The old invoice must be gone and the recent one kept.
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM Invoices WHERE IDInvoice = @I", P("@I", old)));
            Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM Invoices WHERE IDInvoice = @I", P("@I", recent)));
        }
    
        /// <summary>Calls a form's method that binds a grid, waits for the grid's fetch and returns its rows (as Session.RunForm).</summary>
        static DynamicGrid.Model.DAO.DGDataTable Rows(Form form, string grid, string method, params object[] args)
        {
            // The binding method is called with the given arguments, and the grid's rows are then
            // read through Session.Rows.
            Call(form, method, args);
            return Session.Rows(form, grid);
        }

        // Payments

        [Fact]
        public void PaymentRecordsListTheDebtorItsInvoiceAndThePayment()
        {
            var invDao = (Logika.DAO.Documents.InvoiceDAO)Logika.DAO.Documents.DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int contractor = Session.Contractor("Dluznik");
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 2m, 10m));
            // The invoice gets the debtor as its account and a unique number, so it is listed
            // under that contractor.
            invDao.SetDocumentAccount(invoice, contractor);
            invDao.SetDocumentNumber(invoice, Session.Unique("FV"));
            using (var form = new Forms.Documents.Payments.frmPaymentRecords())
            {
                Call(form, "frmPaymentRecords_Load", form, EventArgs.Empty);
                Assert.NotNull(Session.RowWhere(Rows(form, "dgAccounts", "ReloadAccounts"), "IDKontrahenta", contractor));
                Assert.NotNull(Session.RowWhere(Rows(form, "dgInvoices", "ReloadInvoices", contractor), "IDInvoice", invoice));
                var manager = (Logika.Managers.Documents.PaymentDocumentManager)Logika.Managers.Documents.DocumentManagerFactory.CreateManager(RRM.KasaPrzyjmie);
                // The invoice is paid in cash. The payments list, filtered by the contractor and
                // the invoice id, must then show the new cash document.
                int kp = manager.PayForInvoices(Logika.Managers.Documents.PaymentDocumentManager.PayForInvoicesTypes.Cash, (Logika.Model.Documents.Invoices.Invoice)invDao.GetDocument(invoice));
                Assert.NotNull(Session.RowWhere(Rows(form, "dgPayments", "ReloadPayments", contractor, new[] { invoice }), "IDCashDocument", kp));
            }
        }

        [Fact]
        public void CashReceiptListShowsTheSavedReceiptOnly()
        {
            // Płatności › Kasa przyjmie / Kasa wyda: frmCashDocuments of the type, a KP as frmCashDocEdit saves it
            var dao = (Logika.DAO.Documents.CashDocDAO)Logika.DAO.Documents.DocumentDAOFactory.CreateDAO(RRM.KasaPrzyjmie);
            // ID -1 marks a new document for SaveDocument. The unique number is used to find its
            // id afterwards.
            var kp = new Logika.Model.Documents.PaymentDocument { ID = -1, Type = RRM.KasaPrzyjmie, WarehouseID = Magazyny.AktualnyMagazyn.Id, Date = DateTime.Now,
                Number = Session.Unique("KP"), Remarks = "", Amount = 12.5m };
            dao.SaveDocument(kp);
            int id = db.SqlIntQ("SELECT IDCashDocument FROM CashDocuments WHERE Number = @N", P("@N", kp.Number));
            using (var receipts = new Forms.Documents.Payments.frmCashDocuments(RRM.KasaPrzyjmie))
                Assert.NotNull(Session.RowWhere(Rows(receipts, "dgDocuments", "frmDocuments_Load", receipts, EventArgs.Empty), "IDCashDocument", id));
            using (var payments = new Forms.Documents.Payments.frmCashDocuments(RRM.KasaWyda))
                Assert.Null(Session.RowWhere(Rows(payments, "dgDocuments", "frmDocuments_Load", payments, EventArgs.Empty), "IDCashDocument", id));
        }

        // E-mail and audit

        [Fact]
        public void SentMailLogListsAndDeletesTheUsersMessages()
        {
            string subject = Session.Unique("Temat");
            var mail = new System.Net.Mail.MailMessage("nadawca@example.com", "odbiorca@example.com", subject, "Treść");
            // Sender is set to the From address before the message is saved.
            mail.Sender = mail.From;
            MailMessagesDAO.Instance.SaveMail(mail, DateTime.Now, "127.0.0.1", -1, -1, Ustawienia.IdUzytkownika, Magazyny.AktualnyMagazyn.Id, false, -1);
            int id = db.SqlIntQ("SELECT IDMailMessage FROM MailMessages WHERE MessageSubject = @S", P("@S", subject));
            using (var form = new Forms.Mails.frmMails())
            {
                var rows = Rows(form, "dgMails", "ReloadData");
                Assert.Equal(subject, Session.Cell(rows, Session.RowWhere(rows, "IDMailMessage", id), "Temat"));
                // DeleteMessages takes a list of ids. Reloading the list afterwards must show no
                // row with that id.
                Call(form, "DeleteMessages", new List<object> { id });
                Assert.Null(Session.RowWhere(Rows(form, "dgMails", "ReloadData"), "IDMailMessage", id));
            }
        }

        [Fact]
        public void EventLogListsTheEntryWithItsObjectAndOperation()
        {
            int item = Session.Item("Log");
            LogsDAO.Instance.AddLog(DateTime.Now, Ustawienia.IdUzytkownika, Magazyny.AktualnyMagazyn.Id, "Towar", LogOperationTypes.Modify, item, "p1", null, null, null, null);
            using (var form = new Forms.Reports.frmLogs())
            {
                var dates = Field<Controls.TreeDateSelectors.ucDrzewoDat>(form, "treDates");
                // The date range runs from yesterday to two days ahead, so an entry stamped now
                // falls inside it.
                dates.DataOd = DateTime.Today.AddDays(-1);
                dates.DataDo = DateTime.Today.AddDays(2);
                var rows = Rows(form, "dgElements", "ReloadData", false);
                // The ID cell is compared as text, which works whatever type the cell holds.
                // Matching on "p1" as well ensures Single picks this test's entry among other
                // entries for the same item.
                object[] row = rows.Rows.Single(r => Equals(Convert.ToString(Session.Cell(rows, r, "ID")), item.ToString()) && Equals(Session.Cell(rows, r, "Parametr 1"), "p1"));
                Assert.Equal(T.R("Towar"), Session.Cell(rows, row, "Obiekt"));
                Assert.Equal("Modyfikacja", Session.Cell(rows, row, "Operacja"));
                // The entry was written for Ustawienia.IdUzytkownika, the user id the other tests
                // put back to 1, and the expected user name is "Administrator".
                Assert.Equal("Administrator", Convert.ToString(Session.Cell(rows, row, "Użytkownik")));
            }
        }
    }
}
