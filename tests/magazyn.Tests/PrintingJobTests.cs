using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Printing a document to the machine's default printer: the cups-pdf queue (README, .ci/run) writes
    /// each job as a PDF into ~/PDF, which is read back with pdftotext.
    /// </summary>
    [Collection("Database")]
    public class PrintingJobTests
    {
        public PrintingJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        // A PZ printed with its editor's "Drukuj dokument": the preview's Drukuj, the print dialog's OK
        [Fact]
        public void PrintedPZReachesThePrinterWithItsNumberLinesAndTotal()
        {
            string name = Session.Unique("Wydruk");
            int item = Logika.DAO.ArticlesDAO.Instance.AddArticle(name, Guid.NewGuid().ToString("N").Substring(0, 12), false);
            int pz = Session.Document(RRM.Dostawa, DateTime.Now, Session.Contractor(), (item, 3m, 12.5m));
            string number = "PZ " + name.Split(' ')[1];
            DocumentDAOFactory.CreateDAO(RRM.Dostawa).SetDocumentNumber(pz, number);
            string text;
            using (var form = new frmDocumentEdit(pz))
                text = Printed(form);
            Assert.NotNull(text);
            Assert.Contains(number, text);
            Assert.Contains(name, text);
            Assert.Contains("3,00", text);   // the line's quantity, in the column cut off when the page came out 1.4x too large
            Assert.Contains("37,50", text);
        }

        // "Zapisz jako PDF" of a WZ in its editor: the Save dialog answered with a file name, the file holds the document
        [Fact]
        public void SavedAsPdfWZHoldsItsNumberLinesAndTotal()
        {
            string name = Session.Unique("Eksport");
            int item = Logika.DAO.ArticlesDAO.Instance.AddArticle(name, Guid.NewGuid().ToString("N").Substring(0, 12), false);
            Session.Delivery(item, 5m, 12.5m, DateTime.Now.AddHours(-1));
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Now, Session.Contractor(), (item, 2m, 12.5m));
            string number = "WZ " + name.Split(' ')[1];
            DocumentDAOFactory.CreateDAO(RRM.Sprzedaz).SetDocumentNumber(wz, number);
            string file = Path.Combine(Path.GetTempPath(), name.Replace(' ', '_') + ".pdf");

            using (var form = new frmDocumentEdit(wz))
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                form.Show();
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (top != null && top.Text == "Save As")
                    {
                        // Mono's save dialog: its file name box, then its Save button
                        var dialog = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic).GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top);
                        ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                        ((Button)top.AcceptButton).PerformClick();
                    }
                    else if (top is MsgBox)   // opening the written file, with no PDF viewer here
                        top.DialogResult = DialogResult.OK;
                };
                timer.Start();
                Session.Call(form, "btnPDF_Click", null, EventArgs.Empty);
            }

            string text = File.Exists(file) ? PdfText(file) : null;
            Assert.NotNull(text);
            Assert.Contains(number, text);
            Assert.Contains(name, text);
            Assert.Contains("25,00", text);
        }

        // PDF of the documents list "sorted as in the table" (frmDocuments) when the editor's grid has no saved layout: no sort, no error
        [Fact]
        public void DocumentsPdfSortOfAnEditorGridWithoutALayoutIsNone()
        {
            bool ascending;
            Assert.Null(Logika.DAO.GridSettingsDAO.Instance.GetGridSortedColumn("frmDocumentEdit_panelDG_dgElements_" + Session.Unique("Brak"), out ascending));
        }

        // A receipt printed with its editor's "Drukuj" (the editor of invoices, which knew no receipt)
        [Fact]
        public void PrintedReceiptReachesThePrinterWithItsNumberLinesAndTotal()
        {
            string name = Session.Unique("Paragon");
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Paragon);
            int receipt = dao.CreateDocument(RRM.Paragon, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Session.InvoiceLine(dao, receipt, Logika.DAO.ArticlesDAO.Instance.AddArticle(name, Guid.NewGuid().ToString("N").Substring(0, 12), false), 2m, 10.00m, 12.30m);
            string number = "PAR " + name.Split(' ')[1];
            dao.SetDocumentNumber(receipt, number);

            string text;
            using (var form = new Forms.Documents.Invoices.frmInvoiceEdit(RRM.Paragon, receipt, false))
                text = Printed(form);
            Assert.NotNull(text);
            Assert.Contains(number, text);
            Assert.Contains(name, text);
            Assert.Contains("24,60", text);
        }

        // Faktury › Edytuj › Drukuj of 10 x 3,50 at 23 % (net algorithm): the VAT of the net total, as the editor and the list show it
        [Fact]
        public void PrintedInvoiceShowsTheInvoicesOwnTotals()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = dao.CreateDocument(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Session.InvoiceLine(dao, invoice, Session.Item("FVWydruk"), 10m, 3.50m, 4.31m);
            dao.SetDocumentNumber(invoice, Session.Unique("FV"));

            string text;
            using (var form = new Forms.Documents.Invoices.frmInvoiceEdit(RRM.Faktura, invoice, false))
                text = Printed(form);
            Assert.NotNull(text);
            Assert.Contains("8,05", text);
            Assert.Contains("43,05", text);   // not 43,10: quantity x the rounded gross unit price
        }

        // Faktury korygujące › Edytuj › Drukuj of a correction of 10 x 3,50 at 23 %: before, after and difference as the editor and the list show them
        [Fact]
        public void PrintedInvoiceCorrectionShowsTheInvoicesOwnTotals()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = dao.CreateDocument(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Session.InvoiceLine(dao, invoice, Session.Item("KFWydruk"), 10m, 3.50m, 4.31m);
            string number = Session.Unique("FV");
            dao.SetDocumentNumber(invoice, number);
            int correction = dao.GenerateInvoiceCorrection(invoice, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

            string text;
            using (var form = new Forms.Documents.Invoices.frmInvoiceEdit(RRM.KorektaFaktury, correction, false))
                text = Printed(form, expect: number);
            Assert.NotNull(text);
            Assert.Contains("43,05", text);
            Assert.DoesNotContain("43,10", text);   // the corrected invoice's lines and totals: quantity x the rounded gross unit price
        }

        // The invoice's "Data:" is its issue date (Data wystawienia), as set in the editor
        [Fact]
        public void PrintedInvoiceShowsItsIssueDate()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int invoice = dao.CreateDocument(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Session.InvoiceLine(dao, invoice, Session.Item("FVData"), 1m, 10.00m, 12.30m);
            dao.SetDocumentNumber(invoice, Session.Unique("FV"));
            DateTime issued = DateTime.Today.AddDays(DateTime.Today.Day == 1 ? 1 : -1);

            string text;
            using (var form = new Forms.Documents.Invoices.frmInvoiceEdit(RRM.Faktura, invoice, false))
            {
                form.Show();
                Session.Field<DateTimePicker>(form, "dtpIssuedDate").Value = issued;
                text = Printed(form);
            }
            Assert.NotNull(text);
            Assert.Contains(issued.ToString("dd.MM.yyyy"), text);
        }

        // An order printed with its editor's "Drukuj", which had no queries for its template
        [Fact]
        public void PrintedOrderReachesThePrinterWithItsNumberLinesAndTotal()
        {
            string name = Session.Unique("Zamówienie");
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, Logika.DAO.ArticlesDAO.Instance.AddArticle(name, Guid.NewGuid().ToString("N").Substring(0, 12), false), 2m);
            string number = "ZO " + name.Split(' ')[1];
            new OrderDAO().SetDocumentNumber(order, number);

            string text;
            using (var form = new Forms.Documents.Orders.frmOrderEdit(RRM.ZamowienieOdOdbiorcy, order))
                text = Printed(form);
            Assert.NotNull(text);
            Assert.Contains(number, text);
            Assert.Contains(name, text);
            Assert.Contains("20,00", text);   // the order's net total, in the program's culture
        }

        // Towary > Edytor etykiet: "10 etykiet na A4" opened (it names no printer), the PDF queue chosen, Podgląd wydruku printed
        [Fact]
        public void LabelTemplateOpenedInTheLabelEditorPrintsTheItems()
        {
            string text;
            frmMain previous = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    Session.Call(main, "mnuEdytorEtykiet_Click", null, EventArgs.Empty);
                    using (var form = Application.OpenForms.OfType<MIRALIO.UI.Forms.MIRALIOMainForm>().Last())
                    {
                        form.Open(db.SqlInt("Szablony.SelectIDForName.sql", new System.Data.SqlClient.SqlParameter("@Name", "10 etykiet na A4")));
                        var printer = (ToolStripComboBox)form.GetType().GetField("toolStripComboBoxPrinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        printer.SelectedIndex = printer.Items.IndexOf("PDF");
                        text = Printed(form, "generujRaportToolStripMenuItem_Click");
                    }
                }
            }
            finally
            {
                Program.g_FormaGlowna = previous;
            }
            Assert.NotNull(text);   // a blank page while the template's fields were never read in
            Assert.Contains("szt.", text);
        }

        // Towary > Edytor etykiet: a template changed, then "Zapisz jako" cancelled: it is still changed (closing asks to save it);
        // then saved under a new name: it is saved, and the editor edits the new one
        [Fact]
        public void LabelTemplateSavedAsIsUnchangedOnlyOnceSaved()
        {
            string name = Session.Unique("Zapisana jako");
            frmMain previous = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    Session.Call(main, "mnuEdytorEtykiet_Click", null, EventArgs.Empty);
                    using (var form = Application.OpenForms.OfType<MIRALIO.UI.Forms.MIRALIOMainForm>().Last())
                    {
                        form.Open(db.SqlInt("Szablony.SelectIDForName.sql", new System.Data.SqlClient.SqlParameter("@Name", "10 etykiet na A4")));
                        var printer = Session.Field<ToolStripComboBox>(form, "toolStripComboBoxPrinter");
                        printer.SelectedIndex = printer.Items.IndexOf("PDF");   // it names no printer
                        var view = Session.Field<MIRALIO.UI.Controls.TemplateView>(form, "templateView");
                        var item = view.ItemList.First();
                        item.Point = new System.Drawing.Point(item.Point.X + 10, item.Point.Y);   // moved

                        WarehouseDocumentEditorJobTests.Answering(() => Session.Call(form, "mnuSaveAs_Click", null, EventArgs.Empty));
                        Assert.True(view.IsTemplateChanged);   // marked unchanged though nothing was saved

                        WarehouseDocumentEditorJobTests.Answering(() => Session.Call(form, "mnuSaveAs_Click", null, EventArgs.Empty), f =>
                        {
                            Session.Field<TextBox>(f, "txtNewTemplate").Text = name;
                            Session.Call(f, "btnSave_Click", null, EventArgs.Empty);
                        });
                        Assert.False(view.IsTemplateChanged);
                        Assert.Equal(db.SqlInt("Szablony.SelectIDForName.sql", new System.Data.SqlClient.SqlParameter("@Name", name)), Session.Field<int>(form, "m_ID"));
                    }
                }
            }
            finally
            {
                Program.g_FormaGlowna = previous;
            }
        }

        /// <summary>Presses the editor's print button (of the form, or of its control), then the preview's Drukuj and the print dialog's OK; the text of the PDF the queue writes
        /// (the one holding <paramref name="expect"/>, when given: other programs may print to the queue at the same time), or what <paramref name="read"/> reads of it.</summary>
        internal static string Printed(Form form, string handler = "btnPrint_Click", string control = null, string expect = null, Func<string, string> read = null)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // only the files the queue writes from now on: a file of the previous test may still be finished meanwhile
            var before = new HashSet<string>(Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0]);

            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                form.Show();
                bool printed = false;
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                    // Mono lists a window in OpenForms before its handle exists, and BeginInvoke throws until it does
                    if (top == null || !top.IsHandleCreated)
                        return;
                    if (top is Controls.CoolPrintPreview.CoolPrintPreviewDialog && !printed)
                    {
                        printed = true;
                        top.BeginInvoke(new Action(() => Session.Call(top, "btnPrint_Click", null, EventArgs.Empty)));
                    }
                    else if (top.AcceptButton != null && top.Text == "Print")
                        ((Button)top.AcceptButton).PerformClick();
                };
                timer.Start();
                Session.Call(control == null ? form : Session.Field<object>(form, control), handler, null, EventArgs.Empty);

                string text = null;
                // the events run meanwhile: a list's preview is modeless, its Drukuj pressed once the handler returned
                for (int i = 0; i < 120 && text == null; i++, Thread.Sleep(500), Application.DoEvents())
                {
                    var pdfs = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles("*.pdf").Where(f => !before.Contains(f.FullName)).OrderBy(f => f.LastWriteTime).ToList() : new List<FileInfo>();
                    if (expect != null)
                        text = pdfs.Select(f => (read ?? PdfText)(f.FullName)).FirstOrDefault(t => t != null && t.Contains(expect));
                    else if (pdfs.Count > 0)
                        text = (read ?? PdfText)(pdfs.Last().FullName);
                }
                return text;
            }
        }

        /// <summary>The text of a PDF file (poppler's pdftotext); null while the queue is still writing it.</summary>
        static string PdfText(string file)
        {
            var p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return p.ExitCode == 0 && text.Trim().Length > 0 ? text : null;
        }

        /// <summary>The images of a PDF file (poppler's pdfimages), one "width x height @ horizontal pixels per inch" a line; null without any.</summary>
        static string PdfImages(string file)
        {
            var p = Process.Start(new ProcessStartInfo("pdfimages", "-list \"" + file + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
            var images = p.StandardOutput.ReadToEnd().Split('\n').Skip(2).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Where(c => c.Length > 12).Select(c => c[3] + "x" + c[4] + "@" + c[12]).ToList();
            p.WaitForExit();
            return images.Count > 0 ? string.Join("\n", images) : null;
        }

        // Dokumenty > Remanent > Wydruk pustych arkuszy spisowych, Drukuj > Standardowy wydruk: the list's table on paper
        [Fact]
        public void EmptyStocktakingSheetsListPrintsItsTable()
        {
            string name = Session.Unique("Arkusz");
            Logika.DAO.ArticlesDAO.Instance.AddArticle(name, "ARK" + name.Split(' ')[1], false);
            string text;
            using (var form = new Forms.Reports.frmEmptySheetsReport())
            {
                form.Show();
                Session.Rows(form, "grdResults");   // the list bound, as the user sees it
                Application.DoEvents();
                text = Printed(form, "mnuStandardPrintout_Click", "mnuResults", "ARK" + name.Split(' ')[1]);
            }
            Assert.NotNull(text);
            Assert.Contains(name, text);   // the table, never printed while no column was found visible
            Assert.Contains("Aktualny stan", text);   // its right-hand column, off the paper while the page came out 1.4x too large
        }

        // Faktury zakupowe > Drukuj > Standardowy wydruk: the list's ten columns print landscape, and the preview shows the page so
        [Fact]
        public void PurchaseInvoicesListPreviewShowsItsLandscapePage()
        {
            Session.Invoice(RRM.FakturaZakupowa, DateTime.Now, Session.Vat23, (Session.Item("Poziomo"), 1m, 10m));
            using (var list = new Forms.Documents.Invoices.frmInvoices(RRM.FakturaZakupowa))
            {
                list.Show();
                Session.Call(list, "frmDocuments_Load", list, EventArgs.Empty);
                Session.Rows(list, "dgDocuments");
                Application.DoEvents();
                Session.Call(Session.Field<object>(list, "gridToolbar"), "mnuStandardPrintout_Click", null, EventArgs.Empty);
                using (var preview = Application.OpenForms.OfType<Controls.CoolPrintPreview.CoolPrintPreviewDialog>().Last())
                {
                    for (int i = 0; i < 100 && Session.Field<System.Drawing.Printing.PreviewPageInfo[]>(preview, "m_pages").Length == 0; i++, Thread.Sleep(100))
                        Application.DoEvents();   // the pages are made once the preview is shown
                    var page = Session.Field<System.Drawing.Printing.PreviewPageInfo[]>(preview, "m_pages")[0].Image;
                    Assert.True(page.Width > page.Height, page.Size.ToString());   // Mono's preview made it upright, the table cut after "Status"
                }
            }
        }

        // Kartoteka towarów > Etykiety, "Ilość kopii" 2, Drukuj > Podgląd wydruku: two labels of the item on either kind of template
        [Theory]
        [InlineData("10 etykiet na A4")]
        [InlineData("Etykieta 32mm x 20mm")]
        public void LabelsPrintTheCopiesAsked(string template)
        {
            string name = Session.Unique("Kopie");
            int item = Logika.DAO.ArticlesDAO.Instance.AddArticle(name, Guid.NewGuid().ToString("N").Substring(0, 12), false);
            string text;
            using (var form = new frmWydrukEtykiet(1, db.R("Szablony.1.Towary.sql").Replace("@WHERE_ID", item.ToString())))
            {
                form.Show();
                Session.Field<ComboBox>(form, "cmbTemplate").SelectedValue = db.SqlInt("Szablony.SelectIDForName.sql", new System.Data.SqlClient.SqlParameter("@Name", template));
                Session.Field<NumericUpDown>(form, "numCopies").Value = 2;
                text = Printed(form, "ctxPrintPreview_Click", expect: name);
            }
            Assert.NotNull(text);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(text, name).Count);   // one on A4, four on the single label
        }

        // Płatności › Ewidencja płatności, Windykacja › PDF with a template made of two, twice: the Save dialog asked the first time
        // only, the second export went to no file
        [Fact]
        public void VindicationPdfOfTwoTemplatesAsksWhereToSaveEachTime()
        {
            var invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int contractor = Session.Contractor("Dluznik");
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 2m, 10m));
            invDao.SetDocumentAccount(invoice, contractor);
            invDao.SetDocumentNumber(invoice, Session.Unique("FV"));
            int complex = MIRALIO.TemplatesHelper.CreateComplexTemplate(Session.Unique("Windykacja"), MIRALIO.UI.Dialogs.TemplateType.Windykacja);
            foreach (string template in new[] { "Ruch magazynowy", "Warehouse document" })
                MIRALIO.TemplatesHelper.AddComplexTemplate(db.SqlInt("Szablony.SelectIDForName.sql", new System.Data.SqlClient.SqlParameter("@Name", template)), complex);
            string[] files = new[] { Session.Unique("Windykacja"), Session.Unique("Windykacja") }.Select(n => Path.Combine(Path.GetTempPath(), n.Replace(' ', '_') + ".pdf")).ToArray();
            using (var form = new Forms.Documents.Payments.frmPaymentRecords())
            {
                form.Show();
                Session.Call(form, "frmPaymentRecords_Load", form, EventArgs.Empty);
                Session.Rows(form, "dgAccounts");
                Session.Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(form, "dgAccounts").SelectRowWithID(contractor);
                Session.Call(form, "ReloadInvoices", contractor);
                Session.Rows(form, "dgInvoices");
                var invoices = Session.Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(form, "dgInvoices");
                for (int i = 0; i < 200 && !invoices.IsBinded; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }   // its loaded rows reach it through the message loop
                foreach (string file in files)
                    using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                            if (top != null && top.Text == "Save As")
                            {
                                var dialog = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic).GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top);
                                ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                                ((Button)top.AcceptButton).PerformClick();
                            }
                        };
                        timer.Start();
                        try { Session.Call(form, "mnuVindPDF_Click", new ToolStripMenuItem { Tag = complex }, EventArgs.Empty); }
                        catch (TargetInvocationException) { }   // opening the written file, with no PDF viewer here
                    }
            }
            Assert.All(files, f => Assert.True(File.Exists(f), f));
        }

        // A PZ printed with a template made of two ("Ruch magazynowy", "Warehouse document"): the preview's Drukuj put nothing on paper
        [Fact]
        public void PZPrintedWithTwoTemplatesReachesThePrinterAtItsSize()
        {
            int pz = Session.Document(RRM.Dostawa, DateTime.Now, Session.Contractor(), (Session.Item("Dwa"), 3m, 12.5m));
            DocumentDAOFactory.CreateDAO(RRM.Dostawa).SetDocumentNumber(pz, Session.Unique("PZ"));
            int complex = MIRALIO.TemplatesHelper.CreateComplexTemplate(Session.Unique("Dwa szablony"), MIRALIO.UI.Dialogs.TemplateType.Dokumenty);
            foreach (string template in new[] { "Ruch magazynowy", "Warehouse document" })
                MIRALIO.TemplatesHelper.AddComplexTemplate(db.SqlInt("Szablony.SelectIDForName.sql", new System.Data.SqlClient.SqlParameter("@Name", template)), complex);
            string images;
            using (var form = new frmDocumentEdit(pz))
            {
                form.Show();
                Session.Field<ComboBox>(form, "cmbTemplate").SelectedValue = complex;
                images = Printed(form, expect: "x1169@", read: PdfImages);   // the preview's pages, printed as images
            }
            Assert.NotNull(images);
            Assert.Equal(new[] { "826x1169@100", "826x1169@100" }, images.Split('\n'));   // both templates' A4 pages at their size (@72 1.4x too large), not the last one only
        }

        // Kartoteka towarów > Etykiety, a label whose "Kod kreskowy" is coded (a QR code), Drukuj > Podgląd wydruku: the code on paper at its size
        [Fact]
        public void LabelPrintsItsCodeAtItsSize()
        {
            string name = Session.Unique("Kod");
            int item = Logika.DAO.ArticlesDAO.Instance.AddArticle(name, Guid.NewGuid().ToString("N").Substring(0, 12), false);
            string xml = MIRALIO.TemplatesHelper.GetTemplate(db.SqlInt("Szablony.SelectIDForName.sql", new System.Data.SqlClient.SqlParameter("@Name", "Etykieta 32mm x 20mm")));
            int template = db.SqlInt("Szablony.Insert.sql", new System.Data.SqlClient.SqlParameter("@NazwaSzablonu", name), new System.Data.SqlClient.SqlParameter("@IDTypuSzablonu", 1),
                new System.Data.SqlClient.SqlParameter("@Dane", xml.Replace("<ColumnName>Kod kreskowy</ColumnName>", "<ColumnName>Kod kreskowy</ColumnName><CodingType>QR_CODE</CodingType>")),
                new System.Data.SqlClient.SqlParameter("@SubType", DBNull.Value), new System.Data.SqlClient.SqlParameter("@DocType", DBNull.Value));
            string images;
            using (var form = new frmWydrukEtykiet(1, db.R("Szablony.1.Towary.sql").Replace("@WHERE_ID", item.ToString())))
            {
                form.Show();
                Session.Field<ComboBox>(form, "cmbTemplate").SelectedValue = template;
                images = Printed(form, "ctxPrintPreview_Click", expect: "@", read: f => (PdfText(f) ?? "").Contains(name) ? PdfImages(f) : null);
            }
            Assert.NotNull(images);
            Assert.EndsWith("@100", images);   // a dot of the code a 1/100 inch, as in the preview (@139 while the page was scaled by 72/100)
        }
    }
}
