/*
 * Drives three list windows through their private event handlers, reached by reflection, against
 * rows the test itself puts in the database. The three cases are an invoice status change, a
 * contractor balance history and a refused contractor deletion. Modal dialogs are answered by a
 * timer or by the Answering helpers of other test classes. Each test then checks both the stored
 * data and what the window shows, and puts shared state back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Documents.Invoices;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>List actions that ask first, contractors and service functions, through their windows' own handlers.</summary>
    [Collection("Database")]
    public class ContractorAndServiceJobTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Session.Open runs before each one; the
        /// injected fixture is not used here.
        /// </summary>
        public ContractorAndServiceJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        // Faktury › Zmiana › Zmiana statusu: the chosen invoice takes the status (the dialog cleared the list's selection first) and the list shows it
        [Fact]
        public void InvoiceStatusChangeReachesTheChosenInvoice()
        {
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item(), 1m, 10m));
            // A unique name keeps runs apart; the timer below picks the last entry of the dialog's
            // list, which the test expects to be this newly added status.
            string status = Session.Unique("Status");
            db.SqlNonQueryQ("INSERT INTO InvoiceStatus (Name, Flags, IsDefault) VALUES (@N, 0, 0)", new System.Data.SqlClient.SqlParameter("@N", status));
            // The finally block removes the status again even when an assertion fails, so the
            // status list does not grow from run to run.
            try
            {
                using (var list = new frmInvoices(RRM.Faktura))
                {
                    list.Show();
                    typeof(frmInvoices).GetMethod("frmDocuments_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { list, EventArgs.Empty });
                    var grid = Session.Field<DynamicGridCtrl>(list, "dgDocuments");
                    Session.Rows(list, "dgDocuments");
                    grid.SelectRowWithID(invoice);
                    // DoEvents lets pending window messages run, so the selection is in place
                    // before the menu handler reads it.
                    Application.DoEvents();
                    // The status dialog is modal and blocks the handler call. A WinForms timer
                    // ticks on the UI thread inside the dialog's message loop, so every 100 ms it
                    // sets the combo of the visible frmComboInput to its last item.
                    var combo = new Timer { Interval = 100 };
                    combo.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms)
                            if (f is Forms.Utils.frmComboInput && f.Visible)
                                ((ComboBox)f.Controls.Find("cmbItems", true)[0]).SelectedIndex = ((ComboBox)f.Controls.Find("cmbItems", true)[0]).Items.Count - 1;
                    };
                    combo.Start();
                    OrderInvoicePaymentJobTests.Answering(() => Session.Call(list, "mnuChangeStatus_Click", null, EventArgs.Empty));
                    // Disposing stops the timer, so it cannot touch dialogs opened by later tests.
                    combo.Dispose();
                    Assert.Equal(status, ((InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura)).GetInvoiceStatus(invoice));
                    var rows = Session.Rows(list, "dgDocuments");
                    // The invoice's row in the list has to show the new status as well, not only
                    // the database.
                    Assert.Equal(status, Session.Cell(rows, Session.RowWhere(rows, "IDInvoice", invoice), "Status"));
                }
            }
            finally
            {
                db.SqlNonQueryQ("DELETE FROM InvoiceStatus WHERE Name = @N", new System.Data.SqlClient.SqlParameter("@N", status));
            }
        }

        // Kontrahenci › Bilans kontrahenta › Historia: the history opens for the item of the chosen row (the row's ID was its row number)
        [Fact]
        public void ContractorBalanceHistoryOpensTheItemOfTheRow()
        {
            Session.Item("Bilans-inny");
            int item = Session.Item("Bilans-hist");
            int contractor = Session.Contractor("Bilans-hist");
            // A delivery of 3 units at 2.00 from the contractor gives it a row in the balance,
            // found below by its name.
            int pz = Session.Document(RRM.Dostawa, DateTime.Today, contractor, (item, 3, 2m));
            new DocumentDAO().SetDocumentNumber(pz, Session.Unique("PZ"));
            // The history window has to appear among the MDI children of Program.g_FormaGlowna, a
            // static shared by all tests, so the previous value is kept and restored in finally.
            frmMain previous = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                using (var form = new frmBilansKontrahenta())
                {
                    Program.g_FormaGlowna = main;
                    form.Show();
                    var rows = Session.Rows(form, "grdResults");
                    // The row is found by the contractor's name, and its ID cell is read as it is,
                    // whatever value it holds.
                    object id = Session.Cell(rows, Session.RowWhere(rows, "Kontrahent", ContractorDAO.Instance.GetContractor(contractor).Name), "ID");
                    // The handler gets that ID twice: as the event's row ID, converted to long,
                    // and as the only selected ID.
                    Session.Call(form, "mnuResults_BtnHistoryClicked", null, new GridToolbar.UI.GridToolbarEventArgs(Convert.ToInt64(id), new List<object> { id }));
                    // Single fails if no history window opened or if more than one did.
                    var history = main.MdiChildren.OfType<Forms.Articles.frmArticlesHistory>().Single();
                    Assert.Equal(item, Session.Field<int>(history, "m_articleID"));
                }
            }
            finally
            {
                Program.g_FormaGlowna = previous;
            }
        }

        // Kontrahenci › Odbiorcy › Usuń: a contractor on an order stays, and the message names the document
        [Fact]
        public void ContractorOnADocumentIsNotDeletedFromTheList()
        {
            var dao = new OrderDAO();
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("Usuń"), 1m);
            // The contractor is taken from the order itself, so the deletion targets one that
            // certainly has a document.
            int contractor = dao.GetDocument(new Logika.Model.Documents.DocumentID(order, RRM.ZamowienieOdOdbiorcy)).ContractorID;
            string number = Session.Unique("ZO");
            dao.SetDocumentNumber(order, number);
            using (var list = new Forms.Accounts.frmAccounts(true, false, false))
            {
                list.Show();
                // The messages shown during the delete are collected, and one of them has to
                // contain the order's number.
                var messages = SettingsAndServiceJobTests.Answering(() => Session.Call(list, "gtcCustomers_BtnDeleteRowClicked", null,
                    new GridToolbar.UI.GridToolbarEventArgs(contractor, new List<object> { contractor })));
                Assert.Contains(messages, m => m.Contains(number));
            }
            // This is checked after the window has closed: the contractor row is still there.
            Assert.True(ContractorDAO.Instance.Exists(contractor));
        }
    }
}
