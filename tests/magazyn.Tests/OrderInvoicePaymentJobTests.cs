using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Forms.Documents.Invoices;
using magazyn.Forms.Documents.Orders;
using magazyn.Forms.Documents.Payments;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.Model.Discounts;
using magazyn.Logika.Modules;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>Order, invoice and payment jobs through their windows' own handlers.</summary>
    [Collection("Database")]
    public class OrderInvoicePaymentJobTests
    {
        public OrderInvoicePaymentJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>Runs the action while the windows it opens are answered: the printer choice with OK, message boxes with OK (their texts returned).</summary>
        internal static List<string> Answering(Action action)
        {
            var messages = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.OfType<MsgBox>().Where(f => f.Visible).ToList())
                {
                    messages.Add(box.Message);
                    box.DialogResult = DialogResult.OK;
                }
                foreach (var combo in Application.OpenForms.OfType<frmComboInput>().Where(f => f.Visible).ToList())
                    Session.Call(combo, "btnOK_Click", null, EventArgs.Empty);
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return messages;
        }

        private static void Load(Form form, Type declaring, string handler)
        {
            declaring.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        // Orders from customers: the list and the list of chosen orders show the order
        [Fact]
        public void OrderListsShowTheOrder()
        {
            int zo = Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("ZO"), 2m);
            using (var list = new frmOrders(RRM.ZamowienieOdOdbiorcy))
            {
                Load(list, typeof(frmOrders), "frmDocuments_Load");
                Assert.NotNull(Session.RowWhere(Session.Rows(list, "dgDocuments"), "IDOrder", zo));
            }
            using (var chosen = new frmOrders(new List<int> { zo }, "ZO", RRM.ZamowienieOdOdbiorcy))
                Assert.NotNull(Session.RowWhere(Session.Rows(chosen, "dgDocuments"), "IDOrder", zo));
        }

        // WZ from a customer order (the list's Generuj › WZ): the lines keep the order's net price, not the delivery's
        [Fact]
        public void WzFromACustomerOrderTakesTheOrderPrice()
        {
            int item = Session.Item("ZO-WZ");
            Session.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            int zo = Session.Order(RRM.ZamowienieOdOdbiorcy, item, 2m);
            int wz = new OrderDAO().GenerateWZfromOrders(new List<int> { zo }, RRM.Sprzedaz, Ustawienia.IdUzytkownika, OrderDAO.GenerateWZfromOrdersFlags.CopyOnlyQtysToRealize);
            Assert.Equal(10.00m, db.SqlDecQ("SELECT CenaJednostkowa FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", wz)));
        }

        // Zamówienia od odbiorcy › Generuj › WZ with gross prices: the WZ line takes the order's gross price less the
        // discount in gross (12,30 less 1,00 net at 23 %: 11,07), not the net price less the discount (9,00)
        [Fact]
        public void WzFromACustomerOrderTakesTheGrossPriceWhenPricesAreGross()
        {
            int item = Session.Item("ZO-WZ brutto");
            Session.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            int zo = Session.Order(RRM.ZamowienieOdOdbiorcy, item, 2m);
            var dao = new OrderDAO();
            dao.UpdateElementPriceGrossAndDiscount(dao.GetOrderElements(zo)[0].ID, 12.30m, 0m, 1.00m);
            PricesModes mode = Ustawienia.PricesMode;
            frmMain previous = Program.g_FormaGlowna;
            try
            {
                Ustawienia.PricesMode = PricesModes.Brutto;
                Ustawienia.ZapiszUstawienie(Ustawienia.PricesMode.ToString(), "PricesMode");
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    // the main window shown without its start (connection, login and licence), the list opened from its menu
                    main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "frmMain_Load");
                    main.Show();
                    Session.Call(main, "mnuReceiverOrders_Click", main, EventArgs.Empty);
                    var list = main.MdiChildren.OfType<frmOrders>().Single();
                    var grid = Session.Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(list, "dgDocuments");
                    Session.Rows(list, "dgDocuments");
                    grid.SelectRowWithID(zo);
                    for (int i = 0; i < 200 && !grid.GetSelectedRowsIDsInt().Contains(zo); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    // "Tylko niezrealizowane" with OK; the WZ opens in its editor
                    Assert.Empty(SettingsAndServiceJobTests.Answering(() => Session.Call(list, "mnuGenerateWZ_Click", list, EventArgs.Empty)));
                    Assert.Equal(11.07m, db.SqlDecQ("SELECT e.CenaJednostkowa FROM ElementRuchuMagazynowego e JOIN OrderLines l ON l.IDOrderLine = e.IDOrderLine WHERE l.IDOrder = @ID",
                        new SqlParameter("@ID", zo)));
                }
            }
            finally
            {
                Program.g_FormaGlowna = previous;
                Ustawienia.PricesMode = mode;
                Ustawienia.ZapiszUstawienie(mode.ToString(), "PricesMode");
            }
        }

        // the GUI tester's "Zamówienie od odbiorcy i WZ": in gross prices the order of 2,33 at 105,13 (100,12 net, 5 %)
        // is worth 233,2796 and its WZ takes the net price grossed up unrounded, valued at the price places (244,94)
        [Fact]
        public void GuiTesterCaseOrderFromCustomerAndWzPasses()
        {
            bool active = ModuleManager.IsActive(ModuleCodes.Orders);
            ModuleManager.Activate(ModuleCodes.Orders);
            try { Assert.Equal("TEST PASSED.", InvoiceTests.RunTesterCase("Zamówienie od odbiorcy i WZ")); }
            finally
            {
                if (!active)
                    ModuleManager.Deactivate(ModuleCodes.Orders);
            }
        }

        // Advance invoices, purchase invoices, receipt corrections: their editors open
        [Fact]
        public void AdvancePurchaseAndReceiptCorrectionEditorsOpen()
        {
            foreach (RRM type in new[] { RRM.FakturaZaliczkowa, RRM.FakturaZakupowa, RRM.KorektaParagonu })
            {
                int id = Session.Invoice(type, DateTime.Today, Session.Vat23, (Session.Item(), 1m, 10m));
                using (var form = type == RRM.FakturaZakupowa ? new frmPurchaseInvoiceEdit(type, id, false) : new frmInvoiceEdit(type, id, false))
                {
                    Assert.Empty(Answering(() => Load(form, typeof(frmInvoiceEdit), "frmInvoiceEdit_Load")));
                    Assert.EndsWith(Logika.Managers.DocumentTypeManager.Instance[type].Name, form.Text.TrimEnd(' ', '*'));
                }
            }
        }

        // Faktury zakupowe › Dodaj: the supplier's number typed (checked against the other invoices' numbers when the
        // line's Dodaj and "Zapisz i zamknij" save the invoice), a line added, saved
        [Fact]
        public void NewPurchaseInvoiceSavesItsNumberAndLine()
        {
            int item = Session.Item("FVZ");
            string number = Session.Unique("FVZ");
            T find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();
            int id;
            using (var form = new frmPurchaseInvoiceEdit(RRM.FakturaZakupowa, -1, true))
            {
                form.Show();
                find<HintTextBoxNS.HintTextBox>(form, "lormenexAccount").SelectedID = Session.Contractor("FVZ");
                find<TextBox>(form, "txtNumber").Text = number;
                WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(form, "gridToolbar_BtnAddRowClicked", form, null), f =>
                {
                    find<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                    find<ComboBox>(f, "cmbVat").SelectedValue = Session.Vat23;
                    find<Controls.LMTextBox>(f, "txtAmount").Value = 2m;
                    find<Controls.LMTextBox>(f, "txtPriceNet").Value = 3m;
                    WarehouseDocumentEditorJobTests.Handle(f, "btnOK_Click", f, EventArgs.Empty);
                });
                id = (int)typeof(frmInvoiceEdit).GetField("m_docID", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // saved, it asks whether to make its PZ (not here: the main window that would show it is not opened)
                Assert.Contains(Answering(() => WarehouseDocumentEditorJobTests.Handle(form, "btnSave_Click", form, EventArgs.Empty)),
                    m => m.StartsWith("Czy chcesz utworzyć dokument PZ"));
            }
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.FakturaZakupowa);
            Assert.Equal(number, dao.GetNumber(id));
            Assert.Equal(6m, dao.GetNetValue(id, true, true));
        }

        // Faktury korygujące zakupowe › Dodaj, a line of -2 of an item of 10 on stock, saved with Tak to its
        // stock document: the stock goes down to 8 (the document opens in the main window, not opened here)
        [Fact]
        public void PurchaseCorrectionOnItsOwnTakesItsLinesOffTheStock()
        {
            int item = Session.Item("KFS");
            Session.Delivery(item, 10m, 12m, DateTime.Now.AddHours(-1));
            using (var form = new frmPurchaseInvoiceEdit(RRM.KorektaFakturyZakupowej, -1, true))
            {
                form.Show();
                WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(form, "gridToolbar_BtnAddRowClicked", form, null), f =>
                {
                    Session.Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                    Session.Field<ComboBox>(f, "cmbVat").SelectedValue = Session.Vat23;
                    Session.Field<Controls.LMTextBox>(f, "txtAmount").Text = (-2m).ToString();
                    Session.Field<Controls.LMTextBox>(f, "txtPriceNet").Text = 12m.ToString();
                    WarehouseDocumentEditorJobTests.Handle(f, "btnOK_Click", f, EventArgs.Empty);
                });
                WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(form, "btnSave_Click", form, EventArgs.Empty));
            }
            Assert.Equal(8m, Session.Stock(item));
        }

        // Faktura zakupowa › Generuj › PZ when its PZ exists: Tak opens that PZ, and Anuluj in its editor leaves it (and its
        // stock) in place
        [Fact]
        public void ExistingPzOpenedFromThePurchaseInvoiceStaysWhenItsEditorIsCancelled()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.FakturaZakupowa);
            int item = Session.Item("FVZ-PZ");
            int invoice = Session.Invoice(RRM.FakturaZakupowa, DateTime.Today, Session.Vat23, (item, 2m, 10m));
            dao.SetDocumentAccount(invoice, Session.Contractor("FVZ-PZ"));
            dao.SetDocumentNumber(invoice, Session.Unique("FVZ"));
            int pz = dao.GenerateWarehouseTransferFromInvoice(invoice, RRM.Dostawa, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            frmMain previous = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                using (var form = new frmPurchaseInvoiceEdit(RRM.FakturaZakupowa, invoice, false))
                {
                    Program.g_FormaGlowna = main;
                    Answering(() => Load(form, typeof(frmInvoiceEdit), "frmInvoiceEdit_Load"));
                    main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "frmMain_Load");
                    main.Show();
                    WarehouseDocumentEditorJobTests.Answering(() => Session.Call(form, "ctxGeneratePZ_Click", form, EventArgs.Empty));
                    var editor = main.MdiChildren.OfType<Forms.Documents.WarehouseTransfer.frmDocumentEdit>().Single();
                    WarehouseDocumentEditorJobTests.Answering(() => Session.Call(editor, "btnCancel_Click", editor, EventArgs.Empty));
                }
            }
            finally
            {
                Program.g_FormaGlowna = previous;
            }
            Assert.True(DocumentDAOFactory.CreateDAO(RRM.Dostawa).Exists(pz));
            Assert.Equal(2m, Session.Stock(item));
        }

        // Faktury zakupowe › Dodaj with "Algorytm liczenia faktur zakupowych" from gross (the sales one from net)
        [Fact]
        public void NewPurchaseInvoiceTakesThePurchaseAlgorithm()
        {
            Ustawienia.PurchaseInvoiceAlgorithm = InvoiceAlgorithms.Brutto;
            using (var form = new frmPurchaseInvoiceEdit(RRM.FakturaZakupowa, -1, true))
            {
                Load(form, typeof(frmInvoiceEdit), "frmInvoiceEdit_Load");
                Assert.Equal(InvoiceAlgorithms.Brutto, ((InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.FakturaZakupowa)).GetInvoiceAlgorithm(
                    (int)typeof(frmInvoiceEdit).GetField("m_docID", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)));
            }
        }

        // The invoice and order line windows: a net price typed gives its gross, a gross typed its net (23 %)
        [Fact]
        public void InvoiceAndOrderLineTypedPriceGivesTheOther()
        {
            int id = Session.Invoice(RRM.Faktura, DateTime.Today, Session.Vat23);
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("Cena"), 1m);
            foreach (Form line in new Form[] { new frmInvoiceElementEdit(RRM.Faktura, id, DateTime.Today), new frmOrderElementEdit(RRM.ZamowienieOdOdbiorcy, order) })
            using (var f = line)
            {
                f.Show();
                Session.Field<ComboBox>(f, "cmbVat").SelectedValue = Session.Vat23;
                var (net, gross) = (Session.Field<Controls.LMTextBox>(f, "txtPriceNet"), Session.Field<Controls.LMTextBox>(f, "txtPriceGross"));
                net.Text = 2m.ToString("N2");
                Assert.Equal(2.46m, gross.PrecDecValue);
                gross.Text = 3.69m.ToString("N2");
                Assert.Equal(3.00m, net.PrecDecValue);
            }
        }

        // The invoice and order line windows: OK keeps the price typed last, "0,99" gross of 7 at 23 % (net 0,80) stays 0,99
        [Fact]
        public void InvoiceAndOrderLineKeepTheTypedGrossOnOK()
        {
            int item = Session.Item("Brutto");
            int id = Session.Invoice(RRM.Faktura, DateTime.Today, Session.Vat23);
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("Brutto"), 1m);
            foreach (Form line in new Form[] { new frmInvoiceElementEdit(RRM.Faktura, id, DateTime.Today), new frmOrderElementEdit(RRM.ZamowienieOdOdbiorcy, order) })
            using (var f = line)
            {
                f.Show();
                Session.Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                Session.Field<ComboBox>(f, "cmbVat").SelectedValue = Session.Vat23;
                Session.Field<Controls.LMTextBox>(f, "txtAmount").Text = "7";
                Session.Field<Controls.LMTextBox>(f, "txtPriceGross").Text = 0.99m.ToString("N2");
                Session.Call(f, "btnOK_Click", f, EventArgs.Empty);
                string table = (string)f.Tag;
                Assert.Equal(0.99m, db.SqlDecQ("SELECT PriceGross FROM dbo." + table + " WHERE ID" + table.TrimEnd('s') + " = @ID",
                    new SqlParameter("@ID", Session.Field<int>(f, "m_elementID"))));
            }
        }

        // Zamówienia od odbiorcy › Dodaj with "Obsługa rabatów" and "Automatycznie wybieraj najkorzystniejszy rabat" on: the item
        // brings the best discount of the order's contractor (40 % of 100), which sets the line's price and is stored with it
        [Fact]
        public void OrderLineTakesTheBestDiscountOfItsContractor()
        {
            int item = Session.Item("Rabat");
            db.SqlNonQueryQ("UPDATE Towar SET CenaSprzedazy = 100 WHERE IDTowaru = @ID", new SqlParameter("@ID", item));
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("ZO"), 1m);
            int discount = DiscountDAO.Instance.CreateEmptyDiscount();
            DiscountDAO.Instance.SaveDiscount(new Discount { ID = discount, Name = Session.Unique("Rabat"), ValueType = DiscountValueTypes.Percent, Value = 40,
                StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(1), AllAccounts = false, AllItems = true });
            DiscountDAO.Instance.AddAccountToDiscount(discount, new OrderDAO().GetAccountID(order));
            Ustawienia.UseDiscounts = Ustawienia.SelectBestDiscount = true;
            try
            {
                using (var f = new frmOrderElementEdit(RRM.ZamowienieOdOdbiorcy, order))
                {
                    f.Show();
                    Session.Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                    Session.Field<ComboBox>(f, "cmbVat").SelectedValue = Session.Vat23;
                    Session.Field<Controls.LMTextBox>(f, "txtAmount").Text = "10";
                    Session.Call(f, "btnOK_Click", f, EventArgs.Empty);
                    var line = Session.Query("SELECT PriceNet, PriceGross, IDDiscount FROM dbo.OrderLines WHERE IDOrderLine = @ID",
                        new SqlParameter("@ID", Session.Field<int>(f, "m_elementID"))).Rows[0];
                    Assert.Equal((60m, discount), (Convert.ToDecimal(line[Ustawienia.PricesMode == PricesModes.Netto ? "PriceNet" : "PriceGross"]), line["IDDiscount"] as int? ?? -1));
                }
            }
            finally { Session.Open(); }
        }

        // The invoice line window: a service's name typed in Towar, then Return, takes the listed item with its price (not OK)
        [Fact]
        public void InvoiceLineTakesTheListedItemOnReturn()
        {
            string name = Session.Unique("Montaż");
            int item = ArticlesDAO.Instance.AddArticle(name, "", true);
            db.SqlNonQueryQ("UPDATE Towar SET CenaSprzedazy = 150 WHERE IDTowaru = @ID", new SqlParameter("@ID", item));
            using (var f = new frmInvoiceElementEdit(RRM.Faktura, Session.Invoice(RRM.Faktura, DateTime.Today, Session.Vat23), DateTime.Today))
            {
                f.Show();
                var box = Session.Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles");
                var text = box.Controls.OfType<TextBox>().Single();
                text.Text = name;
                var list = Session.Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(box, "m_dynamicGrid");
                for (int i = 0; i < 200 && list.GetFirstSelectedRow() == null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                // Return as the message loop hands it over: first to the window's keys (AcceptButton), then to the box
                var key = Message.Create(text.Handle, 0x100, (IntPtr)Keys.Return, IntPtr.Zero);
                if (text.PreProcessControlMessage(ref key) != PreProcessControlState.MessageProcessed)
                    Session.Call(text, "WndProc", key);
                Assert.Equal(item, box.SelectedID);
                Assert.Contains(150m, new[] { Session.Field<Controls.LMTextBox>(f, "txtPriceNet").PrecDecValue, Session.Field<Controls.LMTextBox>(f, "txtPriceGross").PrecDecValue });
            }
        }

        // Faktury zakupowe › Dodaj › Dodaj: an item picked in Towar brings its purchase price (the list's "Cena zakupu"), not its sell price
        [Fact]
        public void PurchaseInvoiceLineTakesThePurchasePrice()
        {
            int item = Session.Item("FVZ-cena");
            db.SqlNonQueryQ("UPDATE Towar SET CenaZakupu = 40, CenaSprzedazy = 59.99 WHERE IDTowaru = @ID", new SqlParameter("@ID", item));
            using (var f = new frmPurchaseInvoiceElementEdit(RRM.FakturaZakupowa, Session.Invoice(RRM.FakturaZakupowa, DateTime.Today, Session.Vat23), DateTime.Today))
            {
                f.Show();
                Session.Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                Assert.Contains(40m, new[] { Session.Field<Controls.LMTextBox>(f, "txtPriceNet").PrecDecValue, Session.Field<Controls.LMTextBox>(f, "txtPriceGross").PrecDecValue });
            }
        }

        // Sales invoices: a new invoice in the editor takes the number after the last saved one
        [Fact]
        public void NewInvoiceTakesTheNextNumber()
        {
            var numbers = new List<string>();
            for (int i = 0; i < 2; i++)
                using (var form = new frmInvoiceEdit(RRM.Faktura))
                {
                    Load(form, typeof(frmInvoiceEdit), "frmInvoiceEdit_Load");
                    numbers.Add(Session.Field<TextBox>(form, "txtNumber").Text);
                    DocumentDAOFactory.CreateDAO(RRM.Faktura).SetDocumentNumber(Session.Field<int>(form, "m_docID"), numbers[i]);
                }
            Assert.NotEqual(numbers[0], numbers[1]);
        }

        // Faktury › Dodaj, "Zapisz i zamknij" on the new invoice with no line (refused), then its window closed: the empty
        // invoice is deleted as any close of a new invoice without lines does (it was left in the list)
        [Fact]
        public void NewInvoiceRefusedForNoLinesIsDeletedOnClose()
        {
            int id;
            using (var form = new frmInvoiceEdit(RRM.Faktura))
            {
                form.Show();
                id = Session.Field<int>(form, "m_docID");
                Assert.Equal(new[] { "Brak towarów na dokumencie. Przed zapisaniem dokumentu dodaj towary." },
                    Answering(() => Session.Call(form, "btnSave_Click", form, EventArgs.Empty)));
                Assert.Empty(Answering(form.Close));
            }
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", id)));
        }

        // Faktury, editing in the list: a click on a date or Status cell opens its picker or list (it ended the
        // program), a cell left as it opened stores nothing, what is picked there is stored, and the fully paid status
        // also sets the paid date
        [Fact]
        public void InvoiceListStoresTheDateAndStatusPickedInTheirCells()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 1m, 10m));
            string status = Session.Unique("Opłacona"), first = Session.Unique("Wysłana");
            db.SqlNonQueryQ("INSERT INTO InvoiceStatus (Name, Flags, SetUpAction, IsDefault) VALUES (@F, 0, 0, 0), (@N, 0, 4, 0)",
                new SqlParameter("@F", first), new SqlParameter("@N", status));
            try
            {
                string paid = InvoiceStatusDAO.Instance.GetName(dao.GetStatusForAction(Logika.Model.Documents.Invoices.InvoiceStatusSetUpActions.FireIfFullyPaid));
                using (var list = new frmInvoices(RRM.Faktura))
                {
                    list.Show();
                    Load(list, typeof(frmInvoices), "frmDocuments_Load");
                    var control = Session.Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(list, "dgDocuments");
                    Session.Rows(list, "dgDocuments");
                    control.SelectRowWithID(invoice);
                    for (int i = 0; i < 200 && !control.GetSelectedRowsIDsInt().Contains(invoice); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    var grid = Session.Field<DataGridView>(control, "dataGridView");
                    // the cell the mouse goes down on becomes current and begins its edit, the value is picked, a click elsewhere ends it
                    Func<string, Control> click = column =>
                    {
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["IDInvoice"].Value, invoice)).Cells[column];
                        return grid.EditingControl;
                    };
                    // a click alone stores nothing (under Mono it stored now as the paid date, with the paid status, or the first status)
                    string before = dao.GetInvoiceStatus(invoice);
                    foreach (string column in new[] { "Data opłacenia", "Status" }) { click(column); grid.EndEdit(); }
                    Application.DoEvents();
                    Assert.Equal(before, dao.GetInvoiceStatus(invoice));
                    DateTime due = DateTime.Today.AddDays(14).AddHours(10);
                    ((DateTimePicker)click("Data płatności")).Value = due;
                    grid.EndEdit();
                    click("Status");
                    Session.Pick(grid, grid.CurrentCell, paid);
                    Assert.Equal(due, db.SqlDateQ("SELECT PaymentDate FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", invoice)));
                    Assert.Equal(paid, dao.GetInvoiceStatus(invoice));
                    Assert.Equal(DateTime.Today, dao.GetPaidDate(invoice).Date);
                }
            }
            finally
            {
                db.SqlNonQueryQ("DELETE FROM InvoiceStatus WHERE Name IN (@F, @N)", new SqlParameter("@F", first), new SqlParameter("@N", status));
            }
        }

        // Faktury: the list shows the invoices' dedicated columns under their own names, which the
        // window puts in edit mode, and what is picked in a "Combo" one's cell is stored
        [Fact]
        public void InvoiceListStoresTheValuePickedInADedicatedCell()
        {
            int other = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 1m, 10m));
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 1m, 10m));
            string name = Session.Unique("Priorytet");
            int id = DedicatedColumnsDAO.Instance.AddDedicatedColumn("Invoices", "Combo", name);
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            var column = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Invoices").Single(c => c.Id == id);
            // the cell's list offers the values the invoices have
            db.SqlNonQueryQ("UPDATE Invoices SET [" + column.Column + "] = N'Pilne' WHERE IDInvoice = @ID", new SqlParameter("@ID", other));
            try
            {
                using (var list = new frmInvoices(RRM.Faktura))
                {
                    list.Show();
                    var control = Session.Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(list, "dgDocuments");
                    var grid = Session.Field<DataGridView>(control, "dataGridView");
                    Func<DataGridViewRow> row = () => grid.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => Equals(r.Cells["IDInvoice"].Value, invoice));
                    Action<Func<bool>> until = done => { for (int i = 0; i < 200 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); } };
                    until(() => grid.Rows.Count > 0);
                    // a new layout starts the column hidden: shown as the grid's Układ kolumn shows it
                    control.DataGridSettings.GetColumnProperties(name).Hidden = false;
                    control.SelectRowWithID(invoice);
                    until(() => grid.Columns.Contains(name) && grid.Columns[name].Visible && row() != null);
                    Session.Pick(grid, row().Cells[name], "Pilne");
                    Assert.Equal("Pilne", db.SqlStringQ("SELECT [" + column.Column + "] FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", invoice)));
                }
            }
            finally
            {
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(column);
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        // Kasa przyjmie › Dodaj with an invoice picked: the KP pays the invoice and stays in the warehouse's list
        [Fact]
        public void CashReceiptForAPickedInvoicePaysIt()
        {
            var invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 2m, 10m));
            invDao.SetDocumentAccount(invoice, Session.Contractor());
            using (var form = new frmCashDocEdit(RRM.KasaPrzyjmie, invoice))
            {
                Answering(() => Load(form, typeof(frmCashDocEdit), "frmCashDocEdit_Load"));
                Assert.Equal(24.60m, Session.Field<Controls.LMTextBox>(form, "txtAmount").DecValue);
                Assert.Empty(Answering(() => Session.Call(form, "btnSave_Click", null, EventArgs.Empty)));
            }
            Assert.True(invDao.IsPaid(invoice));
            int kp = db.SqlIntQ("SELECT IDCashDocument FROM PaymentRelations WHERE IDInvoice = @ID", new SqlParameter("@ID", invoice));
            Assert.Equal(invDao.GetAccountID(invoice), ((CashDocDAO)DocumentDAOFactory.CreateDAO(RRM.KasaPrzyjmie)).GetAccountID(kp));
            using (var list = new frmCashDocuments(RRM.KasaPrzyjmie))
            {
                Load(list, typeof(frmCashDocuments), "frmDocuments_Load");
                Assert.NotNull(Session.RowWhere(Session.Rows(list, "dgDocuments"), "IDCashDocument", kp));
            }
        }

        // Kasa przyjmie with invoice statuses following payments: the KP gives the invoice the paid status, and
        // deleting the KP in the list gives the unpaid invoice back the default status
        [Fact]
        public void DeletingTheOnlyCashReceiptGivesTheInvoiceTheDefaultStatus()
        {
            var invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 2m, 10m));
            invDao.SetDocumentAccount(invoice, Session.Contractor());
            string unpaid = Session.Unique("Nieopłacona"), status = Session.Unique("Opłacona");
            db.SqlNonQueryQ("INSERT INTO InvoiceStatus (Name, Flags, SetUpAction, IsDefault) VALUES (@F, 0, 1, 0), (@N, 0, 4, 0)",
                new SqlParameter("@F", unpaid), new SqlParameter("@N", status));
            bool update = Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments;
            Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments = true;
            Logika.DocumentEvents.DocumentEventManager.Instance.ReloadTriggers();
            try
            {
                string paid = InvoiceStatusDAO.Instance.GetName(invDao.GetStatusForAction(Logika.Model.Documents.Invoices.InvoiceStatusSetUpActions.FireIfFullyPaid));
                string initial = InvoiceStatusDAO.Instance.GetName(invDao.GetStatusForAction(Logika.Model.Documents.Invoices.InvoiceStatusSetUpActions.Default));
                using (var form = new frmCashDocEdit(RRM.KasaPrzyjmie, invoice))
                {
                    Answering(() => Load(form, typeof(frmCashDocEdit), "frmCashDocEdit_Load"));
                    Answering(() => Session.Call(form, "btnSave_Click", null, EventArgs.Empty));
                }
                Assert.Equal(paid, invDao.GetInvoiceStatus(invoice));
                int kp = db.SqlIntQ("SELECT IDCashDocument FROM PaymentRelations WHERE IDInvoice = @ID", new SqlParameter("@ID", invoice));
                using (var list = new frmCashDocuments(RRM.KasaPrzyjmie))
                {
                    Load(list, typeof(frmCashDocuments), "frmDocuments_Load");
                    var timer = MasterDataJobTests.Answer(new List<string>());
                    try { Session.Call(list, "gridToolbar_BtnDeleteRowClicked", list, new GridToolbar.UI.GridToolbarEventArgs(kp, new List<object> { kp })); }
                    finally { timer.Dispose(); }
                }
                Assert.Equal(initial, invDao.GetInvoiceStatus(invoice));
            }
            finally
            {
                Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments = update;
                Logika.DocumentEvents.DocumentEventManager.Instance.ReloadTriggers();
                db.SqlNonQueryQ("DELETE FROM InvoiceStatus WHERE Name IN (@F, @N)", new SqlParameter("@F", unpaid), new SqlParameter("@N", status));
            }
        }

        // Kasa przyjmie with invoice statuses following payments, but no status set up for a paid invoice: the
        // KP leaves the invoice's status as it was
        [Fact]
        public void CashReceiptKeepsTheInvoiceStatusWhenNoneIsSetUpForPaid()
        {
            var invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 2m, 10m));
            invDao.SetDocumentAccount(invoice, Session.Contractor());
            string status = Session.Unique("Wysłana");
            invDao.SetInvoiceStatus(invoice, status);
            Assert.Equal("", invDao.GetStatusNameForAction(Logika.Model.Documents.Invoices.InvoiceStatusSetUpActions.FireIfFullyPaid));
            bool update = Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments;
            Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments = true;
            Logika.DocumentEvents.DocumentEventManager.Instance.ReloadTriggers();
            try
            {
                using (var form = new frmCashDocEdit(RRM.KasaPrzyjmie, invoice))
                {
                    Answering(() => Load(form, typeof(frmCashDocEdit), "frmCashDocEdit_Load"));
                    Answering(() => Session.Call(form, "btnSave_Click", null, EventArgs.Empty));
                }
                Assert.True(invDao.IsPaid(invoice));
                Assert.Equal(status, invDao.GetInvoiceStatus(invoice));
            }
            finally
            {
                Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments = update;
                Logika.DocumentEvents.DocumentEventManager.Instance.ReloadTriggers();
            }
        }

        // Ewidencja płatności: the contractor's row shows the value of its invoices
        [Fact]
        public void PaymentRecordsShowTheContractorsInvoiceValue()
        {
            var invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int contractor = Session.Contractor("Wartosc");
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 2m, 10m));
            invDao.SetDocumentAccount(invoice, contractor);
            invDao.SetDocumentNumber(invoice, Session.Unique("FV"));
            using (var form = new frmPaymentRecords())
            {
                Load(form, typeof(frmPaymentRecords), "frmPaymentRecords_Load");
                Session.Call(form, "ReloadAccounts");
                var rows = Session.Rows(form, "dgAccounts");
                Assert.Equal(24.60m, Convert.ToDecimal(Session.Cell(rows, Session.RowWhere(rows, "IDKontrahenta", contractor), "Wartość faktur")));
            }
        }

        // Paragony › Fiskalizuj: after the printer is chosen, the chosen receipt goes to the printer (here none answers)
        [Fact]
        public void FiscalizingHandsTheChosenReceiptToThePrinter()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Paragon);
            int receipt = Session.Invoice(RRM.Paragon, DateTime.Now, Session.Vat23, (Session.Item(), 1m, 10m));
            string number = Session.Unique("PAR");
            dao.SetDocumentNumber(receipt, number);
            db.SqlNonQueryQ("INSERT INTO FiscalPrinters (Name, ComputerName, Protocol, Com, BaudRate) VALUES (N'Kasa testowa', @M, 0, N'COM9', 9600)",
                new SqlParameter("@M", FiscalPrinterManager.Instance.MachineName));
            bool fiscal = Ustawienia.UseFiscalPrintoutsOnReceipt;
            Ustawienia.UseFiscalPrintoutsOnReceipt = true;
            try
            {
                using (var list = new frmInvoices(RRM.Paragon))
                {
                    list.Show();
                    Load(list, typeof(frmInvoices), "frmDocuments_Load");
                    Session.Rows(list, "dgDocuments");
                    Session.Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(list, "dgDocuments").SelectRowWithID(receipt);
                    Session.Rows(list, "dgDocuments");
                    Application.DoEvents();
                    var messages = Answering(() => Session.Call(list, "btnFiscalize_Click", null, EventArgs.Empty));
                    // the printer fails (no device at COM9: its message names the receipt) or prints it (another printer of this computer)
                    Assert.Contains(messages, m => m.Contains(number) || m.Contains("wydrukowano 1 paragon"));
                }
            }
            finally
            {
                Ustawienia.UseFiscalPrintoutsOnReceipt = fiscal;
                db.SqlNonQueryQ("DELETE FROM FiscalPrinters WHERE Name = N'Kasa testowa'");
            }
        }

        /// <summary>Pomoc › Funkcje dedykowane "kopiowanie zamówień" opens the order-copying window, which copies two orders of the warehouse into the second one.</summary>
        [Fact]
        public void OrdersCopyingCodeCopiesTwoOrdersIntoTheSecondWarehouse()
        {
            var orders = new List<int> { Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("Kopia"), 1m), Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("Kopia"), 2m) };
            int target = db.SqlIntQ("INSERT INTO Magazyn (Nazwa, Symbol) VALUES (@N, 'KZ'); SELECT CAST(SCOPE_IDENTITY() AS int)", new SqlParameter("@N", Session.Unique("Kopie")));
            try
            {
                using (var main = new frmMain())
                    SettingsAndServiceJobTests.Answering(() => Session.Call(main, "mnuFunkcjeDedykowane_Click", main, EventArgs.Empty), "kopiowanie zamówień", f =>
                    {
                        if (!(f is frmEntalpiaOrdersCopying)) return false;
                        Session.Field<ComboBox>(f, "cmbDstWarehouse").SelectedValue = target;
                        Session.Call(f, "btnShow_Click", f, EventArgs.Empty);
                        var list = Session.Field<CheckedListBox>(f, "clbOrders");
                        for (int i = 0; i < list.Items.Count; i++)
                            list.SetItemChecked(i, orders.Contains(((ComboItem)list.Items[i]).Value));     // the two orders only
                        Session.Call(f, "btnCopy_Click", f, EventArgs.Empty);
                        f.Close();
                        return true;
                    });
                var dao = new OrderDAO();
                Assert.Equal(2, db.SqlIntQ("SELECT COUNT(*) FROM Orders WHERE IDWarehouse = @W AND IDAccount IN (@A1, @A2)", new SqlParameter("@W", target),
                    new SqlParameter("@A1", dao.GetAccountID(orders[0])), new SqlParameter("@A2", dao.GetAccountID(orders[1]))));
            }
            finally
            {
                db.SqlNonQueryQ("DELETE FROM OrderLines WHERE IDOrder IN (SELECT IDOrder FROM Orders WHERE IDWarehouse = @W); DELETE FROM Orders WHERE IDWarehouse = @W; DELETE FROM Magazyn WHERE IDMagazynu = @W", new SqlParameter("@W", target));
            }
        }
    }
}
