/*
 * Drives report and management forms of the warehouse program without showing them. Each test
 * seeds rows through the DAOs and the Session helpers. It then reaches the forms' private controls
 * and handlers by name through the statically imported Field and Call, and reloads the form's grid
 * with Session.RunForm to read the cells back. A modal window opened by a handler would block the
 * test, so Answering runs a timer that fills in or closes such windows while the handler waits.
 * Unique names from Session.Unique keep rows from repeated runs apart.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using magazyn.Forms.Accounts;
using magazyn.Forms.DedicatedReports;
using magazyn.Forms.Documents;
using magazyn.Forms.Reports.Items;
using magazyn.Forms.Reports.Relations;
using magazyn.Forms.Reports.RentalReports;
using magazyn.Forms.Reports.SerialNumbers;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Elements;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// Jobs no other test runs: report forms reloaded without showing them, the contractor
    /// list and its import from a spreadsheet, dedicated report management and rental statuses.
    /// </summary>
    [Collection("Database")]
    public class ReportsAndContractorJobTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so the session is opened again
        /// before every test.
        /// </summary>
        public ReportsAndContractorJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>
        /// Selects the ComboItem whose Value equals the movement type's integer. First throws if
        /// the combo holds no such type, so the test fails before the report is run.
        /// </summary>
        static void SelectType(ComboBox combo, RRM type)
        {
            combo.SelectedItem = combo.Items.Cast<ComboItem>().First(i => i.Value == (int)type);
        }

        /// <summary>Runs the action while a timer answers the modal windows it opens (MsgBox and others) with the given handler.</summary>
        internal static void Answering(Action action, Action<Form> answer)
        {
            // A WinForms timer ticks on the UI thread's message loop. The modal window's own loop
            // keeps that loop running while action waits in ShowDialog, so the handler is called
            // every 100 ms for as long as a dialog is open.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The modal forms are copied with ToList first, because answering a form usually
                // closes it and changes Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    answer(f);
            };
            timer.Start();
            // The timer is stopped and disposed even when action throws, so it cannot go on
            // answering dialogs opened by later tests.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        [Fact]
        public void DocumentsInAllWarehousesListTheDocumentsOfTheTypeWithTheirWarehouse()
        {
            int item = Session.Item("DokWsz");
            // A delivery of 3 at 2 should give the document value 3 × 2 = 6, which is asserted on
            // the row.
            int pz = Session.Document(RRM.Dostawa, DateTime.Now, 0, (item, 3m, 2m));
            using (var form = new frmDokumentyWszystkieMagazyny())
            {
                // The type combo must hold Dostawa before the reload, since the report lists the
                // documents of the selected type.
                SelectType(Field<ComboBox>(form, "cmbRodzajRuchu"), RRM.Dostawa);
                var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", "treDaty");
                var row = Session.RowWhere(t, "IDRuchuMagazynowego", pz);
                Assert.Equal("Magazyn główny", Session.Cell(t, row, "Magazyn"));
                Assert.Equal(6m, Convert.ToDecimal(Session.Cell(t, row, "Wartość Dokumentu")));
            }
        }

        [Fact]
        public void ItemsForTransportSumTheQuantitiesCarriedByTheTransport()
        {
            int item = Session.Item("Transp");
            int transport = db.SqlInt("RodzajTransportu.IfNotExists.sql", new SqlParameter("@Value", Session.Unique("Transport")));
            int pz = Session.Document(RRM.Dostawa, DateTime.Now, Session.Contractor("Przewoz"), (item, 3m, 2m));
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            // The transport type and number are set on the finished delivery. The report is
            // filtered by the type chosen in cmbTransportType and is expected to show TR-1 on the
            // item's row.
            dao.SetTransportType(pz, transport);
            dao.SetTransportNr(pz, "TR-1");
            using (var form = new frmArticlesForTransport())
            {
                SelectType(Field<ComboBox>(form, "cmbType"), RRM.Dostawa);
                Field<ComboBox>(form, "cmbTransportType").SelectedValue = transport;
                var t = Session.RunForm(form, "ReloadData");
                // Only this delivery carries the new transport, so the item's quantity is the 3
                // delivered.
                var row = Session.RowWhere(t, "IDTowaru", item);
                Assert.Equal(3m, Convert.ToDecimal(Session.Cell(t, row, "Ilość")));
                Assert.Equal("TR-1", Session.Cell(t, row, "Numer transportu"));
            }
        }

        [Fact]
        public void SerialNumbersOnStockShowTheDeliveryOfEachNumber()
        {
            int item = Session.Item("SNStan");
            // A fresh serial taken from a GUID, so that RowWhere finds exactly this number among
            // rows left by earlier runs.
            string serial = "SNS-" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            int pz = dao.CreateDocument(RRM.Dostawa, DateTime.Now, 1, 1);
            // One unit at 7.5 is saved with the serial in its list, and the report is expected to
            // show 7.5 as the purchase price of that number.
            dao.SaveElement(pz, 0, item, 1m, 7.5m, "", null, -1, new List<string> { serial });
            using (var form = new frmSerialNumbersOnStockReport())
            {
                var t = Session.RunForm(form, "ReloadData", "grdResults", null);
                var row = Session.RowWhere(t, "Numer seryjny", serial);
                Assert.Equal(item, Convert.ToInt32(Session.Cell(t, row, "IDTowaru")));
                Assert.Equal(7.5m, Convert.ToDecimal(Session.Cell(t, row, "Cena Zakupu")));
            }
        }

        [Fact]
        public void CustomerOrderLineShowsWhatWasIssuedAndInvoiced()
        {
            int item = Session.Item("ZOWZFV");
            // A stock of 10 is delivered an hour earlier so that the WZ generated from the order
            // has goods to issue.
            Session.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            int zo = Session.Order(RRM.ZamowienieOdOdbiorcy, item, 2m);
            var orders = new OrderDAO();
            // The WZ and the invoice are both generated from the same order of 2. The order's row
            // should therefore show 2 issued and 2 invoiced, together with the numbers of these
            // two documents.
            int wz = orders.GenerateDocument(zo, RRM.ZamowienieOdOdbiorcy, RRM.Sprzedaz, Ustawienia.IdUzytkownika);
            int fv = orders.GenerateDocument(zo, RRM.ZamowienieOdOdbiorcy, RRM.Faktura, Ustawienia.IdUzytkownika);
            using (var form = new frmZOWZFVDetailedRelations())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDOrder", zo);
                Assert.Equal(2m, Convert.ToDecimal(Session.Cell(t, row, "Wydano")));
                Assert.Equal(DocumentDAOFactory.CreateDAO(RRM.Sprzedaz).GetNumber(wz), Session.Cell(t, row, "Dokumenty WZ"));
                Assert.Equal(2m, Convert.ToDecimal(Session.Cell(t, row, "Zafakturowano")));
                Assert.Equal(DocumentDAOFactory.CreateDAO(RRM.Faktura).GetNumber(fv), Session.Cell(t, row, "Faktury"));
            }
        }

        [Fact]
        public void PurchaseInvoiceLineShowsItsReceiptAndTheIssuesFromIt()
        {
            int item = Session.Item("FVZPZWZ");
            int fvz = Session.Invoice(RRM.FakturaZakupowa, DateTime.Now, Session.Vat23, (item, 5m, 4m));
            // The PZ is tied to the purchase invoice by CreateRelation, and the report is expected
            // to list it on the invoice's row.
            int pz = Session.Document(RRM.Dostawa, DateTime.Now.AddMinutes(-5), 0, (item, 5m, 4m));
            DocumentDAOFactory.CreateDAO(RRM.FakturaZakupowa).CreateRelation(fvz, RRM.FakturaZakupowa, pz, RRM.Dostawa);
            // Issues 3 of the 5 received, which is the Wydano value asserted below.
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Now, 0, (item, 3m, 0m));
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            // Fixed names built from the item ID let the PZ and WZ columns be compared with plain
            // strings.
            dao.SetDocumentName(pz, "PZ-" + item);
            dao.SetDocumentName(wz, "WZ-" + item);
            using (var form = new frmFvzPzWzDetailedRelations())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDInvoice", fvz);
                Assert.Equal("PZ-" + item, Session.Cell(t, row, "Dokumenty PZ"));
                Assert.Equal(3m, Convert.ToDecimal(Session.Cell(t, row, "Wydano")));
                Assert.Equal("WZ-" + item, Session.Cell(t, row, "Dokumenty wydań"));
            }
        }

        [Fact]
        public void RentedItemsReportShowsWhatIsStillToBeReturned()
        {
            int item = Session.Item("Wypoz");
            // A delivery of 5 three days back gives the stock that the rental of 2 draws on.
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-3), 0, (item, 5m, 4m));
            var dao = new RentalDocDAO();
            int rental = dao.CreateDocument(RRM.Wypozyczenie, DateTime.Now.AddHours(-1), 1, 1);
            // The rental line is saved with ID -1 and no return follows, so the report should show
            // all 2 still to be returned.
            dao.SaveElement(new RentalDocumentElement { ID = -1, DocumentID = rental, ArticleID = item, Amount = 2 }, null, null);
            using (var form = new frmRentedItemsReport())
            {
                var t = Session.RunForm(form, "ReloadData", "grdResults", null);
                var row = Session.RowWhere(t, "IDRuchuMagazynowego", rental);
                Assert.Equal(2m, Convert.ToDecimal(Session.Cell(t, row, "Pozostało do zwrotu")));
            }
        }

        [Fact]
        public void SupplierListShowsSuppliersOnly()
        {
            // Two contractors that differ only in the first two flags. The list opened with
            // frmAccounts(false, true, false) is expected to show the first and not the second.
            int supplier = ContractorDAO.Instance.CreateContractor(true, false, false, Session.Unique("Dostawca"), "Kraków", "30-001", "Rynek 1", null, null, null);
            int customer = ContractorDAO.Instance.CreateContractor(false, true, false, Session.Unique("Odbiorca"), "Kraków", "30-001", "Rynek 1", null, null, null);
            using (var form = new frmAccounts(false, true, false))
            {
                // The Load handler is called by hand because the form is never shown, so its Load
                // event does not fire.
                Call(form, "frmAccounts_Load", form, EventArgs.Empty);
                var t = Session.RunForm(form, "Reload", "dgcCustomers", null);
                Assert.NotNull(Session.RowWhere(t, "IDKontrahenta", supplier));
                Assert.Null(Session.RowWhere(t, "IDKontrahenta", customer));
            }
        }

        [Fact]
        public void ContractorsAreImportedFromASpreadsheet()
        {
            string name = Session.Unique("Importowany");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            // A semicolon-separated CSV with a header row and one contractor. UTF8Encoding(true)
            // writes a byte order mark before the text. The value tak in the Dostawca column is
            // expected to make the contractor a supplier.
            File.WriteAllText(file, "Nazwa;Miejscowosc;Dostawca\r\n" + name + ";Gdańsk;tak\r\n", new UTF8Encoding(true));
            try
            {
                using (var form = new frmImport(SzablonyImportu.Kontrahenci()))
                {
                    // OdczytExcela loads the file into the form, and ImportDanych then works on
                    // what was loaded.
                    Call(form, "OdczytExcela", file, XLSImportTypes.CSV);
                    // the import ends with a message box giving the number of contractors added
                    Answering(() => Call(form, "ImportDanych"), f => f.DialogResult = DialogResult.OK);
                }
            }
            finally
            {
                // The temporary file is removed even when reading or importing throws.
                File.Delete(file);
            }
            // The imported contractor is found by its unique name, and an ID above zero shows that
            // it was saved.
            int id = ContractorDAO.Instance.FindContractorByName(name);
            Assert.True(id > 0);
            Contractor c = ContractorDAO.Instance.GetContractor(id);
            Assert.Equal("Gdańsk", c.City);
            Assert.True(c.Supplier);
        }

        [Fact]
        public void DedicatedReportIsRenamedInTheManagement()
        {
            // A report over the Towar table, saved under a unique name so that Single below picks
            // exactly this one.
            var report = new SelvaRioReport { Name = Session.Unique("Zarzadzany"), Query = new SelvaRioReportQuery
                { IdColumn = "IDTowaru", Sql = "SELECT IDTowaru, Nazwa FROM Towar" } };
            DedicatedReportsDAO.Instance.Save(report);
            string renamed = Session.Unique("Nowa nazwa");
            using (var form = new frmReportsMgmt())
            {
                Call(form, "frmReportsMgmt_Load", form, EventArgs.Empty);
                var list = Field<ListBox>(form, "lstReports");
                list.SelectedItem = list.Items.Cast<SelvaRioReport>().Single(r => r.Name == report.Name);
                // Renaming opens frmTextInput. The handler types the new name there and presses
                // OK, and it leaves any other modal window alone.
                Answering(() => Call(form, "btnRename_Click", form, EventArgs.Empty), f =>
                {
                    if (f is frmTextInput input)
                    {
                        Field<TextBox>(input, "txtValue").Text = renamed;
                        Call(input, "btnOK_Click", input, EventArgs.Empty);
                    }
                });
                Assert.Contains(renamed, list.Items.Cast<SelvaRioReport>().Select(r => r.Name));
            }
            // After the rename, no report exists under the old name and a report can be loaded
            // under the new one.
            Assert.False(DedicatedReportsDAO.Instance.Exists(report));
            Assert.NotNull(DedicatedReportsDAO.Instance.GetReport(renamed));
        }

        [Fact]
        public void RentalStatusIsSavedWithItsActionAndListed()
        {
            string name = Session.Unique("Status");
            int id;
            // The editor is opened with status ID 0 for a new status, and m_statusID holds the
            // stored ID once Save has run.
            using (var edit = new frmRentalStatusEdit(0))
            {
                Field<TextBox>(edit, "txtName").Text = name;
                // an action bit no other test's status uses (each action may belong to one status only)
                Field<CheckBox>(edit, "chkReturnPrinted").Checked = true;
                // Any dialog that Save opens is answered with OK.
                Answering(() => Call(edit, "Save"), f => f.DialogResult = DialogResult.OK);
                id = Field<int>(edit, "m_statusID");
            }
            // With only chkReturnPrinted checked, the stored SetUpAction is expected to be 16.
            Assert.Equal(16, db.SqlIntQ("SELECT SetUpAction FROM dbo.RentalStatus WHERE IDRentalStatus = @ID", new SqlParameter("@ID", id)));
            using (var form = new frmComplexStatuses(ComplexStatusTypes.RentalDocument))
            {
                // The status list is reloaded without dates and must contain the new status.
                var t = Session.RunForm(form, "ReloadElements", dates: null);
                Assert.NotNull(Session.RowWhere(t, "IDRentalStatus", id));
            }
        }

        [Fact]
        public void ReservationListShowsTheReservationOfItsContractor()
        {
            int contractor = Session.Contractor("Rezerwujacy");
            var dao = (ReservationsDAO)DocumentDAOFactory.CreateDAO(RRM.Rezerwacja);
            // The reservation is created first, then its contractor is set, then one line is
            // saved. The list is expected to show the contractor's name on the reservation's row.
            int reservation = dao.CreateDocument(RRM.Rezerwacja, 1, 1);
            dao.SetDocumentAccount(reservation, contractor);
            dao.SaveElement(new ReservationElement { ID = -1, DocumentID = reservation, ArticleID = Session.Item("Rezerw"), Amount = 1, Comment = "" });
            using (var form = new magazyn.Forms.Documents.Reservations.frmReservations(RRM.Rezerwacja))
            {
                // Load is called by hand because the form is never shown.
                Call(form, "frmReservations_Load", form, EventArgs.Empty);
                var t = Session.RunForm(form, "Refresh", "dgDocuments", null);
                var row = Session.RowWhere(t, "IDReservation", reservation);
                Assert.Equal(ContractorDAO.Instance.GetContractor(contractor).Name, Session.Cell(t, row, "Kontrahent"));
            }
        }

        [Fact]
        public void DedicatedReportWizardSavesTheReportOfTheChosenColumns()
        {
            string name = Session.Unique("Kreator");
            using (var wizard = new frmDedicatedReportWizard())
            {
                Call(wizard, "frmDedicatedReportWizard_Load", wizard, EventArgs.Empty);
                var queries = Field<ListBox>(wizard, "lbQueries");
                // The wizard starts from the items base query, which is chosen by its resource
                // name.
                queries.SelectedItem = queries.Items.Cast<ComboItem<string>>().Single(i => i.Value == "DedicatedReports.BaseQueries.Towary.sql");
                var steps = Field<magazyn.Forms.Wizard.ucWizard>(wizard, "ucWizard1");
                // next calls the handler of the wizard's Dalej button and answers any dialog it
                // raises with OK.
                Action next = () => Answering(() => Call(wizard, "ucWizard1_NaciscietoPrzyciskDalej", steps, EventArgs.Empty), f => f.DialogResult = DialogResult.OK);
                next();
                var columns = Field<CheckedListBox>(wizard, "lbColumns");
                // Only IDTowaru and Nazwa stay checked, and every other column is cleared.
                for (int i = 0; i < columns.Items.Count; i++)
                    columns.SetItemChecked(i, new[] { "IDTowaru", "Nazwa" }.Contains(((ComboItem<string>)columns.Items[i]).Value));
                // At most five more steps are taken until the name panel is active. A wizard that
                // stops advancing therefore ends the loop and fails on the step title instead of
                // hanging.
                for (int i = 0; i < 5 && steps.ActivePanel != Field<Panel>(wizard, "pnlName"); i++)
                    next();
                Assert.EndsWith("krok 5/5", Field<Label>(wizard, "lblTitle1").Text);
                Field<TextBox>(wizard, "txtName").Text = name;
                // Finishing saves the report, and the wizard's DialogResult is expected to be OK.
                Answering(() => Call(wizard, "ucWizard1_NaciscietoPrzyciskZakoncz", steps, EventArgs.Empty), f => f.DialogResult = DialogResult.OK);
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
            // The saved report keeps IDTowaru as its ID column, and its SQL contains the chosen
            // Nazwa column.
            var report = DedicatedReportsDAO.Instance.GetReport(name);
            Assert.Equal("IDTowaru", report.Query.IdColumn);
            Assert.Contains("Nazwa", report.Query.Sql);
        }

        [Fact]
        public void RentalBillingUnitIsAddedWithItsMinutesAndOneWorkingDaysOption()
        {
            string name = Session.Unique("Doba");
            // Set inside the dialog handler while the add dialog is still open, and asserted after
            // the dialog closes.
            bool captionClear = false;
            // as mnuRentalUnits_Click builds it
            using (var form = new frmComboItemsEdit("Jednostki rozliczeniowe wypożyczalni", "Jednostka rozliczeniowa", "RentalUnits", 100, "IDRentalUnit", "Name", "IsDefault", null, null))
            {
                // The extra grid columns. The two working-day options share the group Dni robocze,
                // given as the fourth argument.
                form.AdditionalColumns.Add(new ComboItemsEditColumnData("Minutes", "Liczba Minut", ComboItemsEditColumnDataTypes.Int) { MaxValue = 100000 });
                form.AdditionalColumns.Add(new ComboItemsEditColumnData("FullUnits", "Tylko pełne jednostki", ComboItemsEditColumnDataTypes.Bool));
                form.AdditionalColumns.Add(new ComboItemsEditColumnData("WorkingDaysOnly", "Tylko dni robocze (Pn-Pt)", ComboItemsEditColumnDataTypes.Bool, "Dni robocze"));
                form.AdditionalColumns.Add(new ComboItemsEditColumnData("WorkingDaysWithSaturday", "Tylko dni robocze + soboty (Pn-Sb)", ComboItemsEditColumnDataTypes.Bool, "Dni robocze"));
                // Shown so that the form and its grid exist on screen while the add dialog opens
                // and the column widths are measured.
                form.Show();
                Answering(() => Call(form, "btnAdd_Click", form, EventArgs.Empty), f =>
                {
                    if (f is frmComboItemsEditDialog dialog)
                    {
                        // The caption must end at or before the left edge of the text box, so the
                        // two do not overlap.
                        captionClear = Field<Label>(dialog, "lblValue").Right <= Field<TextBox>(dialog, "txtValue").Left;
                        dialog.Value = name;
                        dialog.DialogResult = DialogResult.OK;
                    }
                });
                var grid = Field<DataGridView>(form, "dgvItems");
                // the caption beside its box, each header as wide as its text
                Assert.True(captionClear);
                // Every visible column must be at least as wide as its header text, measured in
                // the grid's font.
                Assert.All(grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible), c => Assert.True(c.Width >= TextRenderer.MeasureText(c.HeaderText, grid.Font).Width, c.HeaderText));
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["Name"].Value, name));
                row.Cells["Minutes"].Value = 1440;
                // Both working-day options are set, the Saturday one last. Because they share a
                // group, only the Saturday option is expected to remain, as the assertions below
                // read back from RentalUnits.
                row.Cells["WorkingDaysOnly"].Value = true;
                row.Cells["WorkingDaysWithSaturday"].Value = true;
                form.Hide();
            }
            // Read after the form is hidden and disposed, so the grid edits must already be in
            // RentalUnits. Rows[0] throws if the unit was not saved.
            var saved = Session.Query("SELECT Minutes, WorkingDaysOnly, WorkingDaysWithSaturday FROM dbo.RentalUnits WHERE Name = @Name", new SqlParameter("@Name", name)).Rows[0];
            Assert.Equal(1440, Convert.ToInt32(saved["Minutes"]));
            Assert.False(Convert.ToBoolean(saved["WorkingDaysOnly"]));
            Assert.True(Convert.ToBoolean(saved["WorkingDaysWithSaturday"]));
        }

        // assembly working time: an assembly (KM) made as the assembly editor makes it is listed with its product
        [Fact]
        public void AssemblyReportListsTheAssemblyWithItsProduct()
        {
            int material = Session.Item("KM-M");
            int product = Session.Item("KM-P");
            // 10 units of the material are delivered so that the assembly can take 4 of them.
            Session.Delivery(material, 10m, 5m);
            var manager = new magazyn.Logika.Managers.Documents.AssemblyManager(RRM.Kompletacja);
            int docID = manager.AsmDAO.CreateDocument(RRM.Kompletacja, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // The material line of 4 is saved with false and the product line of 2 at 10 with
            // true. The report row of the document is expected to show the 2 made.
            manager.AsmDAO.SaveElement(new AssemblyElement { DocumentID = docID, DocumentType = RRM.Kompletacja, ArticleID = material, Amount = 4m, UserID = Ustawienia.IdUzytkownika }, null, false);
            manager.AsmDAO.SaveElement(new AssemblyElement { DocumentID = docID, DocumentType = RRM.Kompletacja, ArticleID = product, Amount = 2m, Price = 10m, UserID = Ustawienia.IdUzytkownika }, null, true);
            using (var form = new magazyn.Forms.Reports.frmAssemblyReport())
            {
                var t = Session.RunForm(form, "ReloadElements");
                var row = Session.RowWhere(t, "IDRuchuMagazynowego", docID);
                Assert.NotNull(row);
                Assert.Equal(2m, Convert.ToDecimal(Session.Cell(t, row, "Ilość")));
            }
        }
    }
}
