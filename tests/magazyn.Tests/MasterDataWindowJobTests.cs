using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using magazyn.Forms.Accounts;
using magazyn.Forms.Articles;
using magazyn.Forms.DedicatedColumns;
using magazyn.Forms.Import;
using magazyn.Forms.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Model.Documents;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// The master data windows of Towary and Kontrahenci, each opened as its menu opens it and
    /// driven through its own handlers.
    /// </summary>
    [Collection("Database")]
    public class MasterDataWindowJobTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic;

        public MasterDataWindowJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>Runs a handler while the message boxes it opens are answered OK; returns their texts.</summary>
        static List<string> Answered(Action action)
        {
            var messages = new List<string>();
            Timer timer = MasterDataJobTests.Answer(messages, null, DialogResult.OK);
            try { action(); }
            finally { timer.Stop(); }
            return messages;
        }

        /// <summary>Towary › Kartoteka towarów › Edytuj: the editor shows the item's stored unit and saves it unchanged.</summary>
        [Fact]
        public void ItemEditorShowsAndKeepsTheStoredUnit()
        {
            int m = UnitOfMeasureDAO.Instance.GetUnitID("m");
            int item = ArticlesDAO.Instance.AddArticle(Unique("Sznurek"), "", m, -1, 1);
            using (var form = new frmEdycjaTowaru(item))
            {
                Answered(form.Show);
                Assert.Equal(m, Field<ComboBox>(form, "cmbJednostka").SelectedValue);
                Answered(() => Call(form, "btnZapisz_Click", form, EventArgs.Empty));
            }
            Assert.Equal(m, ArticlesDAO.Instance.GetArticleUnitID(item));
        }

        /// <summary>Towary › Kartoteka towarów › Dodaj: Zapisz lies inside the card under its tabs, as opened and maximized.</summary>
        [Fact]
        public void ItemCardShowsZapiszUnderItsTabs()
        {
            using (var form = new frmEdycjaTowaru())
            {
                Answered(form.Show);
                var save = Field<Button>(form, "btnZapisz");
                foreach (var state in new[] { FormWindowState.Normal, FormWindowState.Maximized })
                {
                    form.WindowState = state;
                    Assert.InRange(save.Top, Field<TabControl>(form, "tabControl").Bottom, form.ClientSize.Height - save.Height);
                }
            }
        }

        /// <summary>Towary › Kartoteka towarów › Edytuj: a service's card shows "Usługa" ticked, an item's unticked; saving a new price keeps each as it was.</summary>
        [Fact]
        public void ItemEditorShowsAndKeepsTheServiceFlag()
        {
            foreach (bool service in new[] { true, false })
            {
                int item = ArticlesDAO.Instance.AddArticle(Unique("Usluga"), "", service);
                using (var form = new frmEdycjaTowaru(item))
                {
                    Answered(form.Show);
                    Assert.Equal(service, Field<CheckBox>(form, "chkUsluga").Checked);
                    Field<TextBox>(form, "txtCenaSprzedazy").Text = "2,50";
                    Answered(() => Call(form, "btnZapisz_Click", form, EventArgs.Empty));
                }
                Assert.Equal(service, ArticlesDAO.Instance.IsService(item));
            }
        }

        /// <summary>Towary › Kartoteka towarów › Edytuj a product, Surowce › Dodaj: another item stays its material, the product itself is refused and removed.</summary>
        [Fact]
        public void ProductIsNotKeptAsItsOwnMaterial()
        {
            int product = Item("Wyrob"), steel = Item("Stal");
            var messages = new List<string>();
            using (var form = new frmEdycjaTowaru(product))
            {
                Answered(form.Show);
                Field<CheckBox>(form, "chkIsProduct").Checked = true;
                foreach (int material in new[] { steel, product })
                {
                    Timer timer = MasterDataJobTests.Answer(messages, f =>
                    {
                        Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = material;
                        Field<TextBox>(f, "txtAmount").Text = "2";
                        Call(f, "btnSave_Click", f, EventArgs.Empty);
                    }, DialogResult.OK);
                    try { Call(form, "gtMaterials_BtnAddRowClicked", form, null); }
                    finally { timer.Stop(); }
                }
            }
            Assert.Contains(messages, m => m.Contains("bieżącego produktu"));
            Assert.Equal(new[] { steel }, LibraryDAO.Instance.GetLibraryElements(ArticlesDAO.Instance.GetMaterialLibID(product)).Select(e => e.ArticleID));
        }

        /// <summary>The program runs in the Polish culture: "1,50" typed as the purchase price of a new item is 1.50.</summary>
        [Fact]
        public void PriceTypedWithADecimalCommaIsSavedAsItsValue()
        {
            string name = Unique("Cukier");
            using (var form = new frmEdycjaTowaru())
            {
                Answered(form.Show);
                Field<TextBox>(form, "txtNazwa").Text = name;
                Field<TextBox>(form, "txtCenaZakupu").Text = "1,50";
                Answered(() => Call(form, "btnZapisz_Click", form, EventArgs.Empty));
            }
            Assert.Equal(1.50m, db.SqlDecQ("SELECT CenaZakupu FROM dbo.Towar WHERE Nazwa = @Name", new SqlParameter("@Name", name)));
        }

        /// <summary>
        /// Towary › Kartoteka towarów › Dodaj: a new item with "Stan początkowy" 5 is 5 on stock and a delivered item keeps its
        /// stock; one saved with none has no opening balance line. Usuń deletes both new items, the first with its opening
        /// balance line, and still refuses the delivered item, naming its PZ.
        /// </summary>
        [Fact]
        public void NewItemsOpeningStockIsOnStockAndUsunDeletesItWithItsOpeningBalanceLine()
        {
            int delivered = Item("Dostarczony");
            string pz = Unique("PZ");
            DocumentDAOFactory.CreateDAO(RRM.Dostawa).SetDocumentNumber(Document(RRM.Dostawa, DateTime.Now.AddDays(-1), 0, (delivered, 2m, 3m)), pz);
            string withStock = Unique("Mąka"), without = Unique("Sól");
            foreach (var (name, stock) in new[] { (withStock, "5"), (without, "0") })
                using (var form = new frmEdycjaTowaru())
                {
                    Answered(form.Show);
                    Field<TextBox>(form, "txtNazwa").Text = name;
                    Field<TextBox>(form, "txtStanPoczatkowy").Text = stock;
                    Answered(() => Call(form, "btnZapisz_Click", form, EventArgs.Empty));
                }
            Func<string, int> id = name => db.SqlIntQ("SELECT IDTowaru FROM dbo.Towar WHERE Nazwa = @Name", new SqlParameter("@Name", name));
            Assert.Equal(new[] { 5m, 2m }, new[] { Stock(id(withStock)), Stock(delivered) });
            int none = id(without), stocked = id(withStock);
            using (var list = new frmArticles())
            {
                Assert.Empty(Answered(() => { list.DeleteRow(none); list.DeleteRow(stocked); }));
                Assert.Contains(pz, Answered(() => list.DeleteRow(delivered)).Single());
            }
            Assert.False(ArticlesDAO.Instance.Exists(none) || ArticlesDAO.Instance.Exists(stocked));
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM dbo.ElementRuchuMagazynowego WHERE IDTowaru = @ID", new SqlParameter("@ID", stocked)));
        }

        /// <summary>Towary › Rabaty › Dodaj with an item picked in the list: "Nowa cena" and a name typed, Zapisz saves the discount for every contractor (none ticked).</summary>
        [Fact]
        public void DiscountMadeForAnItemCoversAllContractors()
        {
            int item = Item("Rabat");
            using (var form = new magazyn.Forms.Discounts.frmDiscountEdit(-1, item, -1))
            {
                Answered(form.Show);
                Field<RadioButton>(form, "rbPrice").Checked = true;
                Field<NumericUpDown>(form, "numPrice").Value = 99.90m;
                Field<TextBox>(form, "txtName").Text = Unique("Rabat");
                Answered(() => Call(form, "btnSave_Click", form, EventArgs.Empty));
                Assert.Contains(DiscountDAO.Instance.FindDiscounts(item, Contractor(), DateTime.Today), d => d.ID == form.DiscountID);
            }
        }

        /// <summary>
        /// Ctrl+Alt+T › Tester: the case "Prosty PZ" (an item added in its card, a PZ of it through the document window)
        /// passes and leaves neither its item nor its PZ behind.
        /// </summary>
        [Fact]
        public void GuiTesterCaseSimplePZPassesAndLeavesNothingBehind()
        {
            int items = db.SqlIntQ("SELECT COUNT(*) FROM dbo.Towar");
            // as frmMain opens it on Ctrl+Alt+T
            using (var tester = new magazyn.Tests.Base.frmTester("test-config.xml"))
            {
                tester.Show();
                Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
                all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
                var node = all(Field<TreeView>(tester, "tvTests").Nodes).Single(n => n.Text == "Prosty PZ");
                node.Checked = true;
                Answered(() => Call(tester, "btnTest_Click", tester, EventArgs.Empty));
                Assert.Equal("TEST PASSED.", ((magazyn.Tests.Base.NodeData)node.Tag).Log);
            }
            Assert.Equal(items, db.SqlIntQ("SELECT COUNT(*) FROM dbo.Towar"));
        }

        /// <summary>
        /// Ctrl+Alt+T › Tester: a case's callback on the window its click opens runs on that window's thread also while Mono
        /// is still making the window's handle (IsHandleCreated already true, InvokeRequired still false).
        /// </summary>
        [Fact]
        public void GuiTesterCallbackRunsOnTheOpenedWindowsThreadWhileItsHandleIsMade()
        {
            using (var owner = new Form())
            using (var opened = new GuiTesterOpenedWindow())
            {
                owner.Controls.Add(new Button { Name = "btnOpen" });
                owner.Show();
                opened.Show();
                // the state Mono's Control.CreateHandle leaves until the native window is made: no creator thread yet
                FieldInfo creator = typeof(Control).GetField("creator_thread", Any);
                object ui = creator.GetValue(opened);
                creator.SetValue(opened, null);
                System.Threading.Thread calledOn = null;
                new magazyn.Tests.Base.FormTester(owner).ButtonClick("btnOpen", false, f => calledOn = System.Threading.Thread.CurrentThread, typeof(GuiTesterOpenedWindow));
                System.Threading.Thread.Sleep(10 * magazyn.Tests.Base.TestCase.DELAY);
                creator.SetValue(opened, ui);
                for (int i = 0; i < 50 && calledOn == null; i++)
                {
                    System.Threading.Thread.Sleep(magazyn.Tests.Base.TestCase.DELAY);
                    Application.DoEvents();
                }
                Assert.Same(System.Threading.Thread.CurrentThread, calledOn);
            }
        }

        class GuiTesterOpenedWindow : Form { }

        /// <summary>Towary › Kartoteka towarów: a service on a PZ of 2 and a WZ of 5 shows no stock, value or availability.</summary>
        [Fact]
        public void ServiceOnDocumentsHasNoStockInTheItemList()
        {
            int service = ArticlesDAO.Instance.AddArticle(Unique("Montaż"), "", true);
            Document(RRM.Dostawa, DateTime.Now.AddHours(-1), 0, (service, 2m, 15m));
            Document(RRM.Sprzedaz, DateTime.Now, 0, (service, 5m, 15m));
            using (var form = new frmArticles())
            {
                Answered(form.Show);
                var rows = Rows(form, "dgcArticles");
                var row = RowWhere(rows, "IDTowaru", service);
                Assert.Equal(new[] { 0m, 0m, 0m }, new[] { "Stan", "Wartość", "Dostępne" }.Select(c => Convert.ToDecimal(Cell(rows, row, c))));
            }
        }

        /// <summary>
        /// Towary › Kartoteka towarów: "Zamówione" is what open customer orders still lack (an order of 3 delivered on its WZ: 0),
        /// and with "Uwzględniaj przy liczeniu kolumny 'Zamówione'" ticked a proforma of 2 until an invoice is made from it; "Dostępne" follows.
        /// </summary>
        [Fact]
        public void OrderedCountsOpenOrdersAndUninvoicedProformasOnly()
        {
            int tea = Item("Herbata");
            Delivery(tea, 10m, 5m, DateTime.Now.AddHours(-1));
            int zo = Order(RRM.ZamowienieOdOdbiorcy, tea, 3m);
            Func<decimal[]> list = () =>
            {
                using (var form = new frmArticles())
                {
                    Answered(form.Show);
                    var rows = Rows(form, "dgcArticles");
                    return new[] { "Zamówione", "Dostępne" }.Select(c => Convert.ToDecimal(Cell(rows, RowWhere(rows, "IDTowaru", tea), c))).ToArray();
                }
            };
            Assert.Equal(new[] { 3m, 7m }, list());
            new OrderDAO().GenerateWZfromOrders(new List<int> { zo }, RRM.Sprzedaz, Ustawienia.IdUzytkownika, OrderDAO.GenerateWZfromOrdersFlags.CopyOnlyQtysToRealize);
            int proforma = Invoice(RRM.FakturaProforma, DateTime.Now, Vat23, (tea, 2m, 10m));
            Assert.Equal(new[] { 0m, 7m }, list());
            try
            {
                Ustawienia.IncludeProformaInOrderedItems = true;
                Assert.Equal(new[] { 2m, 5m }, list());
                ((InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura)).GenerateInvoiceFromProforma(proforma, RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                Assert.Equal(new[] { 0m, 7m }, list());
            }
            finally { Ustawienia.IncludeProformaInOrderedItems = false; }
        }

        /// <summary>
        /// Program › Ustawienia › Kolumny, "Towar" › Dodaj a "Kolumna obliczeniowa" of "Zamówione u odbiorcy": Kartoteka towarów
        /// works it out from each row, 3 for the item on an open customer order of 3, 0 for the other, 0 after the order's WZ;
        /// its "Wyrażenie" changed to stock / 2 + ordered gives 3.5 for the 7 left.
        /// </summary>
        [Fact]
        public void ComputedDedicatedColumnIsWorkedOutFromTheRow()
        {
            int tea = Item("Herbata"), coffee = Item("Kawa");
            Delivery(tea, 10m, 5m, DateTime.Now.AddHours(-1));
            int zo = Order(RRM.ZamowienieOdOdbiorcy, tea, 3m);
            string name = Unique("Zamówione u odbiorcy");
            var answered = new HashSet<Form>();
            var messages = new List<string>();
            using (var settings = new frmUstawienia(false))
            {
                Call(settings, "InitDedicatedColumnsTab");      // the Kolumny tab as the window's Load fills it
                var table = Field<ComboBox>(settings, "cmbDCTable");
                table.SelectedItem = table.Items.Cast<DCTableItem>().Single(i => i.TableName == "Towar");
                Timer timer = MasterDataJobTests.Answer(messages, f =>
                {
                    if (!f.Visible || !answered.Add(f)) return;
                    if (f is frmNewDedicatedColumn add)
                    {
                        Field<TextBox>(add, "txtName").Text = name;
                        Field<RadioButton>(add, "rbExpression").Checked = true;
                        add.BeginInvoke((Action)(() => Call(add, "btnOK_Click", add, EventArgs.Empty)));   // it opens the expression window
                    }
                    else if (f is frmComputedColumn expression)
                    {
                        Field<FlowLayoutPanel>(expression, "flowColumns").Controls.OfType<Button>().Single(b => b.Text == "Zamówione u odbiorcy").PerformClick();
                        Call(expression, "btnOK_Click", expression, EventArgs.Empty);
                    }
                }, DialogResult.OK);
                try { Call(settings, "btnAddDC_Click", settings, EventArgs.Empty); }
                finally { timer.Stop(); }
            }
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            var column = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar").SingleOrDefault(c => c.Name == name);
            Assert.True(column != null, string.Join("; ", messages));
            try
            {
                Func<decimal[]> list = () =>
                {
                    using (var form = new frmArticles())
                    {
                        Answered(form.Show);
                        var rows = Rows(form, "dgcArticles");
                        return new[] { tea, coffee }.Select(item => Convert.ToDecimal(Cell(rows, RowWhere(rows, "IDTowaru", item), name))).ToArray();
                    }
                };
                Assert.Equal(new[] { 3m, 0m }, list());
                new OrderDAO().GenerateWZfromOrders(new List<int> { zo }, RRM.Sprzedaz, Ustawienia.IdUzytkownika, OrderDAO.GenerateWZfromOrdersFlags.CopyOnlyQtysToRealize);
                Assert.Equal(new[] { 0m, 0m }, list());
                using (var settings = new frmUstawienia(false))
                {   // the column selected, "Wyrażenie": stock / 2 + ordered, from the buttons
                    Call(settings, "InitDedicatedColumnsTab");
                    var table = Field<ComboBox>(settings, "cmbDCTable");
                    table.SelectedItem = table.Items.Cast<DCTableItem>().Single(i => i.TableName == "Towar");
                    Field<DataGridView>(settings, "dgvDedicatedColumns").Rows.Cast<DataGridViewRow>().Single(r => ((magazyn.Logika.Model.DedicatedColumns.DedicatedColumn)r.DataBoundItem).Name == name).Selected = true;
                    Timer timer = MasterDataJobTests.Answer(messages, f =>
                    {
                        if (!(f is frmComputedColumn expression) || !f.Visible || !answered.Add(f)) return;
                        Field<Button>(expression, "btnClear").PerformClick();
                        Button Key(string text) => Field<FlowLayoutPanel>(expression, text.Length == 1 ? "flowOperators" : "flowColumns").Controls.OfType<Button>().Single(b => b.Text == text);
                        Key("Ilość towaru na stanie").PerformClick(); Key("/").PerformClick(); Field<TextBox>(expression, "txtExpression").Text += "2";
                        Key("+").PerformClick(); Key("Zamówione u odbiorcy").PerformClick();
                        Call(expression, "btnOK_Click", expression, EventArgs.Empty);
                    }, DialogResult.OK);
                    try { Field<ToolStripButton>(settings, "btnEditDCExpression").PerformClick(); }
                    finally { timer.Stop(); }
                }
                Assert.True(new[] { 3.5m, 0m }.SequenceEqual(list()), string.Join("; ", messages));
            }
            finally
            {
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(column);
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        /// <summary>
        /// Program › Ustawienia › Kolumny, "Towar" › Dodaj a "Kolumna obliczeniowa" whose "Wyrażenie" is a bracketed quotient from the
        /// buttons, ( stock / ordered ): the expression window takes it and Kartoteka towarów shows 3 for 9 on stock and 3 ordered,
        /// 0 for an item with nothing ordered, as an unbracketed quotient gives.
        /// </summary>
        [Fact]
        public void ComputedColumnTakesABracketedQuotient()
        {
            int tea = Item("Herbata"), coffee = Item("Kawa");
            Delivery(tea, 9m, 5m, DateTime.Now.AddHours(-1));
            Order(RRM.ZamowienieOdOdbiorcy, tea, 3m);
            string name = Unique("Stan na zamówienie");
            var answered = new HashSet<Form>();
            var messages = new List<string>();
            using (var settings = new frmUstawienia(false))
            {
                Call(settings, "InitDedicatedColumnsTab");
                var table = Field<ComboBox>(settings, "cmbDCTable");
                table.SelectedItem = table.Items.Cast<DCTableItem>().Single(i => i.TableName == "Towar");
                Timer timer = MasterDataJobTests.Answer(messages, f =>
                {
                    if (!f.Visible || !answered.Add(f)) return;
                    if (f is frmNewDedicatedColumn add)
                    {
                        Field<TextBox>(add, "txtName").Text = name;
                        Field<RadioButton>(add, "rbExpression").Checked = true;
                        add.BeginInvoke((Action)(() => { Call(add, "btnOK_Click", add, EventArgs.Empty); if (add.DialogResult != DialogResult.OK) add.DialogResult = DialogResult.Cancel; }));
                    }
                    else if (f is frmComputedColumn expression)
                    {
                        Button Key(string text) => Field<FlowLayoutPanel>(expression, text.Length == 1 ? "flowOperators" : "flowColumns").Controls.OfType<Button>().Single(b => b.Text == text);
                        foreach (string key in new[] { "(", "Ilość towaru na stanie", "/", "Zamówione u odbiorcy", ")" }) Key(key).PerformClick();
                        expression.BeginInvoke((Action)(() =>
                        {
                            Call(expression, "btnOK_Click", expression, EventArgs.Empty);
                            if (expression.DialogResult != DialogResult.OK) expression.DialogResult = DialogResult.Cancel;   // refused
                        }));
                    }
                }, DialogResult.OK);
                try { Call(settings, "btnAddDC_Click", settings, EventArgs.Empty); }
                finally { timer.Stop(); }
            }
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            var column = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar").SingleOrDefault(c => c.Name == name);
            Assert.True(column != null, string.Join("; ", messages));
            try
            {
                using (var form = new frmArticles())
                {
                    Answered(form.Show);
                    var rows = Rows(form, "dgcArticles");
                    Assert.Equal(new[] { 3m, 0m }, new[] { tea, coffee }.Select(item => Convert.ToDecimal(Cell(rows, RowWhere(rows, "IDTowaru", item), name))));
                }
            }
            finally
            {
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(column);
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        /// <summary>Towary › Kartoteka towarów › Usuń: an item on a delivery stays, with the message that names why; an unused one goes.</summary>
        [Fact]
        public void ItemOnADocumentIsNotDeleted()
        {
            int used = Item("Użyty"), unused = Item("Wolny");
            Delivery(used, 2m, 3m);
            using (var form = new frmArticles())
            {
                var messages = Answered(() => form.DeleteRow(used));
                Assert.StartsWith("Nie można usunąć towaru, gdyż został on wykorzystany na dokumentach", Assert.Single(messages));
                Assert.Empty(Answered(() => form.DeleteRow(unused)));
            }
            Assert.True(ArticlesDAO.Instance.Exists(used));
            Assert.False(ArticlesDAO.Instance.Exists(unused));
        }

        /// <summary>
        /// Towary › Kartoteka towarów › Etykiety, "Etykiety dostaw": labels only of the deliveries with something left; an item
        /// wholly issued gets the warning and no label window.
        /// </summary>
        [Fact]
        public void DeliveryLabelsTakeOnlyDeliveriesWithStockLeft()
        {
            int screw = Item("Śruba"), nut = Item("Nakrętka");
            Document(RRM.Dostawa, DateTime.Now.AddHours(-2), 0, (screw, 10m, 1m), (nut, 5m, 2m));
            int left = Delivery(screw, 4m, 1m, DateTime.Now.AddHours(-1));
            Document(RRM.Sprzedaz, DateTime.Now, 0, (screw, 10m, 3m), (nut, 5m, 4m));
            var labels = new List<string>();
            var messages = new List<string>();
            using (var form = new frmArticles())
            {
                Answered(form.Show);
                var grid = Field<DynamicGridCtrl>(form, "dgcArticles");
                foreach (int item in new[] { screw, nut })
                {
                    grid.SelectRowWithID(item);
                    for (int i = 0; i < 200 && !grid.GetSelectedRowsIDsInt().Contains(item); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    Timer timer = MasterDataJobTests.Answer(messages, f =>
                    {
                        if (f is frmArticleLabelsMode mode && mode.Visible) { Field<RadioButton>(mode, "rbDeliveries").Checked = true; Call(mode, "btnOK_Click", mode, EventArgs.Empty); }
                        else if (f is frmWydrukEtykiet print && print.Visible) { labels.Add(Field<string>(print, "m_sql")); print.Close(); }
                    }, DialogResult.OK);
                    try { Call(form, "btnLabels_Click", form, EventArgs.Empty); }
                    finally { timer.Stop(); }
                }
            }
            // the screw's label window takes its second delivery alone; the nut's opens none
            Assert.Equal(new[] { left }, Query(Assert.Single(labels)).Rows.Cast<System.Data.DataRow>().Select(r => (int)r["ID"]));
            Assert.Equal("Wybrany towar nie posiada żadnych aktualnych dostaw.", Assert.Single(messages));
        }

        /// <summary>Towary › Kartoteka towarów, two items › Połącz: the instruction shows whole in the window.</summary>
        [Fact]
        public void JoinWindowShowsItsWholeInstruction()
        {
            // as frmArticles' Połącz opens it for the selected items
            using (var form = new frmJoinItems(new List<int> { Item("Łączony"), Item("Łączony") }))
            {
                form.Show();
                var info = Field<Label>(form, "lblInfo");
                Assert.True(info.Right <= form.ClientSize.Width, info.Bounds.ToString());
                Assert.True(TextRenderer.MeasureText(info.Text, info.Font, new System.Drawing.Size(info.Width, 0), TextFormatFlags.WordBreak).Height <= info.Height);
                form.Hide();
            }
        }

        /// <summary>A value added in a frmComboItemsEdit list (Dodaj), its check box then ticked in the grid; returns the value's ID.</summary>
        static int AddAndTick(frmComboItemsEdit form, string name, string valueColumn, string idColumn, string flag)
        {
            var timer = MasterDataJobTests.Answer(new List<string>(), f => { if (f is frmComboItemsEditDialog d) { d.Value = name; d.DialogResult = DialogResult.OK; } });
            try
            {
                form.Show();
                Call(form, "btnAdd_Click", form, EventArgs.Empty);
            }
            finally { timer.Stop(); }
            var row = Field<DataGridView>(form, "dgvItems").Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[valueColumn].Value, name));
            row.Cells[flag].Value = true;
            return Convert.ToInt32(row.Cells[idColumn].Value);
        }

        /// <summary>Towary › Jednostki Miary: a unit marked "Tylko wartości całkowite" takes whole quantities only.</summary>
        [Fact]
        public void UnitIsMarkedForWholeNumbers()
        {
            // as jednostkiToolStripMenuItem_Click builds it
            using (var form = new frmComboItemsEdit("Jednostki miary", "Jednostka miary", "JednostkaMiary", 20, "IDJednostkiMiary", "Nazwa", "CzyDomyslna", null, null))
            {
                form.AdditionalColumns.Add(new ComboItemsEditColumnData("IsWholeNumber", "Tylko wartości całkowite", ComboItemsEditColumnDataTypes.Bool));
                int unit = AddAndTick(form, "o" + Guid.NewGuid().ToString("N").Substring(0, 6), "Nazwa", "IDJednostkiMiary", "IsWholeNumber");
                Assert.True(UnitOfMeasureDAO.Instance.IsWholeNumber(unit));
            }
        }

        /// <summary>Towary › Grupy towarów: a barcode pattern without '$' typed into its cell is refused with the warning (Mono never marks the typed cell dirty).</summary>
        [Fact]
        public void GroupPatternWithoutDollarIsRefused()
        {
            frmMain main0 = Program.g_FormaGlowna;
            using (var main = new frmMain())
            {
                Program.g_FormaGlowna = main;
                try
                {
                    Call(main, "grupyToolStripMenuItem_Click", main, EventArgs.Empty);
                    var form = main.MdiChildren.OfType<frmComboItemsEdit>().Single();
                    string name = Unique("Grupa");
                    Timer timer = MasterDataJobTests.Answer(new List<string>(), f => { if (f is frmComboItemsEditDialog d) { d.Value = name; d.DialogResult = DialogResult.OK; } });
                    try
                    {
                        form.Show();
                        Call(form, "btnAdd_Click", form, EventArgs.Empty);
                    }
                    finally { timer.Stop(); }
                    var grid = Field<DataGridView>(form, "dgvItems");
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["Nazwa"].Value, name));
                    grid.CurrentCell = row.Cells["WzorzecKodu"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "ABC";                                   // as typed
                    List<string> messages = Answered(() => grid.CurrentCell = row.Cells["Nazwa"]);
                    Assert.Contains("musi zawierać przynajmniej jedno wystąpienie znaku $", messages.Single());
                    Assert.NotEqual("ABC", db.SqlStringQ("SELECT WzorzecKodu FROM dbo.GrupyTowarow WHERE Nazwa = @N", new SqlParameter("@N", name)));
                }
                finally
                {
                    Program.g_FormaGlowna = main0;
                }
            }
        }

        /// <summary>Towary › Rodzaje transportu: a transport type is archived from its check box.</summary>
        [Fact]
        public void TransportTypeIsArchived()
        {
            string name = Unique("Kurier");
            // as mnuRodzajeTransportu_Click builds it
            using (var form = new frmComboItemsEdit("Rodzaje transportu", "Rodzaj transportu", "RodzajTransportu", 100, "IDRodzajuTransportu", "Nazwa", null, null, null) { ArchiveColumn = "Archiwalny" })
            {
                int id = AddAndTick(form, name, "Nazwa", "IDRodzajuTransportu", "Archiwalny");
                Assert.True(Convert.ToBoolean(db.SqlObjectQ("SELECT Archiwalny FROM dbo.RodzajTransportu WHERE IDRodzajuTransportu = @ID", new SqlParameter("@ID", id))));
            }
        }
        /// <summary>Towary › Lokalizacje magazynowe: the list shows the warehouse's locations.</summary>
        [Fact]
        public void LocationListShowsTheWarehousesLocations()
        {
            int id = LocationDAO.Instance.AddLocation("L" + Guid.NewGuid().ToString("N").Substring(0, 6), Unique("Regał"), 1);
            using (var form = new magazyn.Locations.frmWarehouseLocations(false))
                Assert.NotNull(RowWhere(Rows(form, "dgcLocations"), "IDWarehouseLocation", id));
        }

        /// <summary>Raporty › Daty ważności towaru: a delivery expiring in 10 days is listed for 30 days ahead, not for 5.</summary>
        [Fact]
        public void ExpiryReportListsDeliveriesExpiringWithinTheDays()
        {
            int item = Item("Jogurt");
            int line = Delivery(item, 4m, 2m);
            db.SqlNonQueryQ("UPDATE dbo.ElementRuchuMagazynowego SET DataWaznosci = @Date WHERE IDElementuRuchuMagazynowego = @ID",
                new SqlParameter("@Date", DateTime.Today.AddDays(10)), new SqlParameter("@ID", line));
            using (var form = new frmDatyWaznosci())
            {
                Assert.NotNull(RowWhere(RunForm(form, "OdswiezWyniki", "grdResults", null), "Nazwa", ArticlesDAO.Instance.GetArticleName(item)));
                Field<TextBox>(form, "txtExpiration").Text = "5";
                Assert.Null(RowWhere(RunForm(form, "OdswiezWyniki", "grdResults", null), "Nazwa", ArticlesDAO.Instance.GetArticleName(item)));
            }
        }

        /// <summary>
        /// Towary › Importuj towary ze stanami and Importuj z Excela: the file read, a data cell clicked, then the import
        /// ends with its summary alone (no error box) and the window clears its grid.
        /// </summary>
        [Fact]
        public void ImportWindowsFinishTheImportWithACellSelected()
        {
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            string file = Path.Combine(Path.GetTempPath(), code + ".csv");
            File.WriteAllText(file, "Nazwa;KodKreskowy;IDJednostkiMiary;StanPoczatkowy\r\n" + Unique("Sól") + ";" + code + ";szt;7\r\n", new UTF8Encoding(true));
            try
            {
                using (var form = new frmImportArticlesWithStock())
                    Assert.Equal(new[] { "Pomyślnie zaimportowano 1 wierszy." }, ImportWithACellSelected(form, typeof(frmImportBase), file, "btnImport_Click", form, EventArgs.Empty));
                File.WriteAllText(file, File.ReadAllText(file).Replace(code, "W" + code));
                Assert.StartsWith("Import został pomyślnie zakończony", Assert.Single(ImportWithTheWizard(file)));
            }
            finally
            {
                File.Delete(file);
            }
            Assert.Equal(7m, Stock(ArticlesDAO.Instance.FindByBarcode(code)));
            Assert.True(ArticlesDAO.Instance.FindByBarcode("W" + code) > 0);
        }

        /// <summary>
        /// Towary › Importuj z Excela with only the required columns (no prices), then the item's card: a remark typed
        /// is saved with Zapisz, and the prices are stored as the card shows them.
        /// </summary>
        [Fact]
        public void ItemImportedWithoutPricesIsSavedFromItsCard()
        {
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            string file = Path.Combine(Path.GetTempPath(), code + ".csv");
            File.WriteAllText(file, "Nazwa;KodKreskowy;IDJednostkiMiary\r\n" + Unique("Siatka") + ";" + code + ";szt\r\n", new UTF8Encoding(true));
            try { ImportWithTheWizard(file); }
            finally { File.Delete(file); }
            int item = ArticlesDAO.Instance.FindByBarcode(code);
            string shown;
            using (var form = new frmEdycjaTowaru(item))
            {
                Answered(form.Show);
                shown = Field<TextBox>(form, "txtCenaZakupu").Text + " " + Field<TextBox>(form, "txtCenaSprzedazy").Text;
                Field<RichTextBox>(form, "txtRemarks").Text = "z importu";
                Answered(() => Call(form, "btnZapisz_Click", form, EventArgs.Empty));
            }
            Assert.Equal("z importu", db.SqlStringQ("SELECT Uwagi FROM dbo.Towar WHERE IDTowaru = @ID", new SqlParameter("@ID", item)));
            var article = ArticlesDAO.Instance.GetArticle(item);
            Assert.Equal(shown, article.PurchasePrice.ToString("N2") + " " + article.DefaultSellPrice.ToString("N2"));
        }

        /// <summary>Towary › Importuj z Excela: the wizard, with the items' template, imports the file; returns its messages.</summary>
        static List<string> ImportWithTheWizard(string file)
        {
            using (var wizard = new frmImportArticlesWizard())
            {
                typeof(frmImportArticlesWizard).GetField("m_metaDane", Any).SetValue(wizard, SzablonyImportu.Towary(false));
                return ImportWithACellSelected(wizard, typeof(frmImportArticlesWizard), file, "ImportDanych");
            }
        }

        static List<string> ImportWithACellSelected(Form form, Type type, string file, string import, params object[] args)
        {
            var grid = (DataGridView)form.Controls.Find("grdItems", true).Single();
            type.GetMethod("OdczytExcela", Any).Invoke(form, new object[] { file, XLSImportTypes.CSV });
            grid.CurrentCell = grid[0, 1];
            var messages = Answered(() => type.GetMethod(import, Any).Invoke(form, args));
            Assert.Equal(0, grid.ColumnCount);
            return messages;
        }

        /// <summary>Kontrahenci › Odbiorcy › Dodaj: the open list shows the contractor saved in the editor.</summary>
        [Fact]
        public void SavedContractorIsListedInTheOpenList()
        {
            // as odbiorcyToolStripMenuItem_Click opens it
            using (var list = new frmAccounts(true, false, false))
            {
                list.Show();
                var grid = Field<DynamicGridCtrl>(list, "dgcCustomers");
                Func<int> shown = () => { GridRows(grid); Application.DoEvents(); return Field<int>(grid, "m_totalRowsCount"); };
                int before = shown();
                using (var editor = new frmEdytujKontrahenta(false, true, false))
                {
                    Field<TextBox>(editor, "txtNazwa").Text = Unique("Piekarnia");
                    Call(editor, "btnOK_Click", editor, EventArgs.Empty);
                }
                Assert.Equal(before + 1, shown());
            }
        }

        /// <summary>Kontrahenci › Odbiorcy › Dodaj: the card's captions are a line of its font high, which Mono needs to draw them.</summary>
        [Fact]
        public void ContractorCardCaptionsHoldALine()
        {
            // as gtcCustomers_BtnAddRowClicked opens it
            using (var editor = new frmEdytujKontrahenta(false, true, false))
            {
                editor.Show();
                foreach (var label in editor.Controls.OfType<Label>())
                {
                    int line = TextRenderer.MeasureText(label.Text, label.Font).Height;  // as the program draws it (Program.Main)
                    Assert.True(label.Height >= line, label.Text + ": " + label.Height + " < " + line);
                }
            }
        }

        /// <summary>
        /// Towary › Kartoteka towarów maximized in the main window: one click on an item's name (a link) opens its card, whose
        /// maximized showing restores the list and reloads its grid before the grid's click handling reads the clicked row.
        /// </summary>
        [Fact]
        public void ItemLinkOpensTheCardFromTheMaximizedList()
        {
            Item("Odnosnik");
            frmMain previous = Program.g_FormaGlowna;
            using (var main = new frmMain())
            {
                Program.g_FormaGlowna = main;
                try
                {
                    // the main window shown without its start (connection, login and licence)
                    main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "frmMain_Load");
                    main.Show();
                    Call(main, "kartotekaTowarówToolStripMenuItem_Click", main, EventArgs.Empty);
                    var list = main.MdiChildren.OfType<frmArticles>().Single();
                    list.WindowState = FormWindowState.Maximized;
                    var control = Field<DynamicGridCtrl>(list, "dgcArticles");
                    GridRows(control);
                    Application.DoEvents();
                    var grid = Field<DataGridView>(control, "dataGridView");
                    var cell = grid.GetCellDisplayRectangle(grid.Columns["Nazwa"].Index, 0, false);
                    Answered(() => Call(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0)));
                    Assert.Single(main.MdiChildren.OfType<frmEdycjaTowaru>());
                }
                finally
                {
                    Program.g_FormaGlowna = previous;
                }
            }
        }
    }
}
