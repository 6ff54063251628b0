/*
 * These tests open the rental and reservation editors and several report windows, call their event
 * handlers directly and check the outcome in the database, in grid cells and in any message boxes.
 * Each test first builds its own items, deliveries and documents through the shared Session
 * helpers. Where a test changes process-wide state (the main window in Program.g_FormaGlowna, a
 * number template, a module switch), it saves the old value and restores it in a finally block. A
 * document's id is read only after Load or Show has run for its editor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Forms.DedicatedReports;
using magazyn.Forms.Documents.RentalDocuments;
using magazyn.Forms.Documents.Reservations;
using magazyn.Forms.Reports;
using magazyn.Controls.TreeDateSelectors;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Reports.SerialNumbers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Modules;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// Rental and reservation editors opened as their lists' Dodaj and "Generuj Zwrot" open them, and the reports
    /// (rentals per item, item turnover, detailed serial numbers, Galbera purchases) run in their windows.
    /// </summary>
    [Collection("Database")]
    public class RentalWindowJobTests
    {
        /// <summary>
        /// Instance members of any visibility, so a private or public DocID property is found the
        /// same way; static members are not searched.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// xUnit builds a new instance for every test, so Session.Open runs before each one.
        /// </summary>
        public RentalWindowJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>Runs the action answering the message boxes it opens with OK, and returns their texts.</summary>
        static List<string> Messages(Action action)
        {
            var messages = new List<string>();
            // The callback gets every form the action opens, not only message boxes, and answers
            // each with OK so the action can go on.
            ReportsAndContractorJobTests.Answering(action, f =>
            {
                // A form that is not a MsgBox adds null, so an empty result means no form opened
                // at all.
                messages.Add((f as MsgBox)?.Message);
                f.DialogResult = DialogResult.OK;
            });
            return messages;
        }

        static int DocID(Form form)
        {
            // Reflection reads the editor's DocID and casts it to int, so the property must hold
            // an int.
            return (int)form.GetType().GetProperty("DocID", Any).GetValue(form);
        }

        [Fact]
        public void NewRentalOpensWithItsDatesAndCancelDeletesIt()
        {
            // Without an id the editor starts a new rental.
            using (var form = new frmRentalDocEdit(RRM.Wypozyczenie))
            {
                // Load is run directly, without showing the form, and must open no box.
                Assert.Empty(Messages(() => Call(form, "frmRentalDocEdit_Load", form, EventArgs.Empty)));
                int id = DocID(form);
                // The end date opens one day after the start: a rental starting today ends
                // tomorrow.
                Assert.Equal(Field<DateTimePicker>(form, "dtpDateFrom").Value.AddDays(1), Field<DateTimePicker>(form, "dtpDateTo").Value);
                Call(form, "btnCancel_Click", form, EventArgs.Empty);
                // Cancel must remove the row that Load created for the new document, so no
                // movement with that id remains.
                Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM dbo.RuchMagazynowy WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", id)));
            }
        }

        // Wypożyczenia › Dodaj, a line added and "Zapisz i zamknij" with the dates the rental opened with
        [Fact]
        public void NewRentalWithALineSavesWithTheDatesItOpensWith()
        {
            int item = Session.Item("WypZapis");
            // Five pieces delivered five days ago give enough stock to rent two.
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (item, 5, 4m));
            List<string> messages;
            using (var form = new frmRentalDocEdit(RRM.Wypozyczenie))
            {
                // Show runs Load; any boxes it opens are answered and ignored.
                Messages(() => form.Show());
                // The add-row dialog is filled with the item and an amount of 2, then confirmed
                // with its OK handler.
                messages = WarehouseDocumentEditorJobTests.Answering(() => Call(form, "gridToolbar_BtnAddRowClicked", form, null), f =>
                {
                    Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                    Field<Controls.LMTextBox>(f, "txtAmount").Text = "2";
                    Call(f, "btnOK_Click", f, EventArgs.Empty);
                });
                // Boxes from saving join those from adding the line, so the check below covers
                // both steps.
                messages.AddRange(WarehouseDocumentEditorJobTests.Answering(() => Call(form, "btnSave_Click", form, EventArgs.Empty)));
                Assert.Empty(messages);
                // An OK result shows that saving also closed the editor.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // 5 delivered minus 2 rented leaves 3 on stock.
            Assert.Equal(3m, Session.Stock(item));
        }

        // Wypożyczenia › Dodaj: the lines fill the editor under their toolbar (the designer's last row is Absolute 20, kept by Mono)
        [Fact]
        public void NewRentalShowsItsLinesAtTheEditorsHeight()
        {
            using (var form = new frmRentalDocEdit(RRM.Wypozyczenie))
            {
                Messages(() => form.Show());
                var grid = Field<DynamicGridCtrl>(form, "dgElements");
                // With a client height of 600, the grid must be taller than 200; the message gives
                // both heights if it is not.
                Assert.True(grid.Height > form.ClientSize.Height / 3, grid.Height + " of " + form.ClientSize.Height);
                Call(form, "btnCancel_Click", form, EventArgs.Empty);
            }
        }

        [Fact]
        public void GenerateReturnOpensTheReturnOfTheRental()
        {
            int item = Session.Item("ZwrotOkno");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (item, 5, 4m));
            // A rental of two of the five delivered pieces, to be returned below.
            int rental = RentalTests.Rental(new RentalDocDAO(), Session.Contractor("ZwrotOkno"), item, 2, -1, -1);
            // The previous main window is kept so that the finally block can restore it.
            frmMain previous = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                using (var form = new frmRentalDocEdit(RRM.Wypozyczenie, rental))
                {
                    // The generated return opens as an MDI child of this main window, which is how
                    // the test finds it.
                    Program.g_FormaGlowna = main;
                    Messages(() => Call(form, "frmRentalDocEdit_Load", form, EventArgs.Empty));
                    Assert.Empty(Messages(() => Call(form, "ctxGenerateRentalReturnDoc_Click", form, EventArgs.Empty)));
                    // the hidden main window shows no child, whose Load then waits: it runs as on screen
                    var ret = main.MdiChildren.OfType<frmRentalDocEdit>().Single();
                    Assert.Empty(Messages(() => Call(ret, "frmRentalDocEdit_Load", ret, EventArgs.Empty)));
                    // The return document must be linked to exactly one rental, the one it was
                    // generated from.
                    Assert.Equal(rental, new RentalDocDAO().GetRelatedRentalDocuments(DocID(ret), RRM.ZwrotWypozyczenia).Single().ID);
                    // Only the date part of the return's end date is compared, and it must be
                    // today.
                    Assert.Equal(DateTime.Today, Field<DateTimePicker>(ret, "dtpDateTo").Value.Date);
                }
            }
            finally
            {
                Program.g_FormaGlowna = previous;
            }
        }

        [Fact]
        public void NewReservationOpensAndCancelDeletesIt()
        {
            // An id of -1 starts a new reservation.
            using (var form = new frmReservationEdit(-1))
            {
                Assert.Empty(Messages(() => Call(form, "frmReservationEdit_Load", form, EventArgs.Empty)));
                int id = DocID(form);
                // A new reservation starts out not accepted.
                Assert.False(new ReservationsDAO().IsDocumentAccepted(id, RRM.Rezerwacja));
                Call(form, "btnCancel_Click", form, EventArgs.Empty);
                // Cancel must delete the reservation that Load created.
                Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM dbo.Reservations WHERE IDReservation = @ID", new SqlParameter("@ID", id)));
            }
        }

        // Rezerwacje › Dodaj with a company-specific template whose "****" takes the document's id, and the company chosen
        [Fact]
        public void NewReservationNumberTakesItsIdForTheStars()
        {
            // The current template is kept so that the finally block can put it back.
            string template = Logika.Managers.DocumentTypeManager.Instance[RRM.Rezerwacja].NumberTemplate;
            Logika.Managers.DocumentTypeManager.Instance.UpdateNumberTemplate((int)RRM.Rezerwacja, "R/****/@COMPANY/$");
            try
            {
                using (var form = new frmReservationEdit(-1))
                {
                    Assert.Empty(Messages(() => Call(form, "frmReservationEdit_Load", form, EventArgs.Empty)));
                    // Changing the company rebuilds the number from the template.
                    Call(form, "cmbCompany_SelectedValueChanged", form, EventArgs.Empty);
                    // The stars are filled with the id padded to four digits: id 37 gives a number
                    // starting with "R/0037/".
                    Assert.StartsWith("R/" + DocID(form).ToString("D4") + "/", Field<TextBox>(form, "txtNumber").Text);
                    Call(form, "btnCancel_Click", form, EventArgs.Empty);
                }
            }
            finally
            {
                Logika.Managers.DocumentTypeManager.Instance.UpdateNumberTemplate((int)RRM.Rezerwacja, template);
            }
        }

        // Rezerwacje › Dodaj with no end date (the default): the line's reservation check counts the open end, the line is saved
        [Fact]
        public void ReservationWithoutAnEndDateSavesItsLine()
        {
            int item = Session.Item("Rez");
            // The delivery is dated an hour back, so its stock is already there when the
            // reservation is checked.
            Session.Delivery(item, 5m, 4m, DateTime.Now.AddHours(-1));
            List<string> messages;
            int id;
            using (var form = new frmReservationEdit(-1))
            {
                form.Show();
                // The id is read before the editor is disposed, for the query after the using
                // block.
                id = DocID(form);
                messages = WarehouseDocumentEditorJobTests.Answering(() => Call(form, "gridToolbar_BtnAddRowClicked", form, null), f =>
                {
                    Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                    Field<Controls.LMTextBox>(f, "txtQuantity").Text = "2";
                    Call(f, "btnOK_Click", f, EventArgs.Empty);
                });
                messages.AddRange(WarehouseDocumentEditorJobTests.Answering(() => Call(form, "btnSave_Click", form, EventArgs.Empty)));
            }
            Assert.Empty(messages);
            // The saved lines of this reservation must add up to the quantity of 2 entered.
            Assert.Equal(2m, db.SqlDecQ("SELECT SUM(Quantity) FROM dbo.ReservationLines WHERE IDReservation = @ID", new SqlParameter("@ID", id)));
        }

        // Rezerwacje › Dodaj, a line of 1 for an item whose one piece is on an overdue rental: "Brak stanu" opens on the screen
        [Fact]
        public void OutOfStockBoxOfAReservationLineOpensOnTheScreen()
        {
            int item = Session.Item("RezBrak");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (item, 1, 4m));
            int rental = RentalTests.Rental(new RentalDocDAO(), Session.Contractor("RezBrak"), item, 1, -1, -1);
            // The rental's end is moved an hour into the past, so the only delivered piece is out
            // on an overdue rental.
            db.SqlNonQueryQ("UPDATE dbo.RentalDocuments SET DateTo = @Date WHERE IDDocument = @ID", new SqlParameter("@Date", DateTime.Now.AddHours(-1)), new SqlParameter("@ID", rental));
            // The module's state is remembered so that it is switched off again only if it was off
            // before.
            bool active = ModuleManager.IsRentalActive();
            ModuleManager.Activate(ModuleCodes.Rental);
            // An empty rectangle has width 0, so the assertion fails if the box never opens.
            var shown = System.Drawing.Rectangle.Empty;
            try
            {
                using (var form = new frmReservationEdit(-1))
                {
                    form.Show();
                    WarehouseDocumentEditorJobTests.Answering(() => Call(form, "gridToolbar_BtnAddRowClicked", form, null), f =>
                    {
                        Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                        Field<Controls.LMTextBox>(f, "txtQuantity").Text = "1";
                        Call(f, "btnOK_Click", f, EventArgs.Empty);
                    }, box => { shown = box.Bounds; ((Button)box.Controls.Find("btnCustom4", true)[0]).PerformClick(); });
                }
            }
            finally
            {
                if (!active)
                    ModuleManager.Deactivate(ModuleCodes.Rental);
            }
            // The box must have a size and lie wholly within the primary screen's working area.
            Assert.True(shown.Width > 0 && Screen.PrimaryScreen.WorkingArea.Contains(shown), shown.ToString());
        }

        // Rezerwacje › Dodaj of Mąka 8 (6 on stock) and Sól 2, opened again, Aktywuj, Generuj › WZ, Tak to "ze zmniejszonymi
        // ilościami": the WZ takes Mąka 6 and Sól 2, which its Zapisz stores
        [Fact]
        public void WzFromAReservationBeyondTheStockTakesWhatTheWarehouseHolds()
        {
            int flour = Session.Item("RezMaka"), salt = Session.Item("RezSol");
            // Six of flour and eight of salt are delivered, so the 8 of flour asked for below is
            // more than the stock.
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (flour, 6, 2m), (salt, 8, 1m));
            int reservation;
            using (var form = new frmReservationEdit(-1))
            {
                form.Show();
                reservation = DocID(form);
                // the customer chosen (the line window it may open cancelled), then the lines added with Dodaj
                WarehouseDocumentEditorJobTests.Answering(() => Field<HintTextBoxNS.HintTextBox>(form, "lormenexAccount").SelectedID = Session.Contractor("RezWZ"));
                // Each line goes through its own add-row dialog: flour 8, then salt 2.
                foreach (var (item, qty) in new[] { (flour, "8"), (salt, "2") })
                    WarehouseDocumentEditorJobTests.Answering(() => Call(form, "gridToolbar_BtnAddRowClicked", form, null), f =>
                    {
                        Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = item;
                        Field<Controls.LMTextBox>(f, "txtQuantity").Text = qty;
                        Call(f, "btnOK_Click", f, EventArgs.Empty);
                    });
                // Saving stores the reservation so that it can be opened again below by its id.
                WarehouseDocumentEditorJobTests.Answering(() => Call(form, "btnSave_Click", form, EventArgs.Empty));
            }
            frmMain previous = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                using (var form = new frmReservationEdit(reservation))
                {
                    Program.g_FormaGlowna = main;
                    form.Show();
                    // Accepting the document is the Aktywuj step; its questions are answered and
                    // collected.
                    var messages = WarehouseDocumentEditorJobTests.Answering(() => Call(form, "docStatusStrip_AcceptDocumentEventHandler", form, EventArgs.Empty));
                    // The Generate menu item is found by its Sprzedaz tag, not by its text.
                    var generate = Field<ContextMenuStrip>(form, "ctxGenerate").Items.Cast<ToolStripItem>().First(i => RRM.Sprzedaz.Equals(i.Tag));
                    messages.AddRange(WarehouseDocumentEditorJobTests.Answering(() => generate.PerformClick()));
                    // no box after Aktywuj's question and the stock question, both answered Tak
                    Assert.Empty(messages.Skip(2));
                    // The generated WZ editor opens as a child of the main window set above.
                    var wz = main.MdiChildren.OfType<magazyn.Forms.Documents.WarehouseTransfer.frmDocumentEdit>().Single();
                    Assert.Empty(WarehouseDocumentEditorJobTests.Answering(() => Call(wz, "frmDocumentEdit_Load", wz, EventArgs.Empty)));
                    Assert.Empty(WarehouseDocumentEditorJobTests.Answering(() => Call(wz, "btnSave_Click", wz, EventArgs.Empty)));
                }
            }
            finally
            {
                Program.g_FormaGlowna = previous;
            }
            // Flour 6 minus 6 leaves 0; salt 8 minus 2 leaves 6.
            Assert.Equal(new[] { 0m, 6m }, new[] { Session.Stock(flour), Session.Stock(salt) });
        }

        [Fact]
        public void RentalsPerItemCountTheDaysOfAReturnWithoutDeclaredUnits()
        {
            int item = Session.Item("NaDni");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (item, 5, 4m));
            // A rental unit of 1440 minutes, a day, is inserted, and its new identity is returned
            // as its id.
            int day = db.SqlIntQ("INSERT INTO dbo.RentalUnits (Name, Minutes, FullUnits, IsDefault) VALUES (@Name, 1440, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)",
                new SqlParameter("@Name", Session.Unique("Doba")));
            var dao = new RentalDocDAO();
            // A rental of two pieces in that unit is created, and its return is generated at once.
            dao.GenerateRentalReturnDocument(RentalTests.Rental(dao, Session.Contractor("NaDni"), item, 2, day, Session.Vat23));
            using (var form = new frmReturnedItemsReport())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDTowaru", item);
                // two started days of two pieces at 12.30 gross
                Assert.Equal(4m, Convert.ToDecimal(Session.Cell(t, row, "Ilość jednostek")));
                // Four units at 12.30 gross give 49.20.
                Assert.Equal(49.2m, Convert.ToDecimal(Session.Cell(t, row, "Suma brutto")));
            }
        }

        [Fact]
        public void TurnoverValuesIssuesAtThePurchasePriceOfTheirDelivery()
        {
            var sale = Session.Sale("ObrotWartosc");
            using (var form = new frmObrotTowarami())
            {
                var dates = Field<ucDrzewoDat>(form, "treDaty");
                // The dates span yesterday to tomorrow, so today's sale falls inside the period.
                dates.DataOd = DateTime.Today.AddDays(-1);
                dates.DataDo = DateTime.Today.AddDays(1);
                Call(form, "frmObrotTowarami_Load", form, EventArgs.Empty);
                var grid = Field<DynamicGridCtrl>(form, "grdResults");
                // on screen the grid drops the sort column the form names ("nazwa"), which the query lacks
                grid.SortedColumn = null;
                var t = Session.GridRows(grid);
                var row = Session.RowWhere(t, "IDTowaru", sale.item);
                // 10 bought at 5, 4 sold at 9
                Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość wychodząca")));
                Assert.Equal(30m, Convert.ToDecimal(Session.Cell(t, row, "Wartość końcowa")));
            }
        }

        [Fact]
        public void DetailedSerialNumberReportListsTheNumbersOfThePeriod()
        {
            string serial = Session.Unique("SN");
            var pzDao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            // A receipt is created and given one line carrying a unique serial number.
            int pz = pzDao.CreateDocument(RRM.Dostawa, DateTime.Now, 1, 1);
            pzDao.SaveElement(pz, 0, Session.Item("SNOkno"), 1m, 7.5m, "", null, -1, new List<string> { serial });
            using (var form = new frmSerialNumbersReport())
            {
                // the dates the user filters by, which the unshown form's Load then binds
                var dates = Field<ucDrzewoDat>(form, "treDates");
                dates.DataOd = DateTime.Today.AddDays(-1);
                dates.DataDo = DateTime.Today.AddDays(1);
                Call(form, "frmSerialNumbersReport_Load", form, EventArgs.Empty);
                var t = Session.Rows(form, "dynamicGrid");
                // The row with that serial number must belong to the receipt just created.
                Assert.Equal(pz, Session.Cell(t, Session.RowWhere(t, "Numer seryjny", serial), "IDRuchuMagazynowego"));
            }
        }

        [Fact]
        public void GalberaPurchaseReportShowsTheDeliveryPriceAndValue()
        {
            int item = Session.Item("Zakup");
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (item, 3, 2.5m));
            // The report is read from its XML definition and run with its date control, uxDates.
            var t = DedicatedReportTests.Run(SelvaRioReport.FromXML(db.RBase("Galbera.Raport zakupów.plmr", "DedicatedReports")), "uxDates");
            var row = Session.RowWhere(t, "IDTowaru", item);
            Assert.Equal(2.5m, Convert.ToDecimal(Session.Cell(t, row, "Cena zakupu")));
            // Three pieces at 2.5 give a value of 7.5.
            Assert.Equal(7.5m, Convert.ToDecimal(Session.Cell(t, row, "Wartość")));
        }
    }
}
