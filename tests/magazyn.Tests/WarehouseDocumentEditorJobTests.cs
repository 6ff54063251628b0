using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Forms;
using magazyn.Forms.Documents;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.HintTextBoxNS;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Managers;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// The warehouse document editors: each job opened as its list or menu opens it,
    /// its lines added through the editor's own add button and line editors, saved with its OK.
    /// </summary>
    [Collection("Database")]
    public class WarehouseDocumentEditorJobTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public WarehouseDocumentEditorJobTests(DatabaseFixture database)
        {
            Session.Open();
            // the plain date pickers: a week-based picker's calendar drop-down is left to the finalizer (below)
            Ustawienia.UseWeekBasedDateControl = false;
        }

        /// <summary>
        /// Runs the action while a timer answers the modal windows it opens, the topmost first: message boxes
        /// with Yes (their texts kept), the other windows in turn by the given fillers, then with Cancel.
        /// </summary>
        internal static List<string> Answering(Action action, params Action<Form>[] fillers)
        {
            var messages = new List<string>();
            var queue = new Queue<Action<Form>>(fillers);
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null)
                    return;
                if (!handled.Add(f))
                {
                    // a window its OK refused (no result set) is cancelled, as the user gives up
                    if (!(f is MsgBox) && f.DialogResult == DialogResult.None)
                        f.DialogResult = DialogResult.Cancel;
                    return;
                }
                if (f is MsgBox box)
                {
                    messages.Add(box.Message);
                    box.DialogResult = DialogResult.Yes;
                }
                else if (queue.Count > 0)
                {
                    // run after this tick, so that the boxes the filler's OK opens are answered too
                    Action<Form> fill = queue.Dequeue();
                    f.BeginInvoke((Action)(() => fill(f)));
                }
                else
                    f.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            try { action(); }
            finally
            {
                timer.Stop();
                timer.Dispose();
                // the windows shown modally are not disposed by their callers: left to the finalizer,
                // Mono's X11 driver throws there and ends the test run
                foreach (Form f in handled.Where(f => !f.IsDisposed))
                    f.Dispose();
            }
            return messages;
        }

        /// <summary>Calls a form's (or one of its base classes') handler, e.g. a line editor's private one, if it has it.</summary>
        internal static bool Handle(Form form, string method, params object[] args)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, Any | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(form, args);
                    return true;
                }
            }
            return false;
        }

        static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>A line as the user enters it: the item chosen, the quantity typed (and the price), OK.</summary>
        internal static Action<Form> Line(int item, decimal qty, decimal? price = null, Action<Form> more = null)
        {
            return f =>
            {
                Control<HintTextBox>(f, "lormenexArticles").SelectedID = item;
                more?.Invoke(f);
                var amount = Control<TextBox>(f, "txtIlosc");
                amount.Text = qty.ToString();
                Handle(f, "txtIlosc_KeyUp", amount, new KeyEventArgs(Keys.None));
                if (price != null)
                    Control<TextBox>(f, "txtCenaJednostkowa").Text = price.Value.ToString();
                Assert.True(Handle(f, "btnOK_Click", f, EventArgs.Empty));
            };
        }

        /// <summary>A correction or Remanent line: the item chosen, its new stock typed (and more set), OK.</summary>
        static Action<Form> Counted(int item, string amount, Action<Form> more = null)
        {
            return f =>
            {
                Control<HintTextBox>(f, "lormenexArticles").SelectedID = item;
                Control<TextBox>(f, "txtNewAmount").Text = amount;
                more?.Invoke(f);
                Handle(f, "btnOK_Click", f, EventArgs.Empty);
            };
        }

        /// <summary>
        /// A new document of the type as its list's Dodaj opens it: the header set, the lines added one by one
        /// with its add button, then "Zapisz i zamknij".
        /// </summary>
        static (int doc, List<string> messages) Edit(frmDocumentEdit editor, Action<frmDocumentEdit> header, params Action<Form>[] lines)
        {
            var messages = new List<string>();
            using (editor)
            {
                editor.Show();
                header?.Invoke(editor);
                foreach (var line in lines)
                    messages.AddRange(Answering(() => Handle(editor, "gridToolbar_BtnAddRowClicked", editor, null), line));
                int doc = (int)typeof(magazyn.Forms.Base.SelvaRioDocForm).GetProperty("DocID", Any).GetValue(editor);
                messages.AddRange(Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty)));
                return (doc, messages);
            }
        }

        /// <summary>A column of the (one) line of a shift document's destination half.</summary>
        static object Destination(RRM type, int doc, string column)
        {
            int destination = ((ArticleShiftDAO)DocumentDAOFactory.CreateDAO(type)).GetDestinationShiftDocument(doc);
            return Query("SELECT " + column + " FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", destination)).Rows[0][0];
        }

        static DocumentElement LineOf(int doc, int item)
        {
            return ((DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa)).GetElements(doc).Single(e => e.ArticleID == item);
        }

        /// <summary>A new item with serial numbers, "Numery seryjne" switched on.</summary>
        static int SerialItem(string prefix)
        {
            Ustawienia.NumerySeryjne = true;
            int item = Item(prefix);
            ArticlesDAO.Instance.UpdateUseSerialNumbers(item, true);
            return item;
        }

        /// <summary>A PZ of the item at 5 with the given serial numbers, one piece each: the PZ.</summary>
        static int SerialDelivery(int item, DateTime date, params string[] numbers)
        {
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            int doc = dao.CreateDocument(RRM.Dostawa, date, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SaveElement(doc, 0, item, numbers.Length, 5m, "", null, -1, numbers.ToList());
            return doc;
        }

        // WZ: the line editor reads the item's margin (Towar.SelectBiblioteka.sql) and issues the typed
        // quantity; the free number is saved without the duplicate question
        [Fact]
        public void IssueEditorIssuesTheTypedQuantityUnderAFreeNumber()
        {
            int item = Item("WZ-E");
            Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));

            var wz = Edit(new frmDocumentEdit(RRM.Sprzedaz), null, Line(item, 4m));

            Assert.Equal(6m, Stock(item));
            Assert.Equal(4m, LineOf(wz.doc, item).Amount);
            Assert.DoesNotContain(wz.messages, m => m.Contains("już istnieje"));
        }

        /// <summary>The WZ line window's warning bars (minimum stock, two deliveries) hold a line inside their border, which Mono needs to draw it.</summary>
        [Fact]
        public void IssueLineWarningBarsHoldALine()
        {
            int item = Item("Minimum");
            Delivery(item, 5m, 2m, DateTime.Now.AddHours(-2));
            Delivery(item, 5m, 3m, DateTime.Now.AddHours(-1));
            db.SqlNonQueryQ("UPDATE Towar SET StanMinimalny = 8 WHERE IDTowaru = @ID", new SqlParameter("@ID", item));
            var low = new List<string>();
            Application.SetCompatibleTextRenderingDefault(false);     // as Program.Main
            try
            {
                Edit(new frmDocumentEdit(RRM.Sprzedaz), null, f =>
                {
                    Line(item, 4m)(f);
                    foreach (Label label in magazyn.Commons.Utils.FormUtils.FindControl<Label>(f))
                        if (label.Text.Trim() != "" && label.ClientSize.Height < TextRenderer.MeasureText(label.Text, label.Font).Height)
                            low.Add(label.Text + ": " + label.ClientSize.Height);
                });
            }
            finally
            {
                Application.SetCompatibleTextRenderingDefault(true);
            }
            Assert.Empty(low);
        }

        // WZ after an approved BO: the line editor's delivery list leaves out the PZ the BO cuts off, so the
        // line takes the BO's goods
        [Fact]
        public void IssueAfterAnApprovedOpeningBalanceTakesTheBalancesGoods()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            Magazyny.AktualnyMagazyn = new Magazyn(SelvaRioDAO.Instance.CreateWarehouse("BO-WZ " + symbol, symbol), "BO-WZ " + symbol, symbol);
            try
            {
                int item = Item("BO-WZ");
                Delivery(item, 10m, 1.50m, DateTime.Now.AddDays(-1));
                int bo = Document(RRM.BilansOtwarcia, DateTime.Now, 0, (item, 3m, 1.40m));
                var dao = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia);
                dao.Approve(dao.GetDocument(new DocumentID(bo, RRM.BilansOtwarcia)));

                var wz = Edit(new frmDocumentEdit(RRM.Sprzedaz), null, Line(item, 2m));

                Assert.Equal(LineOf(bo, item).ID, db.SqlIntQ("SELECT IDElementuPZ FROM dbo.ZaleznosciPZWZ WHERE IDElementuWZ = @ID",
                    new SqlParameter("@ID", LineOf(wz.doc, item).ID)));
            }
            finally { Session.Open(); }
        }

        // WZ "Dodaj wszystkie" with separate lines after an approved BO: the stock's deliveries leave out the PZ
        // the BO cut off, so the button adds the BO's 3 and the stock ends at 0
        [Fact]
        public void AddAllWithSeparateLinesAfterAnApprovedOpeningBalanceAddsTheBalancesGoods()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            Magazyny.AktualnyMagazyn = new Magazyn(SelvaRioDAO.Instance.CreateWarehouse("BO-WS " + symbol, symbol), "BO-WS " + symbol, symbol);
            Ustawienia.SaveDocElementAsSeparateLines = true;
            try
            {
                int item = Item("BO-WS");
                Delivery(item, 10m, 1.50m, DateTime.Now.AddDays(-1));
                Document(RRM.Sprzedaz, DateTime.Now.AddDays(-1).AddHours(1), 0, (item, 4m, 2m));
                int bo = Document(RRM.BilansOtwarcia, DateTime.Now, 0, (item, 3m, 1.40m));
                var dao = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia);
                dao.Approve(dao.GetDocument(new DocumentID(bo, RRM.BilansOtwarcia)));

                var wz = Edit(new frmDocumentEdit(RRM.Sprzedaz), f => Answering(() => Handle(f, "btnAddAll_Click", f, EventArgs.Empty)));

                Assert.Equal(3m, LineOf(wz.doc, item).Amount);
                Assert.Equal(0m, Stock(item));
            }
            finally { Session.Open(); }
        }

        // WZ line of 5 with "separate lines" on, taken from deliveries of 2 and 3: a text or date column of the lines
        // with a default, left as the line window shows it, takes each delivery's own value on its split line
        [Theory]
        [InlineData("String", "domyślna", "A", "B")]
        [InlineData("Date", "2020-01-01", "2024-03-01", "2024-05-01")]
        public void SeparateLinesKeepTheirDeliveriesValueOfAColumnWithADefault(string type, string byDefault, string first, string second)
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            Magazyny.AktualnyMagazyn = new Magazyn(SelvaRioDAO.Instance.CreateWarehouse("DC-WS " + symbol, symbol), "DC-WS " + symbol, symbol);
            int id = DedicatedColumnsDAO.Instance.AddDedicatedColumn("ElementRuchuMagazynowego", type, Unique("Partia"));
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            var column = DedicatedColumnsDAO.Instance.GetDedicatedColumns("ElementRuchuMagazynowego").Single(c => c.Id == id);
            column.DefaultValue = byDefault;
            DedicatedColumnsDAO.Instance.SaveDedicatedColumn(column);
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            Ustawienia.SaveDocElementAsSeparateLines = true;
            try
            {
                int item = Item("DC-WS");
                foreach (var (amount, value, days) in new[] { (2m, first, -2), (3m, second, -1) })
                    db.SqlNonQueryQ("UPDATE dbo.ElementRuchuMagazynowego SET [" + column.Column + "] = @Value WHERE IDElementuRuchuMagazynowego = @ID",
                        new SqlParameter("@Value", type == "Date" ? (object)DateTime.Parse(value) : value), new SqlParameter("@ID", Delivery(item, amount, 1m, DateTime.Now.AddDays(days))));

                var wz = Edit(new frmDocumentEdit(RRM.Sprzedaz), null, Line(item, 5m));

                var values = Query("SELECT [" + column.Column + "] FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID ORDER BY Ilosc",
                    new SqlParameter("@ID", wz.doc)).Rows.Cast<System.Data.DataRow>().Select(r => r[0] is DateTime d ? d.ToString("yyyy-MM-dd") : r[0]);
                Assert.Equal(new object[] { first, second }, values);
            }
            finally
            {
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(column);
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
                Session.Open();
            }
        }

        // WZ "Dodaj wszystkie": the line takes the price of the deliveries it is taken from, 3 @1,40 and 4 @0,35
        [Fact]
        public void AddAllPricesTheLineFromItsDeliveries()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            Magazyny.AktualnyMagazyn = new Magazyn(SelvaRioDAO.Instance.CreateWarehouse("WS-C " + symbol, symbol), "WS-C " + symbol, symbol);
            int item = Item("WS-C");
            Delivery(item, 3m, 1.40m, DateTime.Now.AddDays(-2));
            Delivery(item, 4m, 0.35m, DateTime.Now.AddDays(-1));

            var wz = Edit(new frmDocumentEdit(RRM.Sprzedaz), f => Answering(() => Handle(f, "btnAddAll_Click", f, EventArgs.Empty)));
            Session.Open();

            Assert.Equal(0.80m, LineOf(wz.doc, item).Price);
        }

        // WZ "Dodaj wszystkie" with "Widoczność cen" on and the price from the item card: the line takes the price
        // the line window stores, the item's sell price 2,50, not its deliveries' cost 1,00
        [Fact]
        public void AddAllWithPricesVisiblePricesTheLineAsTheLineWindow()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            Magazyny.AktualnyMagazyn = new Magazyn(SelvaRioDAO.Instance.CreateWarehouse("WS-S " + symbol, symbol), "WS-S " + symbol, symbol);
            Ustawienia.WidocznoscCen = true;
            Ustawienia.CenaJakoMarza = false;
            try
            {
                int item = Item("WS-S");
                db.SqlNonQueryQ("UPDATE Towar SET CenaSprzedazy = 2.50 WHERE IDTowaru = @ID", new SqlParameter("@ID", item));
                Delivery(item, 5m, 1.00m, DateTime.Now.AddDays(-1));

                var window = Edit(new frmDocumentEdit(RRM.Sprzedaz), null, Line(item, 1m));
                var all = Edit(new frmDocumentEdit(RRM.Sprzedaz), f => Answering(() => Handle(f, "btnAddAll_Click", f, EventArgs.Empty)));

                Assert.Equal(2.50m, LineOf(window.doc, item).Price);
                Assert.Equal(2.50m, LineOf(all.doc, item).Price);
            }
            finally { Session.Open(); }
        }

        // Korekta with serial numbers on: 2 received with their numbers, the line raised to 4 asks for two new
        // numbers, which are checked as not on stock, and saves them
        [Fact]
        public void CorrectionLineRaisingAnItemWithSerialNumbersSavesItsNewNumbers()
        {
            int item = SerialItem("KOR-SN");
            string sn = Unique("SN");
            SerialDelivery(item, DateTime.Now.AddHours(-1), sn + "1", sn + "2");
            Action<Form> line = f =>
            {
                Control<HintTextBox>(f, "lormenexArticles").SelectedID = item;
                Control<TextBox>(f, "txtNewAmount").Text = "4";
                Handle(f, "btnOK_Click", f, EventArgs.Empty);
            };
            Action<Form> serials = f =>
            {
                foreach (string number in new[] { sn + "3", sn + "4" })
                {
                    Control<TextBox>(f, "txtSerialNumber").Text = number;
                    Control<Button>(f, "btnAddSerialNumber").PerformClick();
                }
                Handle(f, "btnOK_Click", f, EventArgs.Empty);
            };
            List<string> messages;
            using (var editor = new frmDocumentEdit(RRM.Korekta))
            {
                editor.Show();
                messages = Answering(() => Handle(editor, "gridToolbar_BtnAddRowClicked", editor, null), line, serials);
                Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty));
            }

            Assert.Empty(messages);
            Assert.Equal(4m, Stock(item));
            Assert.Equal(new[] { sn + "1", sn + "2", sn + "3", sn + "4" }, SerialNumbersDAO.Instance.GetSerialNumbersForArticle(item).OrderBy(n => n));
        }

        // a saved WZ (MM) line's serial window: PZ/1 of 1, 2 and PZ/2 of 3, 4; a WZ (an MM to a new warehouse)
        // issued 1, one of 3 took 2, 3, 4; that line opened again shows its own three on the document and nothing on
        // stock, and its OK keeps them (the MM line's OK also asks SerialNumbers.CheckSerialForMM.sql for a later receipt)
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReopenedIssueLineShowsItsOwnSerialNumbers(bool transfer)
        {
            int item = SerialItem("WZ-SN");
            int target = transfer ? SelvaRioDAO.Instance.CreateWarehouse(Unique("MM-SN"), Guid.NewGuid().ToString("N").Substring(0, 8)) : 0;
            string sn = Unique("SN");
            SerialDelivery(item, DateTime.Now.AddHours(-3), sn + 1, sn + 2);
            SerialDelivery(item, DateTime.Now.AddHours(-1), sn + 3, sn + 4);
            Func<ListView, string[]> numbers = v => v.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
            Action<Form> pick(params int[] picked) => f =>
            {
                foreach (ListViewItem i in Control<ListView>(f, "lvAvailableSN").Items)
                    i.Selected = picked.Any(n => i.Text == sn + n);
                Handle(f, "btnAdd_Click", f, EventArgs.Empty);
                Handle(f, "btnOK_Click", f, EventArgs.Empty);
            };
            int wz = 0;
            foreach (var (qty, picked) in new[] { (1m, new[] { 1 }), (3m, new[] { 2, 3, 4 }) })
                using (var editor = new frmDocumentEdit(transfer ? RRM.PrzesuniecieMM : RRM.Sprzedaz))
                {
                    editor.Show();
                    Answering(() => Handle(editor, "gridToolbar_BtnAddRowClicked", editor, null),
                        Line(item, qty, null, f => { if (transfer) Control<HintTextBox>(f, "lormenexDstWarehouse").SelectedID = target; }), pick(picked));
                    wz = (int)typeof(magazyn.Forms.Base.SelvaRioDocForm).GetProperty("DocID", Any).GetValue(editor);
                    Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty));
                }
            int line = LineOf(wz, item).ID;
            string[] onDocument = null, onStock = null;
            List<string> messages;
            using (var editor = new frmDocumentEdit(wz))
            {
                editor.Show();
                var grid = Field<magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl>(editor, "dgElements");
                Rows(editor, "dgElements");
                grid.SelectRowWithID(line);
                for (int i = 0; i < 200 && grid.GetSelectedRowID() != line; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                messages = Answering(() => Handle(editor, "gridToolbar_BtnEditRowClicked", editor, null), f => Handle(f, "btnOK_Click", f, EventArgs.Empty), f =>
                {
                    onDocument = numbers(Control<ListView>(f, "lvDocumentSN"));
                    onStock = numbers(Control<ListView>(f, "lvAvailableSN"));
                    Handle(f, "btnOK_Click", f, EventArgs.Empty);
                });
                Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty));
            }
            Assert.Equal(new[] { sn + 2, sn + 3, sn + 4 }, onDocument);
            Assert.Empty(onStock);
            Assert.Empty(messages);
            Assert.Equal(new[] { sn + 2, sn + 3, sn + 4 }, SerialNumbersDAO.Instance.GetSerialNumbers(line).OrderBy(n => n));
        }

        // a saved MM line's serial window with verification off (Pomoc's "ignore verification"): a second number added
        // to its one piece is refused by the database check (AssertSN); the line stays on the document
        [Fact]
        public void TransferLineWhoseNewSerialNumbersAreRefusedStaysOnTheDocument()
        {
            int item = SerialItem("MM-AS");
            int target = SelvaRioDAO.Instance.CreateWarehouse(Unique("MM-AS"), Guid.NewGuid().ToString("N").Substring(0, 8));
            string sn = Unique("SN");
            SerialDelivery(item, DateTime.Now.AddHours(-3), sn + 1, sn + 2);
            Action<Form> pick(int number) => f =>
            {
                foreach (ListViewItem i in Control<ListView>(f, "lvAvailableSN").Items)
                    i.Selected = i.Text == sn + number;
                Handle(f, "btnAdd_Click", f, EventArgs.Empty);
                Handle(f, "btnOK_Click", f, EventArgs.Empty);
            };
            int mm;
            using (var editor = new frmDocumentEdit(RRM.PrzesuniecieMM))
            {
                editor.Show();
                Answering(() => Handle(editor, "gridToolbar_BtnAddRowClicked", editor, null),
                    Line(item, 1m, null, f => Control<HintTextBox>(f, "lormenexDstWarehouse").SelectedID = target), pick(1));
                mm = (int)typeof(magazyn.Forms.Base.SelvaRioDocForm).GetProperty("DocID", Any).GetValue(editor);
                Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty));
            }
            int line = LineOf(mm, item).ID;
            List<string> messages;
            Ustawienia.IgnoreVerification = true;
            try
            {
                using (var editor = new frmDocumentEdit(mm))
                {
                    editor.Show();
                    var grid = Field<magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl>(editor, "dgElements");
                    Rows(editor, "dgElements");
                    grid.SelectRowWithID(line);
                    for (int i = 0; i < 200 && grid.GetSelectedRowID() != line; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    messages = Answering(() => Handle(editor, "gridToolbar_BtnEditRowClicked", editor, null), f => Handle(f, "btnOK_Click", f, EventArgs.Empty), pick(2));
                    Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty));
                }
            }
            finally { Ustawienia.IgnoreVerification = false; }
            Assert.Contains(messages, m => m.Contains("przekracza ilość"));
            Assert.Contains(((DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa)).GetElements(mm), e => e.ID == line);
        }

        // A number back on a rental return: PZ/1 of 1, 2 and PZ/2 of 3, 4; a rental of 1 (Wypożyczenia › Dodaj,
        // its line's serial window) and its generated return; the return's line Edytuj shows the rental's date in its
        // serial window; a WZ of 1 offers 1 under the return alone and 2 under PZ/1, 2 picked; a WZ of the other 3 saves
        [Fact]
        public void NumberBackOnARentalReturnIsOfferedUnderTheReturnAlone()
        {
            int item = SerialItem("ZW-SN");
            string sn = Unique("SN");
            int pz1 = SerialDelivery(item, DateTime.Now.AddDays(-3), sn + 1, sn + 2);
            int pz2 = SerialDelivery(item, DateTime.Now.AddDays(-2), sn + 3, sn + 4);
            Action<Form> pick(params int[] picked) => f =>
            {
                foreach (ListViewItem i in Control<ListView>(f, "lvAvailableSN").Items)
                    i.Selected = picked.Any(n => i.Text == sn + n);
                Handle(f, "btnAdd_Click", f, EventArgs.Empty);
                Handle(f, "btnOK_Click", f, EventArgs.Empty);
            };
            var dao = new RentalDocDAO();
            int rental;
            using (var form = new magazyn.Forms.Documents.RentalDocuments.frmRentalDocEdit(RRM.Wypozyczenie))
            {
                Answering(() => form.Show());
                rental = (int)form.GetType().GetProperty("DocID", Any).GetValue(form);
                Answering(() => Handle(form, "gridToolbar_BtnAddRowClicked", form, null), f =>
                {
                    Control<HintTextBox>(f, "lormenexArticles").SelectedID = item;
                    Control<TextBox>(f, "txtAmount").Text = "1";
                    Handle(f, "btnOK_Click", f, EventArgs.Empty);
                }, pick(1));
                Answering(() => Handle(form, "btnSave_Click", form, EventArgs.Empty));
            }
            int ret = dao.GenerateRentalReturnDocument(rental);
            string[] dates = null;
            using (var form = new magazyn.Forms.Documents.RentalDocuments.frmRentalDocEdit(RRM.ZwrotWypozyczenia, ret))
            {
                Answering(() => form.Show());
                Answering(() => Handle(form, "gridToolbar_BtnEditRowClicked", form, new magazyn.GridToolbar.UI.GridToolbarEventArgs(LineOf(ret, item).ID, null)),
                    f => Handle(f, "btnOK_Click", f, EventArgs.Empty), f =>
                    {
                        dates = Control<ListView>(f, "lvDocumentSN").Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray();
                        Handle(f, "btnOK_Click", f, EventArgs.Empty);
                    });
                Answering(() => Handle(form, "btnSave_Click", form, EventArgs.Empty));
            }
            var offered = new List<string[]>();
            var messages = new List<string>();
            foreach (var (qty, picked) in new[] { (1m, new[] { 2 }), (3m, new[] { 1, 3, 4 }) })
                using (var editor = new frmDocumentEdit(RRM.Sprzedaz))
                {
                    editor.Show();
                    messages.AddRange(Answering(() => Handle(editor, "gridToolbar_BtnAddRowClicked", editor, null), Line(item, qty), f =>
                    {
                        offered.Add(Control<ListView>(f, "lvAvailableSN").Items.Cast<ListViewItem>()
                            .Select(i => i.Text + " " + ((magazyn.Logika.Model.Delivery)i.Tag).Id).OrderBy(n => n).ToArray());
                        pick(picked)(f);
                    }));
                    messages.AddRange(Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty)));
                }

            Assert.Equal(new[] { dao.GetDocumentDate(rental).ToString() }, dates);
            int pz1Line = LineOf(pz1, item).ID, pz2Line = LineOf(pz2, item).ID, retLine = LineOf(ret, item).ID;
            Assert.Equal(new[] { sn + 1 + " " + retLine, sn + 2 + " " + pz1Line, sn + 3 + " " + pz2Line, sn + 4 + " " + pz2Line }, offered[0]);
            Assert.Equal(new[] { sn + 1 + " " + retLine, sn + 3 + " " + pz2Line, sn + 4 + " " + pz2Line }, offered[1]);
            Assert.Empty(messages);
            Assert.Equal(0m, Stock(item));
        }

        // Korekta opened again: each line's Edytuj, OK untouched, then Zapisz leave the lines as saved: Mąka
        // 10 → 7 taking its 3 from the older delivery at 2,86, Sól 6 → 8 at 1,20
        [Fact]
        public void ReopenedCorrectionLinesKeepTheirDeliveriesAndPrices()
        {
            int flour = Item("KOR-M"), salt = Item("KOR-S");
            int older = Delivery(flour, 4m, 2m, DateTime.Now.AddHours(-2));
            Delivery(flour, 6m, 3m, DateTime.Now.AddHours(-1));
            Delivery(salt, 6m, 1.20m, DateTime.Now.AddHours(-1));
            int doc = Edit(new frmDocumentEdit(RRM.Korekta), null, Counted(flour, "7"), Counted(salt, "8")).doc;
            using (var editor = new frmDocumentEdit(doc))
            {
                editor.Show();
                var grid = Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(editor, "dgElements");
                foreach (int id in new[] { LineOf(doc, flour).ID, LineOf(doc, salt).ID })
                {
                    GridRows(grid);
                    grid.SelectRowWithID(id);
                    for (int i = 0; i < 200 && grid.GetSelectedRowID() != id; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    Answering(() => Handle(editor, "gridToolbar_BtnEditRowClicked", editor, null), f => Handle(f, "btnOK_Click", f, EventArgs.Empty));
                }
                Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty));
            }

            var dao = (CorrectionDAO)DocumentDAOFactory.CreateDAO(RRM.Korekta);
            Assert.Equal(new[] { -3m, 2.86m, 2m, 1.20m }, new[] { LineOf(doc, flour).Amount, LineOf(doc, flour).Price, LineOf(doc, salt).Amount, LineOf(doc, salt).Price });
            Assert.Equal(new Dictionary<int, decimal> { { older, 3m } }, dao.GetDeliveriesMap(LineOf(doc, flour).ID));
        }

        // Korekta line whose deliveries are picked in its grid: Kasza 10 (4 @2,00, then 6 @3,00) set to 7, the grid
        // typed to keep 4 and 3: Cena and Wartość follow the grid (17,00 / 7 = 2,43), and that price is saved
        [Fact]
        public void CorrectionLinePickedInTheDeliveryGridIsPricedFromIt()
        {
            int groats = Item("KOR-K");
            Delivery(groats, 4m, 2m, DateTime.Now.AddHours(-2));
            Delivery(groats, 6m, 3m, DateTime.Now.AddHours(-1));
            var shown = new List<decimal>();
            int doc = Edit(new frmDocumentEdit(RRM.Korekta), null, Counted(groats, "7", f =>
            {
                foreach (DataGridViewRow row in Control<DataGridView>(f, "dgvSupplies").Rows)
                    row.Cells[1].Value = (decimal)row.Cells[3].Value == 2m ? 4m : 3m;
                shown.Add(decimal.Parse(Control<TextBox>(f, "txtPrice").Text));
                shown.Add(decimal.Parse(Control<TextBox>(f, "txtValue").Text));
            })).doc;

            Assert.Equal(new[] { 2.43m, 17m }, shown);
            Assert.Equal(new[] { -3m, 2.43m }, new[] { LineOf(doc, groats).Amount, LineOf(doc, groats).Price });
        }

        // Remanent opened again before approval: Kawa 10 (5 @4,00, then 5 @5,00) counted 6 and Cukier 6 counted 9,
        // saved; Kawa's Edytuj shows what approval takes (the older delivery keeps 1, the later 5, 29,00 / 6 = 4,83), its
        // OK and Zapisz keep both lines, and Zatwierdź remanent takes Kawa's 4 from the older delivery
        [Fact]
        public void ReopenedStocktakeLineShowsWhatApprovalTakes()
        {
            int coffee = Item("REM-K"), sugar = Item("REM-C");
            int older = Delivery(coffee, 5m, 4m, DateTime.Now.AddHours(-2));
            Delivery(coffee, 5m, 5m, DateTime.Now.AddHours(-1));
            Delivery(sugar, 6m, 2.50m, DateTime.Now.AddHours(-1));
            int doc = Edit(new frmDocumentEdit(RRM.Remanent), null, Counted(coffee, "6"), Counted(sugar, "9")).doc;
            var shown = new List<decimal>();
            List<string> messages;
            using (var editor = new frmDocumentEdit(doc))
            {
                editor.Show();
                var grid = Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(editor, "dgElements");
                GridRows(grid);
                grid.SelectRowWithID(LineOf(doc, coffee).ID);
                for (int i = 0; i < 200 && grid.GetSelectedRowID() != LineOf(doc, coffee).ID; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                messages = Answering(() => Handle(editor, "gridToolbar_BtnEditRowClicked", editor, null), f =>
                {
                    shown.AddRange(Control<DataGridView>(f, "dgvSupplies").Rows.Cast<DataGridViewRow>().Select(r => (decimal)r.Cells[1].Value));
                    shown.Add(decimal.Parse(Control<TextBox>(f, "txtPrice").Text));
                    Handle(f, "btnOK_Click", f, EventArgs.Empty);
                });
                messages.AddRange(Answering(() => Handle(editor, "btnSave_Click", editor, EventArgs.Empty)));
            }
            using (var editor = new frmDocumentEdit(doc))
            {
                editor.Show();
                GridRows(Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(editor, "dgElements"));
                Application.DoEvents();
                // the other items on stock left out ("Nie")
                Answering(() => Handle(editor, "ctxApproveInventory_Click", editor, EventArgs.Empty), f => Control<Button>(f, "btnNo").PerformClick());
            }

            Assert.Equal(new[] { 1m, 5m, 4.83m }, shown);
            Assert.Empty(messages);
            Assert.Equal(new[] { 6m, 4.83m, 9m, 2.50m }, new[] { LineOf(doc, coffee).Amount, LineOf(doc, coffee).Price, LineOf(doc, sugar).Amount, LineOf(doc, sugar).Price });
            int correction = ((InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent)).GetGeneratedCorrectionID(doc);
            Assert.Equal(new Dictionary<int, decimal> { { older, 4m } }, ((CorrectionDAO)DocumentDAOFactory.CreateDAO(RRM.Korekta)).GetDeliveriesMap(LineOf(correction, coffee).ID));
            Assert.Equal(new[] { 6m, 9m }, new[] { Stock(coffee), Stock(sugar) });
        }

        // the number check (RuchMagazynowy.VerifyNumberDuplicate.sql): a number another document has is questioned
        [Fact]
        public void NumberOfAnotherDocumentIsQuestioned()
        {
            int item = Item("NR");
            int pz = Document(RRM.Dostawa, DateTime.Now, 0);
            string number = Unique("PZ");
            DocumentDAOFactory.CreateDAO(RRM.Dostawa).SetDocumentNumber(pz, number);

            var doc = Edit(new frmDocumentEdit(RRM.Dostawa), f => Control<TextBox>(f, "txtNumber").Text = number, Line(item, 1m, 2m));

            Assert.Contains(doc.messages, m => m.Contains("już istnieje"));
            Assert.NotEqual(number, DocumentDAOFactory.CreateDAO(RRM.Dostawa).GetNumber(doc.doc));
        }

        // PZ line without batch numbers switched on: no expiry date (not the designer's)
        [Fact]
        public void DeliveryLineWithoutBatchNumbersHasNoExpiryDate()
        {
            int item = Item("PZ-E");
            var pz = Edit(new frmDocumentEdit(RRM.Dostawa), null, Line(item, 3m, 2m));

            Assert.Equal(3m, Stock(item));
            Assert.Equal(DBNull.Value, Query("SELECT DataWaznosci FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID",
                new SqlParameter("@ID", pz.doc)).Rows[0][0]);
        }

        // PZ with item grouping and a batch column: the second line's "Kolumny dedykowane" saves it into the first
        // line of the item, then Anuluj: the first line stays, with both amounts
        [Fact]
        public void CancelledLineGroupedByTheBatchColumnsKeepsTheLineItJoined()
        {
            int item = Item("PZ-G");
            Ustawienia.Serie = Ustawienia.ItemGroupingOnWarehouseDocuments = true;
            int id = DedicatedColumnsDAO.Instance.AddDedicatedColumn("BatchNumbersDC", "String", Unique("Partia"));
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            try
            {
                var pz = Edit(new frmDocumentEdit(RRM.Dostawa), null, Line(item, 3m, 2m), f =>
                {
                    Control<HintTextBox>(f, "lormenexArticles").SelectedID = item;
                    var amount = Control<TextBox>(f, "txtIlosc");
                    amount.Text = "2";
                    Handle(f, "txtIlosc_KeyUp", amount, new KeyEventArgs(Keys.None));
                    Control<TextBox>(f, "txtCenaJednostkowa").Text = "2";
                    Handle(f, "mnuLotDedCols_Click", f, EventArgs.Empty);   // its window cancelled
                    Handle(f, "btnAnuluj_Click", f, EventArgs.Empty);
                    f.DialogResult = DialogResult.Cancel;
                });

                Assert.Equal(5m, LineOf(pz.doc, item).Amount);   // the joined line was deleted
            }
            finally
            {
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(DedicatedColumnsDAO.Instance.GetDedicatedColumns("BatchNumbersDC").Single(c => c.Id == id));
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        // KPZ as the list's Dodaj opens it: the "Wybór dokumentu korygowanego" picker (its type given) gives the
        // chosen PZ, whose lines the return copies and takes off the stock
        [Fact]
        public void ReturnToSupplierFromTheListReturnsThePickedDelivery()
        {
            int item = Item("KPZ-E");
            int pz = Document(RRM.Dostawa, DateTime.Now, 0, (item, 5m, 2m));
            DocumentDAOFactory.CreateDAO(RRM.Dostawa).SetDocumentNumber(pz, Unique("PZ"));
            frmSearch picker = null;
            Action<Form> pick = PickDocument(RRM.Dostawa, pz, f => picker = f);
            // the return's editor: its question whether to copy the PZ's lines answered Yes, "Zapisz i zamknij"
            Action<Form> edit = f => Handle(f, "btnSave_Click", f, EventArgs.Empty);
            using (var list = new frmDocuments(RRM.ZwrotDoDostawcy))
                Assert.DoesNotContain(Answering(() => Handle(list, "gridToolbar_BtnAddRowClicked", list, null), pick, edit), m => m.Contains("Nie udało się"));

            Assert.Equal(new DocumentID(pz, RRM.Dostawa), picker.SelectedDocumentID);
            Assert.Equal(0m, Stock(item));
            DisposeTabs(picker);
        }

        // Kopiuj in a new PZ's editor: the picker (its type given) gives the chosen PZ, whose lines are copied
        [Fact]
        public void CopyInTheEditorCopiesThePickedDocumentsLines()
        {
            int item = Item("KOP-E");
            int pz = Document(RRM.Dostawa, DateTime.Now, 0, (item, 4m, 2m));
            DocumentDAOFactory.CreateDAO(RRM.Dostawa).SetDocumentNumber(pz, Unique("PZ"));
            frmSearch picker = null;
            int copy;
            using (var editor = new frmDocumentEdit(RRM.Dostawa))
            {
                editor.Show();
                Assert.Contains("Kopiowanie zakończone.", Answering(() => Handle(editor, "btnCopy_Click", editor, EventArgs.Empty),
                    PickDocument(RRM.Dostawa, pz, f => picker = f)));
                copy = (int)typeof(magazyn.Forms.Base.SelvaRioDocForm).GetProperty("DocID", Any).GetValue(editor);
            }
            Assert.Equal(4m, LineOf(copy, item).Amount);
            Assert.Equal(8m, Stock(item));
            DisposeTabs(picker);
        }

        // Przyjęcia › Dodaj from a list outside the main window opens the editor modally (as for the GUI tester): "Anuluj i
        // zamknij" pressed on a PZ with a line deletes it, "Zapisz i zamknij" saves it, each closing the editor without
        // asking "Czy chcesz zapisać dokument …?"
        [Fact]
        public void ModalEditorsButtonsCloseItWithoutAskingToSave()
        {
            int item = Item("MOD-E");
            int documents = Query("SELECT * FROM dbo.RuchMagazynowy").Rows.Count;
            foreach (string button in new[] { "btnCancel", "btnSave" })
            {
                Form editor = null;
                Action<Form> press = f =>
                {
                    editor = f;
                    Handle(f, "gridToolbar_BtnAddRowClicked", f, null);
                    Control<Button>(f, button).PerformClick();
                };
                using (var list = new frmDocuments(RRM.Dostawa))
                    Assert.DoesNotContain(Answering(() => Handle(list, "gridToolbar_BtnAddRowClicked", list, null), press, Line(item, 2m, 3m)),
                        m => m.StartsWith("Czy chcesz zapisać dokument"));
                Assert.False(editor.Visible);
            }
            Assert.Equal(documents + 1, Query("SELECT * FROM dbo.RuchMagazynowy").Rows.Count);
            Assert.Equal(2m, Stock(item));
        }

        // a PZ of two lines saved in its editor holds their value, as its printout's query computes it
        [Fact]
        public void SavedDocumentHoldsTheValueOfItsLines()
        {
            int a = Item("WAR-E"), b = Item("WAR-E");
            var pz = Edit(new frmDocumentEdit(RRM.Dostawa), null, Line(a, 2m, 3m), Line(b, 1m, 4.5m));
            Assert.Equal(10.5m, db.SqlDecQ("SELECT WartoscDokumentu FROM dbo.RuchMagazynowy WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", pz.doc)));
        }

        /// <summary>The document picker's answer: the given document's row selected when its list is loaded, then Wybierz.</summary>
        static Action<Form> PickDocument(RRM type, int doc, Action<frmSearch> seen)
        {
            return f =>
            {
                var picker = (frmSearch)f;
                seen(picker);
                var view = Field<DataGridView>(Field<magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl>(picker, "dgcDocuments"), "dataGridView");
                for (int i = 0; i < 100 && view.Rows.Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                var row = view.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, DocumentDAOFactory.CreateDAO(type).GetNumber(doc))));
                view.ClearSelection();
                row.Selected = true;
                Call(picker, "btnSelectDocument_Click", picker, EventArgs.Empty);
            };
        }

        /// <summary>The tabs the picking mode removed are not disposed with the form (see Answering).</summary>
        static void DisposeTabs(frmSearch picker)
        {
            foreach (FieldInfo tab in typeof(frmSearch).GetFields(Any).Where(t => t.FieldType == typeof(TabPage)))
                ((TabPage)tab.GetValue(picker))?.Dispose();
        }

        // MM: the editor opens before a destination exists, the line goes to the second warehouse
        [Fact]
        public void TransferEditorMovesTheLineToTheOtherWarehouse()
        {
            var mm = Transfer("MM-E");

            var dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(RRM.PrzesuniecieMM);
            int destination = dao.GetDestinationShiftDocument(mm.doc);
            Assert.Equal(7m, Stock(mm.item));
            Assert.Equal(mm.warehouse, dao.GetDocumentWarehouseID(destination));
            Assert.Equal(3m, Stock((int)Destination(RRM.PrzesuniecieMM, mm.doc, "IDTowaru")));
            Assert.Equal(mm.documents + 2, Query("SELECT * FROM dbo.RuchMagazynowy").Rows.Count);
        }

        /// <summary>3 of 10 delivered moved to a new warehouse by an MM made in its editor; the number of documents before it.</summary>
        static (int item, int warehouse, int documents, int doc) Transfer(string prefix)
        {
            int item = Item(prefix);
            Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse(prefix + " " + symbol, symbol);
            int documents = Query("SELECT * FROM dbo.RuchMagazynowy").Rows.Count;
            var mm = Edit(new frmDocumentEdit(RRM.PrzesuniecieMM), null,
                Line(item, 3m, null, f => Control<HintTextBox>(f, "lormenexDstWarehouse").SelectedID = warehouse));
            return (item, warehouse, documents, mm.doc);
        }

        // Dokumenty › Przesunięcia MM › Usuń: the MM goes with its receiving half, both warehouses' stock as before it
        [Fact]
        public void TransferDeletedFromItsListTakesItsReceivingHalf()
        {
            var mm = Transfer("MM-U");
            int moved = (int)Destination(RRM.PrzesuniecieMM, mm.doc, "IDTowaru");

            using (var list = new frmDocuments(RRM.PrzesuniecieMM))
            {
                list.Show();
                Answering(() => Call(list, "gridToolbar_BtnDeleteRowClicked", list, new GridToolbar.UI.GridToolbarEventArgs(mm.doc, new List<object> { mm.doc })));
                Rows(list, "dgDocuments");
            }
            Assert.Equal(10m, Stock(mm.item));
            Assert.Equal(0m, Stock(moved));
            Assert.Equal(mm.documents, Query("SELECT * FROM dbo.RuchMagazynowy").Rows.Count);
        }

        // Dokumenty › Wydania z magazynu › Usuń: the PZ the WZ took 3 from is whole again on the item card's Dostawy
        [Fact]
        public void IssueDeletedFromItsListLeavesItsDeliveryWholeOnTheCard()
        {
            int item = Item("WZ-U");
            Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            var wz = Edit(new frmDocumentEdit(RRM.Sprzedaz), null, Line(item, 3m));

            using (var list = new frmDocuments(RRM.Sprzedaz))
            {
                list.Show();
                Answering(() => Call(list, "gridToolbar_BtnDeleteRowClicked", list, new GridToolbar.UI.GridToolbarEventArgs(wz.doc, new List<object> { wz.doc })));
            }
            using (var card = new frmEdycjaTowaru(item))
            {
                card.Show();
                Field<TabControl>(card, "tabControl").SelectedTab = Field<TabPage>(card, "tabDeliveries");
                var rows = Rows(card, "dgDeliveries");
                Assert.Equal(new[] { 10m }, rows.Rows.Select(r => Convert.ToDecimal(Cell(rows, r, "Ilość"))));
            }
        }

        // Kartoteka towarów › Edytuj › Dostawy of the moved item: the MM's receiving line with its 3, as on stock
        [Fact]
        public void TransferredItemsCardListsTheReceivingLineAsItsDelivery()
        {
            var mm = Transfer("MM-K");
            using (var card = new frmEdycjaTowaru((int)Destination(RRM.PrzesuniecieMM, mm.doc, "IDTowaru")))
            {
                card.Show();
                Field<TabControl>(card, "tabControl").SelectedTab = Field<TabPage>(card, "tabDeliveries");
                var rows = Rows(card, "dgDeliveries");
                Assert.Equal(new[] { 3m }, rows.Rows.Select(r => Convert.ToDecimal(Cell(rows, r, "Ilość"))));
            }
        }

        // In the MM's receiving warehouse: a reservation line's "Dostawy" lists the MM's line with its 3, and
        // "Dodaj wszystkie" with separate lines adds them
        [Fact]
        public void TransferredGoodsAreListedForAReservationLineAndAddedAllWithSeparateLines()
        {
            var mm = Transfer("MM-R");
            int moved = (int)Destination(RRM.PrzesuniecieMM, mm.doc, "IDTowaru");
            Magazyny.AktualnyMagazyn = new Magazyn(mm.warehouse, "MM-R", "");
            Ustawienia.SaveDocElementAsSeparateLines = true;
            try
            {
                int reservation = DocumentDAOFactory.CreateDAO(RRM.Rezerwacja).CreateDocument(RRM.Rezerwacja, mm.warehouse, 1);
                using (var line = new magazyn.Forms.Documents.Reservations.frmReservationElementEdit(reservation, -1))
                {
                    line.Show();
                    Control<HintTextBox>(line, "lormenexArticles").SelectedID = moved;
                    Control<CheckBox>(line, "chkShowDeliveries").Checked = true;
                    Assert.Equal(new[] { 3m }, Control<magazyn.Controls.DocUtils.ucDeliveries>(line, "uxDeliveries").Deliveries.Select(d => d.AvailableAmount));
                }
                var wz = Edit(new frmDocumentEdit(RRM.Sprzedaz), f => Answering(() => Handle(f, "btnAddAll_Click", f, EventArgs.Empty)));
                Assert.Equal(3m, LineOf(wz.doc, moved).Amount);
            }
            finally { Session.Open(); }
        }

        // user-defined type (Ustawienia › typy dokumentów › Dodaj): saved, and its name refused a second time
        [Fact]
        public void DocumentTypeEditorAddsTheTypeAndRefusesItsNameAgain()
        {
            string name = Unique("Przyjęcie");
            Func<List<string>> add = () =>
            {
                using (var f = new frmDocumentTypeEdit(-1))
                {
                    Handle(f, "frmDocumentTypeEdit_Load", f, EventArgs.Empty);
                    Control<TextBox>(f, "txtName").Text = name;
                    Control<TextBox>(f, "txtShortName").Text = "PU";
                    var types = Control<ComboBox>(f, "cmbBaseType");
                    types.SelectedIndex = types.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == DocumentTypeManager.Instance[RRM.Dostawa].Name);
                    var messages = Answering(() => Call(f, "btnOK_Click", f, EventArgs.Empty));
                    DocumentTypeManager.Instance.ReloadDocumentTypes();
                    return messages;
                }
            };

            Assert.Empty(add());
            Assert.Equal(RRM.Dostawa.TypeID, db.SqlIntQ("SELECT IDParent FROM dbo.RodzajRuchuMagazynowego WHERE Nazwa = @Name", new SqlParameter("@Name", name)));
            Assert.Contains(add(), m => m.Contains(name));
        }

        // Zablokuj (RuchMagazynowy.IsBlocked) on a document opened as its list opens it
        [Fact]
        public void OpenedDocumentIsBlocked()
        {
            int pz = Document(RRM.Dostawa, DateTime.Now, 0);
            using (var editor = new frmDocumentEdit(pz))
            {
                editor.Show();
                Call(editor, "mnuBlock_Click", editor, EventArgs.Empty);
            }
            Assert.True(((DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa)).IsBlockedFlagSet(pz));
        }

        // Przecena: the line takes the amount off at the old price and back at the new one; more than the stock is refused
        [Fact]
        public void RepricingEditorRepricesTheStockAndRefusesMoreThanIt()
        {
            int item = Item("P-E");
            Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            Action<Form> line(decimal qty) => f =>
            {
                Handle(f, "SetSrcArticle", item);
                var amount = Control<TextBox>(f, "txtAmount");
                amount.Text = qty.ToString();
                Handle(f, "txtAmount_Leave", amount, EventArgs.Empty);
                Control<TextBox>(f, "txtDstPrice").Text = 3m.ToString();
                Handle(f, "btnOK_Click", f, EventArgs.Empty);
            };

            var doc = Edit(new frmDocumentEdit(RRM.Przecena), null, line(40m), line(4m));

            var lines = ((DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Przecena)).GetElements(doc.doc);
            Assert.Equal(new[] { -4m, 4m }, lines.Select(l => l.Amount).OrderBy(a => a));
            Assert.Equal(3m, lines.Single(l => l.Amount > 0).Price);
            Assert.Equal(10m, Stock(item));
        }

        // ZL (warehouse locations on): the line moves the amount to the chosen location
        [Fact]
        public void LocationChangeEditorMovesTheAmountToTheLocation()
        {
            int item = Item("ZL-E");
            Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            int location = LocationDAO.Instance.AddLocation("E" + item, "ZL-E " + item, Magazyny.AktualnyMagazyn.Id);
            Ustawienia.WarehouseLocations = true; // Session.Open of the next test reads the setting back

            var zl = Edit(new frmDocumentEdit(RRM.ZmianaLokalizacji), null,
                Line(item, 4m, null, f => Control<HintTextBox>(f, "lormenexLocation").SelectedID = location));

            Assert.Equal(location, Destination(RRM.ZmianaLokalizacji, zl.doc, "IDWarehouseLocation"));
            Assert.Equal(10m, Stock(item));
        }

        // PZ › Import with locations on: a row whose location code does not exist, answered No ("pominąć import
        // dla tego towaru"), is left out; the row without a location is imported
        [Fact]
        public void ImportLeavesOutARowWhoseNewLocationIsDeclined()
        {
            int declined = Item("IMP-N"), kept = Item("IMP-K");
            Ustawienia.WarehouseLocations = true; // Session.Open of the next test reads the setting back
            int pz = Document(RRM.Dostawa, DateTime.Now, 0);
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            System.IO.File.WriteAllText(file, "Nazwa;KodKreskowy;Ilosc;CenaJednostkowa;KodLokalizacji\r\n"
                + ArticlesDAO.Instance.GetArticleName(declined) + ";" + ArticlesDAO.Instance.GetBarcode(declined) + ";2;5;" + Guid.NewGuid().ToString("N").Substring(0, 8) + "\r\n"
                + ArticlesDAO.Instance.GetArticleName(kept) + ";" + ArticlesDAO.Instance.GetBarcode(kept) + ";3;5;\r\n", new System.Text.UTF8Encoding(true));
            var messages = new List<string>();
            try
            {
                // as the PZ editor's Import opens it
                using (var import = new frmImportDokumentow(SzablonyImportu.Dokumenty(RRM.Dostawa), pz, RRM.Dostawa, (id, amount) => 5m * amount))
                using (MasterDataJobTests.Answer(messages, f => f.DialogResult = DialogResult.Cancel, DialogResult.No))
                {
                    import.Show();
                    import.OdczytExcela(file, magazyn.Logika.DataImport.XLSImportTypes.CSV);
                    Handle(import, "btnImport_Click", import, EventArgs.Empty);
                }
            }
            finally { System.IO.File.Delete(file); }
            Assert.Contains(messages, m => m.StartsWith("Lokalizacja o nazwie"));
            Assert.Equal(new[] { kept }, ((DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa)).GetElements(pz).Select(e => e.ArticleID));
        }

        // ZNS (batch numbers on): the amount is received again under the new batch number
        [Fact]
        public void BatchNumberChangeEditorGivesTheAmountTheNewNumber()
        {
            int item = Item("ZNS-E");
            Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            Ustawienia.Serie = true;

            var zns = Edit(new frmDocumentEdit(RRM.ZmianaNrSerii), null,
                Line(item, 3m, null, f => Field<TextBox>(f, "txtBatchNr").Text = "S-E"));

            Assert.Equal("S-E", Destination(RRM.ZmianaNrSerii, zns.doc, "NumerSerii"));
            Assert.Equal(10m, Stock(item));
        }

        // WZ › Generuj › FV when an invoice of one of its two lines exists: the box offering to open it or make one of the
        // rest, closed by its title bar, makes no invoice (the invoiced line is not invoiced twice)
        [Fact]
        public void ClosingTheExistingInvoiceBoxOfAnIssueMakesNoInvoice()
        {
            int invoiced = Item("WZ-FV1"), rest = Item("WZ-FV2");
            Delivery(invoiced, 10m, 5m, DateTime.Now.AddHours(-1));
            Delivery(rest, 10m, 5m, DateTime.Now.AddHours(-1));
            int wz = Document(RRM.Sprzedaz, DateTime.Now, Contractor("WZ-FV"), (invoiced, 1m, 8m), (rest, 1m, 8m));
            DocumentDAOFactory.CreateDAO(RRM.Sprzedaz).SetDocumentNumber(wz, Unique("WZ"));
            new InvoiceDAO().GenerateInvoiceFromWZ(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, true, false, false,
                new[] { wz }, new[] { LineOf(wz, invoiced).ID });
            var messages = new List<string>();
            using (var editor = new frmDocumentEdit(wz))
            using (MasterDataJobTests.Answer(messages, f => f.DialogResult = DialogResult.Cancel, DialogResult.Cancel))
            {
                editor.Show();
                Handle(editor, "ctxGenerateDocument_Click", new ToolStripMenuItem { Tag = RRM.Faktura }, EventArgs.Empty);
            }
            Assert.Contains(messages, m => m.StartsWith("Powiązany dokument sprzedaży juz istnieje"));
            Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM InvoiceLines WHERE IDItem = @ID", new SqlParameter("@ID", invoiced)));
        }

        // KM: a material and a product added in the assembly editor, then "Zapisz i zamknij"
        [Fact]
        public void AssemblyEditorIssuesTheMaterialAndReceivesTheProduct()
        {
            int material = Item("KM-E-M");
            int product = Item("KM-E-P");
            Delivery(material, 10m, 5m, DateTime.Now.AddHours(-1));
            Action<Form> line(int item, decimal qty) => f =>
            {
                Control<HintTextBox>(f, "lormenexArticles").SelectedID = item;
                Control<TextBox>(f, "txtAmount").Text = qty.ToString();
                Handle(f, "btnOK_Click", f, EventArgs.Empty);
            };
            using (var km = new frmAssembly(RRM.Kompletacja))
            {
                km.Show();
                Answering(() => Handle(km, "gridToolbar_BtnAddRowClicked", km, null), line(material, 4m));
                Answering(() => Handle(km, "gtcProducts_BtnAddRowClicked", km, null), line(product, 2m));
                Answering(() => Handle(km, "btnSaveAndClose_Click", km, EventArgs.Empty));
            }
            Assert.Equal(6m, Stock(material));
            Assert.Equal(2m, Stock(product));
        }

        // WZ with week-based dates, dated Monday 31 December 2012 (a leap year begun on a Sunday, week 54 by the
        // picker's week rule): the date's calendar opens on that day, its week spinner at its last week, 53
        [Fact]
        public void WeekCalendarOpensOnTheLastDayOfALeapYearBegunOnASunday()
        {
            Ustawienia.UseWeekBasedDateControl = true;
            try
            {
                using (var editor = new frmDocumentEdit(RRM.Sprzedaz))
                {
                    editor.Show();
                    var picker = Field<Controls.DateSelectors.WeekBasedDateControl.LMWeekBasedDateTimePicker>(editor, "wbdtpDate");
                    var dropDown = Field<ToolStripDropDown>(picker, "dropDown");
                    try
                    {
                        picker.Value = new DateTime(2012, 12, 31, 12, 0, 0);
                        Call(picker, "btnDropDown_Click", picker, EventArgs.Empty);
                        var calendar = Field<Controls.DateSelectors.WeekBasedDateControl.LMWeekBasedCalendarCtrl>(picker, "ctrlCalendar");
                        Assert.Equal(new DateTime(2012, 12, 31, 12, 0, 0), calendar.SelectedDate);
                        Assert.Equal(53m, Field<NumericUpDown>(calendar, "numWeek").Value);
                    }
                    finally
                    {
                        // the drop-down is no child of the editor: disposed here, not left to the finalizer
                        dropDown.Close();
                        dropDown.Dispose();
                    }
                }
            }
            finally { Ustawienia.UseWeekBasedDateControl = false; }
        }
    }
}
