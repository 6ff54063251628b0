using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Jobs of jobs.md §16–§20 and the other entry points not covered elsewhere: the service codes typed into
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

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, Any).Invoke(owner, args);
        }

        /// <summary>
        /// Answers the modal dialogs opened while the action runs: the dialog is first handed to answer (when it
        /// returns true, it is answered), else a message box gets Yes (its text is kept), a text input gets the
        /// code and any other dialog OK. Returns the messages shown.
        /// </summary>
        static List<string> Answering(Action action, string code = null, Func<Form, bool> answer = null)
        {
            var messages = new List<string>();
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            // each dialog is answered once, after the tick (an answer may open the next dialog)
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && answered.Add(f)).ToList())
                    form.BeginInvoke((Action)(() =>
                    {
                        if (answer != null && answer(form))
                            return;
                        if (form is MsgBox)
                        {
                            messages.Add(((MsgBox)form).Message);
                            form.DialogResult = DialogResult.Yes;
                        }
                        else if (form is frmTextInput)
                        {
                            Field<TextBox>(form, "txtValue").Text = code;
                            Field<Button>(form, "btnOK").PerformClick();
                        }
                        else
                            form.DialogResult = DialogResult.OK;
                    }));
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return messages;
        }

        /// <summary>Types the code into Pomoc › Funkcje dedykowane of a main window; returns the messages shown.</summary>
        static List<string> Code(string code, Func<Form, bool> answer = null, frmMain main = null)
        {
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

        // §20 Service functions

        [Fact]
        public void CustomerModuleCodeTogglesAndSavesTheModule()
        {
            bool before = Ustawienia.IsMPI;
            try
            {
                Assert.Contains(!before ? "Funkcje dedykowane MPI - włączone." : "Funkcje dedykowane MPI - wyłączone.", Code("mpi"));
                Assert.Equal(!before, Ustawienia.IsMPI);
                Ustawienia.WczytajUstawieniaZBazy();
                Assert.Equal(!before, Ustawienia.IsMPI);
            }
            finally
            {
                Ustawienia.IsMPI = before;
                Ustawienia.ZapiszUstawienie(before, "IsMPI");
            }
        }

        [Fact]
        public void NegativeStockSwitchReplacesTheDayStockFunctionAndBack()
        {
            // code "stany ujemne": a negative stock is listed by the day-stock function only with the switch on
            int item = Session.Item("Ujemny");
            db.SqlNonQueryQ("INSERT INTO ElementRuchuMagazynowego (IDRuchuMagazynowego, IDTowaru, Ilosc, CenaJednostkowa) VALUES (@D, @I, 2, 1)",
                P("@D", Session.Document(RRM.Sprzedaz, DateTime.Now.AddHours(-1), 0)), P("@I", item));
            const string stock = "SELECT COUNT(*) FROM dbo.StanyWDniu(@D) WHERE IDTowaru = @I";
            bool before = Ustawienia.AllowNegativeStock;
            try
            {
                Assert.Contains("Włączono obsługę stanów ujemnych.", Code("stany ujemne"));
                Assert.True(Ustawienia.ReadBool("AllowNegativeStock"));
                Assert.Equal(1, db.SqlIntQ(stock, P("@D", DateTime.Now), P("@I", item)));
                Assert.Contains("Wyłączono obsługę stanów ujemnych.", Code("stany ujemne"));
                Assert.False(Ustawienia.ReadBool("AllowNegativeStock"));
            }
            finally
            {
                if (Ustawienia.AllowNegativeStock != before)
                    Code("stany ujemne");
            }
        }

        [Fact]
        public void RepairRightsCodeGivesTheAdministratorRoleItsMenuBack()
        {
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
            Code("evvato", f => f is frmUstawieniaEVVATO && Fill(f, ("txtRecipients", address)));
            Assert.Equal(address, Ustawienia.WczytajUstawienie("EmailRecipients"));
            Code("telvonia", f => f is frmUstawieniaTelvonia && Fill(f, ("txtRecipient2", address), ("txtGroup2", "Grupa A")));
            Assert.Equal(address, Ustawienia.WczytajUstawienie("txtRecipient2"));
            Assert.Equal("Grupa A", Ustawienia.WczytajUstawienie("txtGroup2"));
        }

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
                Code("sql", main: main);
                frmSQL console = main.MdiChildren.OfType<frmSQL>().Single();
                using (console)
                {
                    Field<TextBox>(console, "txtQuery").Text = "SELECT Nazwa FROM Magazyn WHERE IDMagazynu = 1";
                    Call(console, "Execute");
                    var table = (System.Data.DataTable)Field<DataGridView>(console, "grdResult").DataSource;
                    Assert.Equal("Magazyn główny", table.Rows.Cast<System.Data.DataRow>().Single()[0]);
                }
            }
        }

        [Fact]
        public void OrdersCopyingCodeSavesTheTwoWarehouses()
        {
            // code "kopiowanie zamówień": the first warehouse of the list is the source, the second the target
            string name = Session.Unique("Kopie");
            db.SqlNonQueryQ("INSERT INTO Magazyn (Nazwa, Symbol) VALUES (@N, 'KZ')", P("@N", name));
            int target = db.SqlIntQ("SELECT IDMagazynu FROM Magazyn WHERE Nazwa = @N", P("@N", name));
            int pick = 0;
            try
            {
                Code("kopiowanie zamówień", f =>
                {
                    if (!(f is frmComboInput)) return false;
                    var combo = Field<ComboBox>(f, "cmbItems");
                    int want = pick++ == 0 ? 1 : target;
                    combo.SelectedIndex = combo.Items.Cast<ComboItem<object>>().ToList().FindIndex(i => (int)i.Value == want);
                    Field<Button>(f, "btnOK").PerformClick();
                    return true;
                });
                Assert.True(Ustawienia.ReadBool(SettingNames.Dedicated1436_OrdersCopy, false));
                Assert.Equal("1", Ustawienia.WczytajUstawienie(SettingNames.Dedicated1436_OrdersCopy_SrcWarehouse));
                Assert.Equal(target.ToString(), Ustawienia.WczytajUstawienie(SettingNames.Dedicated1436_OrdersCopy_DstWarehouse));
                Code("kopiowanie zamówień");
                Assert.False(Ustawienia.ReadBool(SettingNames.Dedicated1436_OrdersCopy, true));
            }
            finally
            {
                Ustawienia.ZapiszUstawienie(false, SettingNames.Dedicated1436_OrdersCopy);
                db.SqlNonQueryQ("DELETE FROM Magazyn WHERE IDMagazynu = @M", P("@M", target));
            }
        }
    }
}
