using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.DAO;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Articles;
using magazyn.Forms.Documents.Import;
using magazyn.Forms.Documents.Invoices;
using magazyn.Forms.Import;
using magazyn.Forms.PEF;
using magazyn.Forms.Utils;
using magazyn.Forms.Utils.Optima;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.eFaktury.PEF.DAO;
using magazyn.Logika.eFaktury.PEF.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Model.Discounts;
using magazyn.Logika.Model.Libraries;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Model.Prices;
using magazyn.Logika.Model.DedicatedColumns;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Jobs not reached by the other test classes, run through the handlers and forms the
    /// menu entries open, their dialogs answered from a timer.
    /// </summary>
    [Collection("Database")]
    public class MasterDataJobTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public MasterDataJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>Answers every modal window the job opens: the message boxes with the reply (their texts kept), other forms by the given action.</summary>
        internal static Timer Answer(List<string> messages, Action<Form> other = null, DialogResult reply = DialogResult.Yes)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (f is MsgBox box)
                    {
                        messages.Add(box.Message);
                        box.DialogResult = reply;
                    }
                    else
                        other?.Invoke(f);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Pomoc › Funkcje dedykowane › "unikalne kody" (frmMain.MakeItemsBarcodesUnique). It is safe on the shared
        /// database: the tests run one at a time, the old codes go to a dedicated column of the test's own
        /// (dropped again afterwards), and only empty or repeated codes of a warehouse are rewritten, which no
        /// other test keeps between its steps.
        /// </summary>
        [Fact]
        public void UniqueBarcodesReplaceEmptyAndRepeatedCodesAndKeepTheOldOnes()
        {
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            int first = ArticlesDAO.Instance.AddArticle(Session.Unique("Kod"), code, false);
            int repeated = ArticlesDAO.Instance.AddArticle(Session.Unique("Kod"), code, false);
            int empty = ArticlesDAO.Instance.AddArticle(Session.Unique("Kod"), "", false);
            // a string column of the items, as the settings add it
            int id = DedicatedColumnsDAO.Instance.AddDedicatedColumn("Towar", "String", Session.Unique("Stary kod"));
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            DedicatedColumn column = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar").Single(c => c.Id == id);
            var messages = new List<string>();
            try
            {
                Timer timer = Answer(messages, f =>
                {
                    var combo = f.Controls.Find("cmbItems", true).OfType<ComboBox>().Single();
                    combo.SelectedItem = combo.Items.Cast<ComboItem<object>>().Single(i => i.Value == (object)column);
                    f.DialogResult = DialogResult.OK;
                });
                using (var main = new frmMain())
                    typeof(frmMain).GetMethod("MakeItemsBarcodesUnique", Any).Invoke(main, null);
                timer.Stop();
                Assert.Equal("Operacja zakończona pomyślnie.", messages.Last());
                Assert.Equal(code, ArticlesDAO.Instance.GetBarcode(first));
                Assert.Equal(repeated.ToString("D12"), ArticlesDAO.Instance.GetBarcode(repeated));
                Assert.Equal(empty.ToString("D12"), ArticlesDAO.Instance.GetBarcode(empty));
                Assert.Equal(code, db.SqlStringQ("SELECT [" + column.Column + "] FROM dbo.Towar WHERE IDTowaru = @ID", new SqlParameter("@ID", repeated)));
            }
            finally
            {
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(column);
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        /// <summary>An import form's two buttons on a CSV file of the given lines: read the file (frmImportBase.OdczytExcela), then "Import".</summary>
        static List<string> Import(frmImportBase form, params string[] lines)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, string.Join("\r\n", lines) + "\r\n", new UTF8Encoding(true));
            var messages = new List<string>();
            try
            {
                typeof(frmImportBase).GetMethod("OdczytExcela", Any).Invoke(form, new object[] { file, XLSImportTypes.CSV });
                Timer timer = Answer(messages);
                typeof(frmImportBase).GetMethod("btnImport_Click", Any).Invoke(form, new object[] { form, EventArgs.Empty });
                timer.Stop();
            }
            finally
            {
                File.Delete(file);
            }
            return messages;
        }

        /// <summary>Towary › Importuj produkty z surowcami: each row adds its raw material to the product's material library.</summary>
        [Fact]
        public void ProductsAreImportedWithTheirRawMaterials()
        {
            string product = Session.Unique("Produkt"), code = Guid.NewGuid().ToString("N").Substring(0, 12);
            string steel = Session.Unique("Stal"), paint = Session.Unique("Farba");
            List<string> messages;
            using (var form = new frmImportProductsWithMaterials())
                messages = Import(form, "NazwaProduktu;KodProduktu;NazwaSurowca;KodSurowca;Ilosc",
                    product + ";" + code + ";" + steel + ";S" + code + ";2",
                    product + ";" + code + ";" + paint + ";F" + code + ";3");
            Assert.Equal(new[] { "Pomyślnie zaimportowano 2 wierszy." }, messages);
            int id = ArticlesDAO.Instance.FindByBarcode(code);
            Assert.Equal(product, ArticlesDAO.Instance.GetArticleName(id));
            var elements = LibraryDAO.Instance.GetLibraryElements(ArticlesDAO.Instance.GetMaterialLibID(id));
            Assert.Equal(new[] { steel + " 2", paint + " 3" },
                elements.Select(e => ArticlesDAO.Instance.GetArticleName(e.ArticleID) + " " + e.Amount.ToString("0")));
        }

        /// <summary>Towary › Importuj towary ze stanami: a new item with its opening stock.</summary>
        [Fact]
        public void ItemsAreImportedWithTheirOpeningStock()
        {
            string name = Session.Unique("Stan"), code = Guid.NewGuid().ToString("N").Substring(0, 12);
            List<string> messages;
            using (var form = new frmImportArticlesWithStock())
                messages = Import(form, "Nazwa;KodKreskowy;IDJednostkiMiary;StanPoczatkowy;CenaPoczatkowa", name + ";" + code + ";szt;7;4");
            Assert.Equal(new[] { "Pomyślnie zaimportowano 1 wierszy." }, messages);
            int id = ArticlesDAO.Instance.FindByBarcode(code);
            Assert.Equal(name, ArticlesDAO.Instance.GetArticleName(id));
            Assert.Equal(7m, Session.Stock(id));
        }

        /// <summary>Towary › Historia numerów seryjnych: typing a number lists the documents it went through.</summary>
        [Fact]
        public void SerialHistoryListsTheDocumentsOfTheNumber()
        {
            int item = Session.Item("SN");
            string serial = "SN-" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            int pz = dao.CreateDocument(RRM.Dostawa, DateTime.Now, 1, 1);
            dao.SaveElement(pz, 0, item, 1m, 7.5m, "", null, -1, new List<string> { serial });
            using (var form = new frmSerialHistory())
            {
                var text = (TextBox)typeof(frmSerialHistory).GetField("txtSerial", Any).GetValue(form);
                text.Text = serial;
                typeof(frmSerialHistory).GetMethod("txtSerial_KeyUp", Any).Invoke(form, new object[] { text, new KeyEventArgs(Keys.D0) });
                var rows = Session.GridRows((DynamicGridCtrl)typeof(frmSerialHistory).GetField("dgcResults", Any).GetValue(form));
                object[] row = rows.Rows.Single();
                Assert.Equal(pz, Session.Cell(rows, row, "IDRuchuMagazynowego"));
                Assert.Equal(ArticlesDAO.Instance.GetArticleName(item), Session.Cell(rows, row, "Towar"));
            }
        }

        /// <summary>
        /// Dokumenty › Import dokumentów from another warehouse of this database: the wizard's steps (source,
        /// warehouse, columns, documents) then Finish copy the chosen order with its line into the open warehouse.
        /// </summary>
        [Fact]
        public void DocumentImportWizardCopiesAnOrderFromAnotherWarehouse()
        {
            int source = SelvaRioDAO.Instance.CreateWarehouse(Session.Unique("Źródło"));
            Magazyny.AktualnyMagazyn = new Magazyn(source, SelvaRioDAO.Instance.GetWarehouseName(source), SelvaRioDAO.Instance.GetWarehouseSymbol(source));
            string name = Session.Unique("Importowany");
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, ArticlesDAO.Instance.AddArticle(name, "", UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, source), 3m);
            string number = Session.Unique("ZO");
            new OrderDAO().SetDocumentNumber(order, number);
            Session.Open();
            var messages = new List<string>();
            frmMain main = Program.g_FormaGlowna;
            try
            {
                Program.g_FormaGlowna = new frmMain();
                using (var wizard = new frmDataImportWizard())
                {
                    Func<string, object> field = n => typeof(frmDataImportWizard).GetField(n, Any).GetValue(wizard);
                    Action<string> call = m => typeof(frmDataImportWizard).GetMethod(m, Any).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                    call("frmDataImportWizard_Load");
                    ((RadioButton)field("rbSrcWarehouse")).Checked = true;
                    call("ucWizard1_NaciscietoPrzyciskDalej");
                    var warehouses = (ListBox)field("lbWarehouses");
                    warehouses.SelectedItem = warehouses.Items.Cast<ComboItem>().Single(i => i.Value == source);
                    call("ucWizard1_NaciscietoPrzyciskDalej");
                    call("ucWizard1_NaciscietoPrzyciskDalej");
                    object dates = field("treDates");
                    dates.GetType().GetProperty("DataOd").SetValue(dates, DateTime.Today.AddDays(-1));
                    dates.GetType().GetProperty("DataDo").SetValue(dates, DateTime.Today.AddDays(1));
                    var types = (ComboBox)field("cmbDocumentType");
                    types.SelectedItem = types.Items.Cast<ComboItem>().Single(i => i.Value == (int)RRM.ZamowienieOdOdbiorcy);
                    typeof(frmDataImportWizard).GetMethod("ReloadDocuments", Any).Invoke(wizard, null);
                    var documents = (CheckedListBox)field("lbDocuments");
                    documents.SetItemChecked(documents.Items.IndexOf(documents.Items.Cast<ComboItem>().Single(i => i.Value == order)), true);
                    Timer timer = Answer(messages);
                    call("ucWizard1_NaciscietoPrzyciskZakoncz");
                    timer.Stop();
                    Assert.Equal(DialogResult.OK, wizard.DialogResult);
                }
            }
            finally
            {
                Program.g_FormaGlowna.Dispose();
                Program.g_FormaGlowna = main;
            }
            Assert.Empty(messages);
            var line = Session.Query("SELECT t.Nazwa, l.Quantity FROM dbo.Orders o JOIN dbo.OrderLines l ON l.IDOrder = o.IDOrder JOIN dbo.Towar t ON t.IDTowaru = l.IDItem "
                + "WHERE o.Number = @Number AND o.IDWarehouse = 1 AND t.IDMagazynu = 1", new SqlParameter("@Number", number)).Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(name, line["Nazwa"]);
            Assert.Equal(3m, line["Quantity"]);
        }

        /// <summary>Today's numbered net sales invoice of the open warehouse for a contractor with the NIP given (5260250274 unless told) and the name given (a new one unless told), as the Optima exports take them.</summary>
        static string OptimaInvoice(string nip = "5260250274", string name = null)
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = dao.CreateDocument(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, InvoiceAlgorithms.Netto);
            Session.InvoiceLine(dao, invoice, Session.Item("Optima"), 2m, 10m, 12.3m);
            dao.SetDocumentAccount(invoice, ContractorDAO.Instance.CreateContractor(true, true, false, name ?? Session.Unique("Optima"), "Kraków", "30-001", "Rynek 1", nip, null, null));
            string number = Session.Unique("FV");
            dao.SetDocumentNumber(invoice, number);
            return number;
        }

        /// <summary>Dokumenty › Eksport do Comarch Optima › Faktury: today's sales invoice of the warehouse in the Optima offline XML file.</summary>
        [Fact]
        public void InvoicesAreExportedToAnOptimaFile()
        {
            string number = OptimaInvoice();
            var messages = new List<string>();
            XDocument xml = OptimaExport(messages);
            Assert.StartsWith("Wyeksportowano kontrahentów", messages.Last());
            XElement record = xml.Descendants().Single(e => e.Name.LocalName == "REJESTR_SPRZEDAZY_VAT" && e.Elements().Any(n => n.Name.LocalName == "NUMER" && n.Value == number));
            Assert.Equal("5260250274", record.Elements().Single(n => n.Name.LocalName == "NIP").Value);
            Assert.Contains(xml.Descendants(), e => e.Name.LocalName == "KONTRAHENT" && e.Descendants().Any(n => n.Name.LocalName == "NIP" && n.Value == "5260250274"));
        }

        /// <summary>Dokumenty › Eksport do Comarch Optima › Faktury: a EUR invoice at a rate stored from PLN (1 PLN = 0.25 EUR) is written at 4 PLN for 1 EUR.</summary>
        [Fact]
        public void OptimaExportWritesTheRateOfARateStoredFromTheBaseCurrencyAsPlnForOneUnit()
        {
            string number = EuroOptimaInvoice();
            XElement record = OptimaExport(new List<string>()).Descendants().Single(e => e.Name.LocalName == "REJESTR_SPRZEDAZY_VAT"
                && e.Elements().Any(n => n.Name.LocalName == "NUMER" && n.Value == number));
            Assert.Equal(4m.ToString("N4"), record.Elements().Single(n => n.Name.LocalName == "NOTOWANIE_WALUTY_ILE").Value);
        }

        /// <summary>
        /// Dokumenty › Eksport do Comarch Optima › Faktury: the second of two contractors whose names share their first 20
        /// characters fails, and No to going on ends the contractors: the invoices still follow them in ROOT.
        /// </summary>
        [Fact]
        public void OptimaExportClosesTheContractorsWhenTheUserStopsAfterAFailedOne()
        {
            OptimaInvoice(name: Session.Unique("Hurtownia Budowlana"));
            OptimaInvoice(name: Session.Unique("Hurtownia Budowlana"));
            XDocument xml = OptimaExport(new List<string>(), DialogResult.No);
            Assert.Equal("ROOT", xml.Descendants().Single(e => e.Name.LocalName == "REJESTRY_SPRZEDAZY_VAT").Parent.Name.LocalName);
        }

        /// <summary>Today's OptimaInvoice in EUR at a rate stored from PLN: 1 PLN = 0.25 EUR.</summary>
        static string EuroOptimaInvoice()
        {
            string number = OptimaInvoice();
            int invoice = db.SqlIntQ("SELECT IDInvoice FROM dbo.Invoices WHERE Number = @Number", new SqlParameter("@Number", number));
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            dao.SetCurrencyID(invoice, CurrencyDAO.Instance.FindCurrency("EUR"));
            dao.SetCurrencyRateID(invoice, CurrencyDAO.Instance.SaveCurrencyRate(new CurrencyRate { ID = -1, Date = DateTime.Today, Rate = 0.25m,
                SrcCurrencyID = Ustawienia.DefaultCurrency.ID, DstCurrencyID = CurrencyDAO.Instance.FindCurrency("EUR") }));
            return number;
        }

        /// <summary>Runs the Optima export wizard for today's invoices into a temporary file, answering every box with reply, and gives the file read back.</summary>
        static XDocument OptimaExport(List<string> messages, DialogResult reply = DialogResult.Yes)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (var wizard = new frmExportToOptimaWizard())
                {
                    Func<string, object> field = n => typeof(frmExportToOptimaWizard).GetField(n, Any).GetValue(wizard);
                    typeof(frmExportToOptimaWizard).GetMethod("frmExportToOptimaWizard_Load", Any).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                    ((DateTimePicker)field("dtpFrom")).Value = DateTime.Today;
                    ((DateTimePicker)field("dtpTo")).Value = DateTime.Today;
                    ((TextBox)field("txtFile")).Text = file;
                    Timer timer = Answer(messages, reply: reply);
                    typeof(frmExportToOptimaWizard).GetMethod("btnExport_Click", Any).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                    timer.Stop();
                }
                return XDocument.Load(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>Pomoc › Eksport do Optima (BELBEVIK): the wizard's date, warehouse and file steps, then Finish write the invoice and its contractor.</summary>
        [Fact]
        public void BelbevikWizardExportsTheInvoiceToOptima()
        {
            string number = OptimaInvoice();
            var messages = new List<string>();
            XDocument xml = BelbevikExport(messages);
            Assert.StartsWith("Poprawnie wyeksportowano", messages.Last());
            Assert.Contains(xml.Descendants(), e => e.Name.LocalName == "NUMER" && e.Value == number);
            Assert.Contains(xml.Descendants(), e => e.Name.LocalName == "KONTRAHENT" && e.Descendants().Any(n => n.Name.LocalName == "NIP" && n.Value == "5260250274"));
        }

        /// <summary>A EUR invoice at a rate stored from PLN (1 PLN = 0.25 EUR) is written at 4 PLN for 1 EUR.</summary>
        [Fact]
        public void BelbevikWizardWritesTheRateOfARateStoredFromTheBaseCurrencyAsPlnForOneUnit()
        {
            string number = EuroOptimaInvoice();
            XElement record = BelbevikExport(new List<string>()).Descendants().Single(e => e.Name.LocalName == "REJESTR_SPRZEDAZY_VAT"
                && e.Elements().Any(n => n.Name.LocalName == "NUMER" && n.Value == number));
            Assert.Equal(4m.ToString("N4"), record.Elements().Single(n => n.Name.LocalName == "NOTOWANIE_WALUTY_ILE").Value);
        }

        /// <summary>A contractor without a NIP fails, and No to going on ends the contractors: the invoices still follow them in ROOT.</summary>
        [Fact]
        public void BelbevikWizardClosesTheContractorsWhenTheUserStopsAfterAFailedOne()
        {
            OptimaInvoice(null);
            XDocument xml = BelbevikExport(new List<string>(), DialogResult.No);
            Assert.Equal("ROOT", xml.Descendants().Single(e => e.Name.LocalName == "REJESTRY_SPRZEDAZY_VAT").Parent.Name.LocalName);
        }

        /// <summary>
        /// The second of two contractors whose names share their first 20 characters, and one without an invoice name, fail, and going on
        /// writes the next ones beside them: each contractor in KONTRAHENCI, the invoices in ROOT.
        /// </summary>
        [Fact]
        public void BelbevikWizardWritesTheContractorsAfterAFailedOneBesideIt()
        {
            OptimaInvoice(name: Session.Unique("Hurtownia Budowlana"));
            OptimaInvoice(name: Session.Unique("Hurtownia Budowlana"));
            OptimaInvoice("1132853869");
            XDocument xml = BelbevikExport(new List<string>());
            Assert.All(xml.Descendants().Where(e => e.Name.LocalName == "KONTRAHENT"), e => Assert.Equal("KONTRAHENCI", e.Parent.Name.LocalName));
            Assert.Equal("ROOT", xml.Descendants().Single(e => e.Name.LocalName == "REJESTRY_SPRZEDAZY_VAT").Parent.Name.LocalName);
        }

        /// <summary>
        /// Runs the BELBEVIK wizard's steps for today's documents of warehouse 1 into a temporary file, answering every box
        /// with reply, and gives the file read back.
        /// </summary>
        static XDocument BelbevikExport(List<string> messages, DialogResult reply = DialogResult.Yes)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            // the export takes the invoice name of the contractor from the customer's second string column of the
            // contractors (_KontrahentTempString2), added as the settings add dedicated columns
            var added = new List<int>();
            while (added.Count < 2 && db.SqlIntQ("SELECT COUNT(*) FROM DedykowanaKolumna WHERE Kolumna = '_KontrahentTempString2'") == 0)
                added.Add(DedicatedColumnsDAO.Instance.AddDedicatedColumn("Kontrahent", "String", Session.Unique("Nazwa do faktury")));
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            db.SqlNonQueryQ("UPDATE Kontrahent SET [_KontrahentTempString2] = Nazwa WHERE NIP = '5260250274'");
            try
            {
                using (var wizard = new frmExportToOptimaBelbevikWizard())
                {
                    Func<string, object> field = n => typeof(frmExportToOptimaBelbevikWizard).GetField(n, Any).GetValue(wizard);
                    Action<string> call = m => typeof(frmExportToOptimaBelbevikWizard).GetMethod(m, Any).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                    Timer timer = Answer(messages, reply: reply);
                    call("frmExportToOptimaBelbevikWizard_Load");
                    ((DateTimePicker)field("dtpFrom")).Value = DateTime.Today;
                    ((DateTimePicker)field("dtpTo")).Value = DateTime.Today;
                    call("ucWizard1_NaciscietoPrzyciskDalej");
                    var warehouses = (CheckedListBox)field("lbWarehouses");
                    warehouses.SetItemChecked(warehouses.Items.IndexOf(warehouses.Items.Cast<ComboItem>().Single(i => i.Value == 1)), true);
                    call("ucWizard1_NaciscietoPrzyciskDalej");
                    ((TextBox)field("txtPath")).Text = file;
                    call("ucWizard1_NaciscietoPrzyciskZakoncz");
                    timer.Stop();
                    Assert.Equal(DialogResult.OK, wizard.DialogResult);
                }
                return XDocument.Load(file);
            }
            finally
            {
                File.Delete(file);
                foreach (var column in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent").Where(c => added.Contains(c.Id)).ToList())
                    DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(column);
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        /// <summary>
        /// Dokumenty › Komunikaty PEF: a message the PEF service stored shows in the list of unread messages with
        /// its document's PEF id (which the list's open and download buttons read), and leaves it once read.
        /// </summary>
        [Fact]
        public void PefMessageListShowsTheUnreadMessagesWithTheirDocumentId()
        {
            string pefID = Guid.NewGuid().ToString();
            var message = new PefMessage { MessageType = PefMessageTypes.DocumentStatusChanged, Message = Session.Unique("Status"), PefMessageId = Guid.NewGuid().ToString(), PefDocumentId = pefID };
            PefMessagesDAO.Instance.SaveMessage(message);
            using (var form = new frmPefMessages(true))
            {
                typeof(frmPefMessages).GetMethod("frmPefMessages_Load", Any).Invoke(form, new object[] { form, EventArgs.Empty });
                var grid = (DynamicGridCtrl)typeof(frmPefMessages).GetField("dgElements", Any).GetValue(form);
                var rows = Session.GridRows(grid);
                object[] row = Session.RowWhere(rows, "ID", message.Id);
                Assert.Equal(pefID, Session.Cell(rows, row, "Id dokumentu w PEF"));
                Assert.Equal(true, Session.Cell(rows, row, "Nieprzeczytany"));

                PefMessagesDAO.Instance.SetMessageAsConsumed(message.Id);
                typeof(frmPefMessages).GetMethod("ReloadData", Any).Invoke(form, null);
                Assert.Null(Session.RowWhere(Session.GridRows(grid), "ID", message.Id));
            }
        }

        /// <summary>Pomoc › Przywrócenie domyślnych szablonów wydruku: every step of the restore succeeds (the handler counts them).</summary>
        [Fact]
        public void DefaultPrintTemplatesAreAllRestored()
        {
            var messages = new List<string>();
            using (var main = new frmMain())
            {
                Timer timer = Answer(messages);
                typeof(frmMain).GetMethod("mnuRestorePrintLayouts_Click", Any).Invoke(main, new object[] { main, EventArgs.Empty });
                timer.Stop();
            }
            Assert.Equal("Standardowe wydruki zostały przywrócone", messages.Last());
        }

        /// <summary>
        /// The same restore with the program in German (neither Polish nor English): the order and offer types keep
        /// their template, none is pointed at the label template restored just before.
        /// </summary>
        [Fact]
        public void RestoringTemplatesInGermanKeepsTheOrderTemplates()
        {
            const string query = "SELECT IDSzablonu FROM RodzajRuchuMagazynowego WHERE IDRodzajuRuchuMagazynowego = @DocType";
            var types = new[] { RRM.ZamowienieDoDostawcy, RRM.ZamowienieOdOdbiorcy, RRM.Oferta };
            var before = types.Select(t => Session.Query(query, new SqlParameter("@DocType", (int)t)).Rows[0][0]).ToList();
            // the language as the login sets it for a German user, without rewriting the user's grid settings
            FieldInfo language = typeof(T).GetField("_language", BindingFlags.Static | BindingFlags.NonPublic);
            object previous = language.GetValue(null);
            var messages = new List<string>();
            try
            {
                language.SetValue(null, T.DE);
                using (var main = new frmMain())
                {
                    Timer timer = Answer(messages);
                    typeof(frmMain).GetMethod("mnuRestorePrintLayouts_Click", Any).Invoke(main, new object[] { main, EventArgs.Empty });
                    timer.Stop();
                }
            }
            finally
            {
                language.SetValue(null, previous);
            }
            Assert.Equal(before, types.Select(t => Session.Query(query, new SqlParameter("@DocType", (int)t)).Rows[0][0]).ToList());
        }

        /// <summary>
        /// Closing the program with KSeF on and an invoice of today not sent: the close prompt's "KSeF" button keeps
        /// the program open and lists the unsent invoices (frmMain_FormClosing).
        /// </summary>
        [Fact]
        public void ClosingWithUnsentInvoicesListsThemForKsef()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item("KSeF"), 1m, 10m));
            dao.SetDocumentNumber(invoice, Session.Unique("FV"));
            var messages = new List<string>();
            frmMain previous = Program.g_FormaGlowna;
            bool useKsef = Ustawienia.UseKsef;
            try
            {
                Ustawienia.UseKsef = true;
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    Timer timer = Answer(messages, null, DialogResult.Abort);
                    typeof(frmMain).GetMethod("frmMain_FormClosing", Any).Invoke(main, new object[] { main, closing });
                    timer.Stop();
                    Assert.True(closing.Cancel);
                    Assert.Contains("masz niewysłane faktury do KSeF", messages.Single());
                    frmInvoices list = main.MdiChildren.OfType<frmInvoices>().Single();
                    var grid = (DynamicGridCtrl)typeof(frmInvoices).GetField("dgDocuments", Any).GetValue(list);
                    // the hidden main window shows no child, whose Load then waits: it runs as on screen
                    if (!grid.IsBinded)
                        typeof(frmInvoices).GetMethod("frmDocuments_Load", Any).Invoke(list, new object[] { list, EventArgs.Empty });
                    var rows = Session.GridRows(grid);
                    Assert.NotNull(Session.RowWhere(rows, "IDInvoice", invoice));
                }
            }
            finally
            {
                Ustawienia.UseKsef = useKsef;
                Program.g_FormaGlowna = previous;
            }
        }

        /// <summary>Whether a list form shows the row: its load/reload method, then the rows of its grid.</summary>
        static bool Lists(Form form, string load, string grid, string idColumn, int id)
        {
            using (form)
            {
                MethodInfo method = form.GetType().GetMethod(load, Any);
                method.Invoke(form, method.GetParameters().Length == 0 ? null : new object[] { form, EventArgs.Empty });
                var rows = Session.GridRows((DynamicGridCtrl)form.GetType().GetField(grid, Any).GetValue(form));
                return Session.RowWhere(rows, idColumn, id) != null;
            }
        }

        /// <summary>The list windows of Towary › Stawki VAT, Rabaty, Cenniki, Kursy walut (and its currencies) and Biblioteki towarów show the rows made there.</summary>
        [Fact]
        public void MasterDataListsShowTheirRows()
        {
            int vat = VatHelper.Instance.AddVatRate("L" + Guid.NewGuid().ToString("N").Substring(0, 4), "test", 7m, false);
            Assert.True(Lists(new magazyn.Forms.VatRates.frmVatRates(), "frmVatRates_Load", "dgElements", "IDVatRate", vat));

            int discount = DiscountDAO.Instance.CreateEmptyDiscount();
            DiscountDAO.Instance.SaveDiscount(new Discount { ID = discount, Name = Session.Unique("Rabat"), ValueType = DiscountValueTypes.Percent, Value = 5,
                StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1), AllAccounts = true, AllItems = true });
            Assert.True(Lists(new magazyn.Forms.Discounts.frmDiscounts(), "frmDiscounts_Load", "dgDiscounts", "IDDiscount", discount));

            int priceList = PriceListsDAO.Instance.Create(CurrencyDAO.Instance.FindCurrency("PLN"), true, 1, 1, PriceListTypes.Warehouse_Sell);
            Assert.True(Lists(new magazyn.Forms.PriceLists.frmPriceLists(), "frmPriceLists_Load", "dgElements", "IDPriceList", priceList));

            var rate = new CurrencyRate { ID = -1, Date = DateTime.Today.AddDays(-1), Rate = 4.1m,
                SrcCurrencyID = CurrencyDAO.Instance.FindCurrency("PLN"), DstCurrencyID = CurrencyDAO.Instance.FindCurrency("USD") };
            int rateID = CurrencyDAO.Instance.SaveCurrencyRate(rate);
            Assert.True(Lists(new magazyn.Forms.Currencies.frmCurrencyRates(), "Reload", "dgcCurrencyRates", "IDCurrencyRate", rateID));
            using (var currencies = new magazyn.Forms.Currencies.frmCurrencies())
                Assert.NotNull(Session.RowWhere(Session.GridRows((DynamicGridCtrl)typeof(magazyn.Forms.Currencies.frmCurrencies).GetField("dgcCurrencies", Any).GetValue(currencies)),
                    "IDCurrency", rate.DstCurrencyID));

            var library = new Library { ID = -1, Name = Session.Unique("Biblioteka"), Code = Session.Unique("B"), WarehouseID = 1 };
            library.ID = LibraryDAO.Instance.SaveLibrary(library);
            Assert.True(Lists(new magazyn.Forms.Libraries.frmLibraries(), "ReloadData", "dgcLibraries", "IDBiblioteki", library.ID));
        }

        /// <summary>
        /// Program › Ustawienia › Waluty...: rows the grid's fetch thread hands over while Mono is still making the grid's handle
        /// (IsHandleCreated already true, InvokeRequired still false) are shown on the UI thread.
        /// </summary>
        [Fact]
        public void ListRowsLoadedWhileTheGridsHandleIsMadeAreShownOnTheUIThread()
        {
            using (var currencies = new magazyn.Forms.Currencies.frmCurrencies())
            {
                currencies.Show();
                var grid = (DynamicGridCtrl)typeof(magazyn.Forms.Currencies.frmCurrencies).GetField("dgcCurrencies", Any).GetValue(currencies);
                Session.GridRows(grid);
                Application.DoEvents();
                object dao = typeof(DynamicGridCtrl).GetField("m_dao", Any).GetValue(grid);
                var loaded = new DataLoadedEventArgs((System.Data.DataTable)typeof(DynamicGridDAO).GetField("m_dataTable", Any).GetValue(dao),
                    (ThreadKey)typeof(DynamicGridCtrl).GetField("m_latelyStartedThreadKey", Any).GetValue(grid), -1, new List<ColumnSumarizeItem>());
                System.Threading.Thread shownOn = null;
                grid.DataLoaded += (s, e) => shownOn = System.Threading.Thread.CurrentThread;
                // the state Mono's Control.CreateHandle leaves until the handle is made: no creator thread yet
                FieldInfo creator = typeof(Control).GetField("creator_thread", Any);
                object ui = creator.GetValue(grid);
                creator.SetValue(grid, null);
                try
                {
                    var fetch = new System.Threading.Thread(() => { try { Session.Call(grid, "Dao_DataLoadedEventHandler", dao, loaded); } catch (TargetInvocationException) { } });
                    fetch.Start();
                    fetch.Join();
                }
                finally
                {
                    creator.SetValue(grid, ui);
                }
                Application.DoEvents();
                Assert.Same(System.Threading.Thread.CurrentThread, shownOn);
            }
        }

        /// <summary>
        /// Program › Ustawienia › Waluty..., the list's settings button: the window shown for its grid, the given steps taken in
        /// it, then OK; the grid's settings as they are then.
        /// </summary>
        static DataGridSettings GridSettings(Action<DataGridSettings> stored, Action<Form> steps)
        {
            using (var currencies = new magazyn.Forms.Currencies.frmCurrencies())
            {
                currencies.Show();
                var grid = (DynamicGridCtrl)typeof(magazyn.Forms.Currencies.frmCurrencies).GetField("dgcCurrencies", Any).GetValue(currencies);
                Session.GridRows(grid);
                Application.DoEvents();
                grid.BlockSaveSettings = true;   // the list's stored layout is left as it was
                grid.DataGridSettings.FontSize = 9;
                grid.DataGridSettings.FontFamilyName = grid.Font.FontFamily.Name;
                stored(grid.DataGridSettings);
                bool done = false;
                Timer timer = Answer(new List<string>(), f =>
                {
                    if (done) return;
                    done = true;
                    steps(f);
                    Session.Call(f, "buttonOK_Click", f, EventArgs.Empty);
                });
                Session.Call(grid, "BtnSettings_Click", null, EventArgs.Empty);
                timer.Stop();
                return grid.DataGridSettings;
            }
        }

        /// <summary>The list's settings: a column of a fixed width picked, then one of automatic width; OK keeps the second automatic.</summary>
        [Fact]
        public void GridSettingsKeepTheAutomaticWidthOfAColumnPickedAfterAFixedOne()
        {
            string auto = null;
            var settings = GridSettings(s =>
            {
                var shown = s.Properties.Where(p => !p.Hidden).OrderBy(p => p.DisplayIndex).ToList();
                shown[0].Width = 150;
                shown[1].Width = DGCColumnProperties.AUTO_WIDTH;
                auto = shown[1].Name;
            }, f =>
            {
                var visible = f.Controls.Find("listBoxVisible", true).OfType<ListBox>().Single();
                visible.SelectedIndex = 0;
                visible.SelectedIndex = 1;
            });
            Assert.Equal(DGCColumnProperties.AUTO_WIDTH, settings.GetColumnProperties(auto).Width);
        }

        /// <summary>The list's settings: font size 12 set, then a column picked; OK stores the 12.</summary>
        [Fact]
        public void GridSettingsKeepTheFontSizeSetBeforeAColumnIsPicked()
        {
            var settings = GridSettings(s => { }, f =>
            {
                f.Controls.Find("numFontSize", true).OfType<NumericUpDown>().Single().Value = 12;
                f.Controls.Find("listBoxVisible", true).OfType<ListBox>().Single().SelectedIndex = 0;
            });
            Assert.Equal(12f, settings.FontSize);
        }

        /// <summary>
        /// The PEF status strip of the main window: an unread status message is one of its "Masz nowe komunikaty"
        /// items, and clicking the item marks the message read and takes it off the strip.
        /// </summary>
        [Fact]
        public void PefNotificationIsReadFromTheStatusStrip()
        {
            var message = new PefMessage { MessageType = PefMessageTypes.DocumentStatusChanged, Message = Session.Unique("Status"), PefMessageId = Guid.NewGuid().ToString() };
            PefMessagesDAO.Instance.SaveMessage(message);
            bool usePEF = Ustawienia.UsePEF;
            try
            {
                Ustawienia.UsePEF = true;
                using (var main = new frmMain())
                {
                    var button = (ToolStripSplitButton)typeof(frmMain).GetField("ssbtnMessages", Any).GetValue(main);
                    Func<ToolStripItem> item = () => button.DropDownItems.Cast<ToolStripItem>().SingleOrDefault(i => (i.Tag as PefMessage)?.Id == message.Id);
                    typeof(frmMain).GetMethod("FillStatusStripWithNotConsumedPefMessages", Any).Invoke(main, null);
                    Assert.Equal(message.Message, item().Text);
                    typeof(frmMain).GetMethod("ReadPefMessage_Click", Any).Invoke(main, new object[] { item(), EventArgs.Empty });
                    Assert.True(PefMessagesDAO.Instance.IsConsumed(message.Id));
                    Assert.Null(item());
                }
            }
            finally
            {
                Ustawienia.UsePEF = usePEF;
            }
        }

        /// <summary>
        /// KSeF status notifications: an invoice accepted by KSeF becomes a message of the main window's KSeF strip;
        /// clicking it opens the invoice list (OtworzFormeRuchowMagazynowych) and takes the message off the strip.
        /// </summary>
        [Fact]
        public void KsefStatusMessageOpensTheInvoiceList()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int id = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item("KSeF"), 1m, 10m));
            dao.SetDocumentNumber(id, Session.Unique("FV"));
            var invoice = (Invoice)dao.GetDocument(id);
            invoice.KsefStatus = InvoiceKsefStatuses.Accepted;
            invoice.KsefNumber = "5260250274-20250101-ABCDEF123456-01";
            frmMain previous = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    main.InvoiceKsefStatusChanged(invoice);
                    object strip = typeof(frmMain).GetField("strpKsef", Any).GetValue(main);
                    var messages = (ToolStripDropDownButton)strip.GetType().GetField("ddMessages", Any).GetValue(strip);
                    ToolStripItem item = messages.DropDownItems.Cast<ToolStripItem>().Single(i => i.Tag == invoice);
                    Assert.Equal("Faktura " + invoice.Number + " została poprawnie zarejestrowana w KSEF: " + invoice.KsefNumber, item.Text);
                    strip.GetType().GetMethod("KsefMessages_Click", Any).Invoke(strip, new object[] { item, EventArgs.Empty });
                    Assert.DoesNotContain(item, messages.DropDownItems.Cast<ToolStripItem>());
                    Assert.Equal(RRM.Faktura, main.MdiChildren.OfType<frmInvoices>().Single().DocumentType);
                }
            }
            finally
            {
                Program.g_FormaGlowna = previous;
            }
        }
    }
}
