/*
 * Drives three jobs end to end by calling their windows' handlers by name through Session helpers,
 * without showing most of the windows: writing a JPK_FA file and importing it back, writing
 * JPK_MAG, and copying an order in from a database reached by a typed login. The JPK_FA tests
 * build the file with JPKInvoicesBuilder from the wizard's own mapping. They then edit the XML so
 * the buyer, its NIP and the number are new, and feed it to the import wizard. Answering records
 * every message box text while each box is answered Yes, and WithMain lends the handlers a
 * temporary main window. The import tests nest Answering inside WithMain, and each test checks the
 * database or the written XML afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Forms.Documents.Import;
using magazyn.Forms.Documents.Invoices;
using magazyn.Forms.JPK;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Builders;
using magazyn.Logika.Model.Documents.Invoices;
using Xunit;
using Inv = magazyn.Logika.JPK.Model.Invoices.v4_0;

namespace magazyn.Tests
{
    /// <summary>
    /// JPK jobs and the document import wizard through their windows' handlers: the JPK_FA
    /// import, JPK_MAG and the document import from another database.
    /// </summary>
    [Collection("Database")]
    public class JpkImportJobTests
    {
        /// <summary>
        /// Lets reflection reach JPKWizardBaseForm's Mapping property whether it is declared public
        /// or not.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public JpkImportJobTests(DatabaseFixture database)
        {
            // Each test gets its own Session.Open before it runs, as the other database tests do.
            Session.Open();
        }

        /// <summary>The message boxes answered Yes while the action runs, and their texts (the master-data tests' answerer).</summary>
        static List<string> Answering(Action action)
        {
            var messages = new List<string>();
            // The answerer is not public on MasterDataJobTests, so it is found and invoked by
            // reflection. It is given the list to fill, null, and DialogResult.Yes, and it returns
            // the running Timer that answers the boxes.
            var timer = (Timer)typeof(MasterDataJobTests).GetMethod("Answer", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { messages, null, DialogResult.Yes });
            try { action(); }
            finally { timer.Stop(); }
            return messages;
        }

        /// <summary>Runs a wizard's handlers with a main window to open the result lists in.</summary>
        static void WithMain(Action action)
        {
            frmMain main = Program.g_FormaGlowna;
            // The result lists opened by the wizards' Zakończ handlers need Program.g_FormaGlowna,
            // so a fresh frmMain is lent for the action.
            Program.g_FormaGlowna = new frmMain();
            try { action(); }
            finally
            {
                // The borrowed window is disposed before the previous one is put back, so a later
                // test finds the main window it had before.
                Program.g_FormaGlowna.Dispose();
                Program.g_FormaGlowna = main;
            }
        }

        /// <summary>A NIP with a right check digit that no contractor has yet.</summary>
        static string NewNip()
        {
            var random = new Random();
            while (true)
            {
                // The upper bound is exclusive, so this always gives nine digits with no leading
                // zero, and the tenth digit is the check digit.
                string nip = random.Next(100000000, 999999999).ToString();
                // Each digit is multiplied by its weight from 6,5,7,2,3,4,5,6,7 and the sum is
                // taken mod 11. For 526025027 the products sum to 169, and 169 % 11 = 4, which
                // gives 5260250274. For 123456789 the sum is 230 and 230 % 11 = 10, so no single
                // check digit exists.
                int check = nip.Select((c, i) => (c - '0') * new[] { 6, 5, 7, 2, 3, 4, 5, 6, 7 }[i]).Sum() % 11;
                // A remainder of 10 or a NIP that FindContractorByNip already knows (anything
                // other than -1) sends the loop round again with new digits.
                if (check < 10 && ContractorDAO.Instance.FindContractorByNip(nip + check) == -1)
                    return nip + check;
            }
        }

        /// <summary>
        /// Raporty › JPK Faktury's mapping (as its window sets it up) writes a sales invoice; the file, with the buyer
        /// renamed, with a NIP the program doesn't know, is read by Dokumenty › Import faktur z JPK, which creates the
        /// contractor with its NIP, town and country, and the invoice; a second header of the same number is refused
        /// and the first invoice keeps its lines.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void JpkFaFileIsImportedWithANewContractor(bool headerTwice)
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            // The invoice is created with the Netto algorithm. Its buyer is given country PL so
            // the import can be checked to carry the country back.
            int id = dao.CreateDocument(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, InvoiceAlgorithms.Netto);
            int buyer = ContractorDAO.Instance.CreateContractor(true, true, false, Session.Unique("Nabywca"), "Kraków", "30-001", "Rynek 1", "5260250274", null, null);
            ContractorDAO.Instance.SetCountryID(buyer, "PL");
            dao.SetDocumentAccount(id, buyer);
            Session.InvoiceLine(dao, id, Session.Item("JPKFA"), 2m, 10m, 12.3m);
            var invoice = new Invoice { ID = id, Type = RRM.Faktura };
            // FillDocument loads the saved header and lines into the Invoice object that the
            // builder writes out.
            dao.FillDocument(invoice);

            // A fresh folder under the temp path holds only this test's file, so the Single lookup
            // after the wizard closes finds exactly it.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var wizard = new frmJPKInvoicesWizard())
            {
                // Running the Load handler directly sets up m_jpk and the mapping as the window
                // does on opening, without showing it.
                Session.Call(wizard, "frmJPKInvoicesWizard_Load", wizard, EventArgs.Empty);
                var jpk = Session.Field<Inv.JPK>(wizard, "m_jpk");
                jpk.Podmiot1.IdentyfikatorPodmiotu.NIP = "1234563218";
                jpk.Naglowek.DataOd = DateTime.Today;
                // DataDo lies 3 ms before the next midnight, so the header's range covers all of
                // today, the invoice's day.
                jpk.Naglowek.DataDo = DateTime.Today.AddDays(1).AddMilliseconds(-3);
                jpk.Naglowek.KodFormularza = new Inv.TNaglowekKodFormularza { Value = Inv.TKodFormularza.JPK_FA };
                // The builder is handed the same mapping the window offers, so the file is written
                // as Raporty › JPK Faktury would write it.
                var mapping = (IEnumerable<MappingItem>)typeof(JPKWizardBaseForm).GetProperty("Mapping", Any).GetValue(wizard);
                var builder = new JPKInvoicesBuilder(jpk, mapping.ToList());
                builder.AddInvoice(invoice);
                builder.SaveJPK(dir);
            }
            string file = Directory.GetFiles(dir, "*.xml").Single();
            XDocument xml = XDocument.Load(file);
            XNamespace ns = xml.Root.Name.Namespace;
            XElement faktura = xml.Descendants(ns + "Faktura").Single();
            // The written invoice must carry neither P_22A nor P_21A, and these asserts check the
            // file before it is edited.
            Assert.Null(faktura.Element(ns + "P_22A"));
            Assert.Null(faktura.Element(ns + "P_21A"));
            string name = Session.Unique("Nowy nabywca"), number = Session.Unique("FV JPK"), nip = NewNip();
            // Renaming the buyer and giving it a NIP no contractor has forces the import to create
            // a new contractor. The final query can then find the invoice by name and number
            // alone.
            faktura.Element(ns + "P_3A").Value = name;
            faktura.Element(ns + "P_5B").Value = nip;
            // Both P_2A and P_2B, wherever they appear, get the new number, so the header and its
            // lines still refer to one invoice.
            foreach (XElement n in xml.Descendants().Where(e => e.Name == ns + "P_2A" || e.Name == ns + "P_2B"))
                n.Value = number;
            if (headerTwice)
                faktura.AddAfterSelf(new XElement(faktura));
            xml.Save(file);

            List<string> messages = null;
            WithMain(() =>
            {
                using (var form = new frmImportInvoicesFromJPK())
                {
                    // The import wizard's Load, Dalej and Zakończ handlers run in the order a user
                    // would press them, with the sales record chosen.
                    Session.Call(form, "frmImportInvoicesFromJPK_Load", form, EventArgs.Empty);
                    Session.Field<TextBox>(form, "txtPath").Text = file;
                    Session.Field<RadioButton>(form, "rbSellRecord").Checked = true;
                    messages = Answering(() =>
                    {
                        Session.Call(form, "ucWizard1_NaciscietoPrzyciskDalej", form, EventArgs.Empty);
                        Session.Call(form, "ucWizard1_NaciscietoPrzyciskZakoncz", form, EventArgs.Empty);
                    });
                }
            });
            Directory.Delete(dir, true);
            // With two headers the first is imported and the second meets three boxes in this
            // order: the same-number prompt, answered Yes, then the duplicate error, then the
            // prompt to continue.
            string[] refused = { "Faktura o numerze " + number + " już istnieje. Czy chcesz dodać dokument o tym samym numerze z pliku XML?",
                "Błąd podczas importowania faktury " + number + ": Duplikat faktury " + number + " w pliku JPK.", "Czy kontynuować importowanie pozostałych dokumentów?" };
            // The whole list of box texts is compared in order. A single header must raise only
            // the final "Utworzono 1 dokumentów." and no other box.
            Assert.Equal((headerTwice ? refused : new string[0]).Concat(new[] { "Utworzono 1 dokumentów." }), messages);
            var row = Session.Query("SELECT k.NIP, kr.Kod, k.Miejscowosc, i.IDInvoice FROM dbo.Invoices i JOIN dbo.Kontrahent k ON k.IDKontrahenta = i.IDAccount "
                + "LEFT JOIN dbo.Kraj kr ON kr.IDKraju = k.IDKraju WHERE i.Number = @N AND k.Nazwa = @Name",
                new SqlParameter("@N", number), new SqlParameter("@Name", name)).Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(nip, row["NIP"]);
            Assert.Equal("PL", row["Kod"]);
            Assert.Equal("Kraków", row["Miejscowosc"]);
            // 24.60 is the gross value of the one exported line. With two headers it stays 24.60
            // rather than doubling, which shows that the refused copy added no lines to the first
            // invoice.
            Assert.Equal(24.60m, dao.GetGrossValue((int)row["IDInvoice"], InvoiceValueTypes.Absolut));
        }

        /// <summary>
        /// Dokumenty › Import faktur z JPK with an exempt ("zw") line, in a database whose exempt rate is known by its name
        /// only (no rate marked Exempt) and which has an export rate: the line gets the "zw" rate, not the export one.
        /// </summary>
        [Fact]
        public void JpkFaExemptLineTakesTheZwRateBesideAnExportRate()
        {
            int zw = db.SqlIntQ("SELECT IDVatRate FROM dbo.VatRates WHERE Name = N'zw'");
            // An extra zero-percent rate is added beside zw so the import has two zero rates to
            // choose between.
            int export = VatHelper.InvInstance.AddVatRate(Session.Unique("eksport"), "", 0m, false);
            // The export rate's Options becomes 3 and zw's becomes 0. That leaves zw known only by
            // its name, which is the case under test.
            db.SqlNonQueryQ("UPDATE dbo.VatRates SET Options = CASE WHEN IDVatRate = @E THEN 3 ELSE 0 END WHERE IDVatRate IN (@E, @Z)",
                new SqlParameter("@E", export), new SqlParameter("@Z", zw));
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The invoice line uses the zw rate, so the written file's P_12 should read "zw",
                // as the assert before saving confirms.
                int id = Session.Invoice(RRM.Faktura, DateTime.Today, zw, (Session.Item("JPKZW"), 1m, 10m));
                var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
                dao.SetDocumentAccount(id, ContractorDAO.Instance.CreateContractor(true, true, false, Session.Unique("Nabywca"), "Kraków", "30-001", "Rynek 1", "5260250274", null, null));
                var invoice = new Invoice { ID = id, Type = RRM.Faktura };
                dao.FillDocument(invoice);
                using (var wizard = new frmJPKInvoicesWizard())
                {
                    Session.Call(wizard, "frmJPKInvoicesWizard_Load", wizard, EventArgs.Empty);
                    var jpk = Session.Field<Inv.JPK>(wizard, "m_jpk");
                    jpk.Podmiot1.IdentyfikatorPodmiotu.NIP = "1234563218";
                    jpk.Naglowek.KodFormularza = new Inv.TNaglowekKodFormularza { Value = Inv.TKodFormularza.JPK_FA };
                    var builder = new JPKInvoicesBuilder(jpk, ((IEnumerable<MappingItem>)typeof(JPKWizardBaseForm).GetProperty("Mapping", Any).GetValue(wizard)).ToList());
                    builder.AddInvoice(invoice);
                    builder.SaveJPK(dir);
                }
                string file = Directory.GetFiles(dir, "*.xml").Single();
                XDocument xml = XDocument.Load(file);
                XNamespace ns = xml.Root.Name.Namespace;
                string number = Session.Unique("FV ZW");
                xml.Descendants(ns + "Faktura").Single().Element(ns + "P_3A").Value = Session.Unique("Nowy nabywca");
                xml.Descendants(ns + "Faktura").Single().Element(ns + "P_5B").Value = NewNip();
                foreach (XElement n in xml.Descendants().Where(e => e.Name == ns + "P_2A" || e.Name == ns + "P_2B"))
                    n.Value = number;
                Assert.Equal("zw", (string)xml.Descendants(ns + "P_12").Single());
                xml.Save(file);
                WithMain(() =>
                {
                    using (var form = new frmImportInvoicesFromJPK())
                    {
                        Session.Call(form, "frmImportInvoicesFromJPK_Load", form, EventArgs.Empty);
                        Session.Field<TextBox>(form, "txtPath").Text = file;
                        Session.Field<RadioButton>(form, "rbSellRecord").Checked = true;
                        Answering(() =>
                        {
                            Session.Call(form, "ucWizard1_NaciscietoPrzyciskDalej", form, EventArgs.Empty);
                            Session.Call(form, "ucWizard1_NaciscietoPrzyciskZakoncz", form, EventArgs.Empty);
                        });
                    }
                });
                // The imported line must point at the zw rate's ID and not the export one. SqlIntQ
                // reads the IDVat of that invoice's line.
                Assert.Equal(zw, db.SqlIntQ("SELECT l.IDVat FROM dbo.InvoiceLines l JOIN dbo.Invoices i ON i.IDInvoice = l.IDInvoice WHERE i.Number = @N",
                    new SqlParameter("@N", number)));
            }
            finally
            {
                Directory.Delete(dir, true);
                // The finally block puts zw's Options back to 1 and removes the added rate, so
                // later tests see the VAT rates as before even after a failure.
                db.SqlNonQueryQ("UPDATE dbo.VatRates SET Options = 1 WHERE IDVatRate = @Z", new SqlParameter("@Z", zw));
                db.SqlNonQueryQ("DELETE FROM dbo.VatRates WHERE IDVatRate = @E", new SqlParameter("@E", export));
            }
        }

            /// <summary>
        /// Raporty › Generuj JPK › JPK Magazyn: the wizard's steps (dates, warehouse, mapping as it offers it, tax office and
        /// folder, company data) write the file, whose receipt carries the document's date and value.
        /// </summary>
        [Fact]
        public void JpkMagazynWritesTheReceiptWithItsDate()
        {
            // The receipt is dated at 10 a.m. today. The file's DataPZ and DataOtrzymaniaPZ must
            // still parse to today's midnight, so they carry the date without that time.
            DateTime date = DateTime.Today.AddHours(10);
            int pz = Session.Document(RRM.Dostawa, date, Session.Contractor("Dostawca"), (Session.Item("JPKMAG"), 3m, 7m));
            string number = Session.Unique("PZ");
            // The number is written straight into RuchMagazynowy so the receipt can be picked out
            // of the file by NumerPZ.
            db.SqlNonQueryQ("UPDATE dbo.RuchMagazynowy SET NrDokumentu = @N WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@N", number), new SqlParameter("@ID", pz));
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            List<string> messages;
            using (var wizard = new frmJPKWizard())
            {
                Session.Call(wizard, "frmJPKWizard_Load", wizard, EventArgs.Empty);
                Session.Field<DateTimePicker>(wizard, "dtpStartDate").Value = DateTime.Today;
                Session.Field<DateTimePicker>(wizard, "dtpEndDate").Value = DateTime.Today;
                var warehouses = Session.Field<ComboBox>(wizard, "cmbWarehouse");
                // Only the open warehouse's item is selected, so the file covers the warehouse the
                // receipt was created in.
                warehouses.SelectedItem = warehouses.Items.Cast<ComboItem>().Single(i => i.Value == Magazyny.AktualnyMagazyn.Id);
                Session.Field<TextBox>(wizard, "txtUScode").Text = "1206";
                Session.Field<TextBox>(wizard, "txtDstDirectory").Text = dir;
                foreach (string box in new[] { "txtName", "txtWojewodztwo", "txtPowiat", "txtGmina", "txtMiejscowosc", "txtPostcode", "txtPost", "txtNrDomu" })
                    Session.Field<TextBox>(wizard, box).Text = "Kraków";
                Session.Field<TextBox>(wizard, "txtNIP").Text = "1234563218";
                Session.Field<TextBox>(wizard, "txtRegon").Text = "123456785";
                messages = Answering(() =>
                {
                    // Four Dalej presses walk the dates, warehouse, mapping, tax office and folder
                    // steps before Zakończ writes the file.
                    for (int step = 1; step < 5; step++)
                        Session.Call(wizard, "ucWizard1_NaciscietoPrzyciskDalej", wizard, EventArgs.Empty);
                    Session.Call(wizard, "ucWizard1_NaciscietoPrzyciskZakoncz", wizard, EventArgs.Empty);
                });
                // DialogResult OK together with an empty message list means the wizard finished
                // without any warning or error box.
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
            Assert.Empty(messages);
            XDocument xml = XDocument.Load(Directory.GetFiles(dir, "*.xml").Single());
            Directory.Delete(dir, true);
            XNamespace ns = xml.Root.Name.Namespace;
            XElement receipt = xml.Descendants(ns + "PZWartosc").Single(e => (string)e.Element(ns + "NumerPZ") == number);
            Assert.Equal(DateTime.Today, DateTime.Parse((string)receipt.Element(ns + "DataPZ")));
            Assert.Equal(DateTime.Today, DateTime.Parse((string)receipt.Element(ns + "DataOtrzymaniaPZ")));
            // 21.00 is the receipt's value: 3 units at 7 each.
            Assert.Equal("21.00", (string)receipt.Element(ns + "WartoscPZ"));
        }

        // Raporty › Generuj JPK › JPK Magazyn and JPK Vat, Dalej twice: step 3's mapping grid with its scroll bars lies in the window
        [Fact]
        public void JpkMappingGridsLieInTheirWindows()
        {
            // Both wizards go through the same check, and each is disposed by using once its grid
            // has been measured.
            foreach (Form wizard in new Form[] { new frmJPKWizard(), new frmJPKVatWizard() })
                using (wizard)
                {
                    wizard.Show();
                    // Two clicks on the wizard control's own Dalej button bring it to step 3,
                    // where dgvMapping is shown.
                    for (int i = 0; i < 2; i++)
                        Session.Field<Button>(Session.Field<Forms.Wizard.ucWizard>(wizard, "ucWizard1"), "btnDalej").PerformClick();
                    var grid = Session.Field<DataGridView>(wizard, "dgvMapping");
                    // The grid's client area is mapped to screen coordinates and then into the
                    // wizard's client coordinates, so Contains tests the whole visible grid
                    // against the window.
                    var shown = wizard.RectangleToClient(grid.RectangleToScreen(grid.ClientRectangle));
                    Assert.True(grid.Visible && wizard.ClientRectangle.Contains(shown), wizard.Name + ": " + shown + " outside " + wizard.ClientRectangle);
                }
        }
            /// <summary>
        /// Dokumenty › Import dokumentów from "Inna baza danych" (this database reached as a remote one, with the login
        /// typed in the wizard): an order of another warehouse is copied into the open one and the result window opens.
        /// </summary>
        [Fact]
        public void DocumentImportFromAnotherDatabaseUsesTheTypedLogin()
        {
            // A new warehouse is made the open one, so the article and order created next belong
            // to it rather than to the warehouse the import copies into.
            int source = SelvaRioDAO.Instance.CreateWarehouse(Session.Unique("Zdalny"));
            Magazyny.AktualnyMagazyn = new Magazyn(source, SelvaRioDAO.Instance.GetWarehouseName(source), SelvaRioDAO.Instance.GetWarehouseSymbol(source));
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, ArticlesDAO.Instance.AddArticle(Session.Unique("Zdalny towar"), "", UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, source), 2m);
            string number = Session.Unique("ZO");
            new OrderDAO().SetDocumentNumber(order, number);
            // Reopening the session before the wizard runs matters because the final count expects
            // the copy in warehouse 1.
            Session.Open();
            // The current connection's server, database, login and password are split out so they
            // can be typed into the wizard as a remote source.
            var local = new SqlConnectionStringBuilder(db.BuildConnectionString());
            List<string> messages = null;
            WithMain(() =>
            {
                using (var wizard = new frmDataImportWizard())
                {
                    Action next = () => Session.Call(wizard, "ucWizard1_NaciscietoPrzyciskDalej", wizard, EventArgs.Empty);
                    Session.Call(wizard, "frmDataImportWizard_Load", wizard, EventArgs.Empty);
                    Session.Field<RadioButton>(wizard, "rbSrcDataBase").Checked = true;
                    messages = Answering(() =>
                    {
                        next();
                        Session.Field<TextBox>(wizard, "txtServer").Text = local.DataSource;
                        Session.Field<TextBox>(wizard, "txtDbName").Text = local.InitialCatalog;
                        Session.Field<TextBox>(wizard, "txtLogin").Text = local.UserID;
                        Session.Field<TextBox>(wizard, "txtPass").Text = local.Password;
                        next();
                        var warehouses = Session.Field<ListBox>(wizard, "lbWarehouses");
                        // The source warehouse is the one created above, and it is chosen by its
                        // ID among the warehouses the remote database lists.
                        warehouses.SelectedItem = warehouses.Items.Cast<ComboItem>().Single(i => i.Value == source);
                        next();
                        Session.Field<RadioButton>(wizard, "rbImportOrders").Checked = true;
                        next();
                        next();
                        object dates = Session.Field<object>(wizard, "treDates");
                        // The date range is read only through reflection on treDates' DataOd and
                        // DataDo. It spans yesterday to tomorrow so today's order falls inside.
                        dates.GetType().GetProperty("DataOd").SetValue(dates, DateTime.Today.AddDays(-1));
                        dates.GetType().GetProperty("DataDo").SetValue(dates, DateTime.Today.AddDays(1));
                        var types = Session.Field<ComboBox>(wizard, "cmbDocumentType");
                        types.SelectedItem = types.Items.Cast<ComboItem>().Single(i => i.Value == (int)RRM.ZamowienieOdOdbiorcy);
                        // ReloadDocuments refills lbDocuments for the range and type just set, and
                        // only then can the order be found and checked.
                        Session.Call(wizard, "ReloadDocuments");
                        var documents = Session.Field<CheckedListBox>(wizard, "lbDocuments");
                        documents.SetItemChecked(documents.Items.IndexOf(documents.Items.Cast<ComboItem>().Single(i => i.Value == order)), true);
                        Session.Call(wizard, "ucWizard1_NaciscietoPrzyciskZakoncz", wizard, EventArgs.Empty);
                        Assert.Equal(DialogResult.OK, wizard.DialogResult);
                        // The copy opens frmOrders as a child of the temporary main window, and
                        // exactly one such list must be open.
                        Assert.Single(Program.g_FormaGlowna.MdiChildren.OfType<magazyn.Forms.Documents.Orders.frmOrders>());
                    });
                }
            });
            Assert.Empty(messages);
            // Exactly one order with the source's number must now exist in warehouse 1, which
            // shows it was copied once into the open warehouse.
            Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM dbo.Orders WHERE Number = @N AND IDWarehouse = 1", new SqlParameter("@N", number)));
        }
    }
}
