/*
 * Creates invoices, receipts, corrections, proformas and advance invoices through InvoiceDAO and
 * InvoiceManager, then checks their types, the links between documents and their totals. One line
 * of 2 × 10.00 net at 23% gives 20.00 net, 4.60 VAT and 24.60 gross throughout. Two tests open
 * windows: the invoice editor, and the GUI tester, which runs one of its own cases while a timer
 * answers its message boxes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>Invoices and receipts through InvoiceDAO / InvoiceManager as the editors call them.</summary>
    [Collection("Database")]
    public class InvoiceTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so Session.Open runs before each one.
        /// </summary>
        public InvoiceTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>
        /// DocumentDAOFactory returns the DAO for the document type; the tests need its InvoiceDAO
        /// methods, hence the cast.
        /// </summary>
        private static InvoiceDAO Dao(RRM type)
        {
            return (InvoiceDAO)DocumentDAOFactory.CreateDAO(type);
        }

        /// <summary>A document of the type with one line: 2 x 10.00 net / 12.30 gross at 23%.</summary>
        private static int NewInvoice(RRM type, InvoiceAlgorithms alg)
        {
            InvoiceDAO dao = Dao(type);
            int id = dao.CreateDocument(type, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, alg);
            dao.SetDocumentAccount(id, Session.Contractor());
            Session.InvoiceLine(dao, id, Session.Item(), 2, 10.00m, 12.30m);
            return id;
        }

        [Fact]
        public void SalesInvoiceSumsNetVatAndGrossOfItsLines()
        {
            int id = NewInvoice(RRM.Faktura, InvoiceAlgorithms.Netto);
            var invoice = (Invoice)Dao(RRM.Faktura).GetDocument(id);
            Assert.Equal(RRM.Faktura, invoice.Type);
            Assert.Equal(20.00m, invoice.NetValueDC);
            // The VAT is 20.00 × 23% = 4.60, and the gross is 20.00 + 4.60 = 24.60.
            Assert.Equal(4.60m, invoice.VatValueDC);
            Assert.Equal(24.60m, invoice.GrossValueDC);
        }

        [Fact]
        public void ReceiptTakesItsGrossFromTheLines()
        {
            InvoiceDAO dao = Dao(RRM.Paragon);
            // No algorithm is passed here; the next assertion expects a receipt to default to
            // gross.
            int id = dao.CreateDocument(RRM.Paragon, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Assert.Equal((int)InvoiceAlgorithms.Brutto, ((Invoice)dao.GetDocument(id)).Algorithm);
            Session.InvoiceLine(dao, id, Session.Item(), 1, 10.00m, 12.30m);
            Assert.Equal(12.30m, dao.GetGrossValue(id, InvoiceValueTypes.Absolut));
            // The net follows from the gross: 12.30 / 1.23 = 10.00.
            Assert.Equal(10.00m, dao.GetNetValue(id));
        }

        [Fact]
        public void InvoiceCorrectionStartsFromTheCorrectedInvoice()
        {
            int id = NewInvoice(RRM.Faktura, InvoiceAlgorithms.Netto);
            bool isNew;
            // isNew reports whether a new correction was made, and for a first correction it has
            // to be true.
            int corrID = new InvoiceManager(RRM.KorektaFaktury).CreateInvoiceCorrection(id, out isNew);
            InvoiceDAO dao = Dao(RRM.KorektaFaktury);
            Assert.True(isNew);
            Assert.Equal(RRM.KorektaFaktury, dao.GetDocumentType(corrID));
            Assert.Equal(id, dao.GetRelatedInvoice(corrID));
            // The correction starts with a copy of the invoice's one line, so its absolute gross
            // is 24.60, and its difference to the invoice stays 0 until a line changes.
            Assert.Single(dao.GetInvoiceElements(corrID));
            Assert.Equal(24.60m, dao.GetGrossValue(corrID, InvoiceValueTypes.Absolut));
            Assert.Equal(0m, dao.GetGrossValue(corrID, InvoiceValueTypes.Diff));
            // the next correction is made from this one
            Assert.Equal(corrID, dao.FindLastCorrectionForInvoice(id, RRM.Faktura));
        }

        [Fact]
        public void ReceiptCorrectionIsAReceiptCorrection()
        {
            InvoiceDAO dao = Dao(RRM.Paragon);
            int id = dao.CreateDocument(RRM.Paragon, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Session.InvoiceLine(dao, id, Session.Item(), 1, 10.00m, 12.30m);
            bool isNew;
            int corrID = new InvoiceManager(RRM.KorektaParagonu).CreateInvoiceCorrection(id, out isNew);
            Assert.Equal(RRM.KorektaParagonu, dao.GetDocumentType(corrID));
            Assert.Equal(12.30m, dao.GetGrossValue(corrID, InvoiceValueTypes.Absolut));
        }

        [Fact]
        public void ProformaTurnsIntoASalesInvoice()
        {
            int id = NewInvoice(RRM.FakturaProforma, InvoiceAlgorithms.Netto);
            InvoiceDAO dao = Dao(RRM.FakturaProforma);
            // The proforma is turned into a document of the given type, and the new invoice has to
            // keep the proforma's company and total.
            int invID = dao.GenerateInvoiceFromProforma(id, RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Assert.Equal(RRM.Faktura, dao.GetDocumentType(invID));
            Assert.Equal(dao.GetCompanyID(id), dao.GetCompanyID(invID));
            Assert.Equal(24.60m, dao.GetGrossValue(invID, InvoiceValueTypes.Absolut));
        }

        [Fact]
        public void AdvanceInvoiceStartsAChain()
        {
            InvoiceDAO dao = Dao(RRM.FakturaZaliczkowa);
            // Passing -1 as the previous invoice starts a new chain; the next call passes this ID
            // to add a link to it.
            int id = dao.CreateAdvanceInvoice(-1, RRM.FakturaZaliczkowa, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Assert.Equal(RRM.FakturaZaliczkowa, dao.GetDocumentType(id));
            int nextID = dao.CreateAdvanceInvoice(id, RRM.FakturaZaliczkowa, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // GetLastAdvanceInvoice has to return the newest invoice made from the chain's start.
            Assert.Equal(nextID, dao.GetLastAdvanceInvoice(id));
        }

        [Fact]
        public void PurchaseInvoiceAndItsCorrection()
        {
            int id = NewInvoice(RRM.FakturaZakupowa, InvoiceAlgorithms.Netto);
            InvoiceDAO dao = Dao(RRM.FakturaZakupowa);
            Assert.Equal(RRM.FakturaZakupowa, dao.GetDocumentType(id));
            Assert.Equal(24.60m, dao.GetGrossValue(id, InvoiceValueTypes.Absolut));
            bool isNew;
            int corrID = new InvoiceManager(RRM.KorektaFakturyZakupowej).CreateInvoiceCorrection(id, out isNew);
            Assert.Equal(RRM.KorektaFakturyZakupowej, dao.GetDocumentType(corrID));
            Assert.Equal(id, dao.GetRelatedInvoice(corrID));
        }

        [Fact]
        public void InvoiceEditorListsTheLinesOfTheInvoice()
        {
            int item = Session.Item("FV-E");
            int id = Session.Invoice(RRM.Faktura, System.DateTime.Today, Session.Vat23, (item, 2m, 10m));
            using (var form = new magazyn.Forms.Documents.Invoices.frmInvoiceEdit(RRM.Faktura, id, false))
            {
                // The form is run through ReloadElements and its table is read; Assert.Single
                // below requires exactly one row.
                var t = Session.RunForm(form, "ReloadElements", dates: null);
                Assert.Equal(2m, System.Convert.ToDecimal(Session.Cell(t, Assert.Single(t.Rows), "Ilość")));
            }
        }

        /// <summary>
        /// Ctrl+Alt+T › Tester › "Podwójny numer faktury": two invoices made at once from one WZ under one number;
        /// dbo.GenerateInvoiceFromWZ refuses the second as a duplicate (state 2), so the number is on one invoice only.
        /// Other sessions' rows in dbo.Parameters (the element lists InvoiceDAO leaves there) make each call long
        /// enough for the two to overlap every time.
        /// </summary>
        [Fact]
        public void GuiTesterCaseDuplicateInvoiceNumberPasses()
        {
            // The filler rows go under their own GUID, which finally deletes, so only this test's
            // rows are removed.
            var other = new System.Data.SqlClient.SqlParameter("@G", Session.Unique("inne"));
            // Each INSERT doubles the GUID's rows: 1, 2, 4 and so on. Since 2^17 = 131072 is still
            // below 200000, one more step runs, ending at 262144 rows.
            db.SqlNonQueryQ("INSERT INTO Parameters (GUID, IntParam, DecParam) VALUES (@G, 0, 0); WHILE (SELECT COUNT(*) FROM Parameters WHERE GUID = @G) < 200000 " +
                "INSERT INTO Parameters (GUID, IntParam, DecParam) SELECT GUID, IntParam, DecParam FROM Parameters WHERE GUID = @G", other);
            try { Assert.Equal("TEST PASSED.", RunTesterCase("Podwójny numer faktury")); }
            finally { db.SqlNonQueryQ("DELETE FROM Parameters WHERE GUID = @G", new System.Data.SqlClient.SqlParameter("@G", other.Value)); }
        }

        /// <summary>The GUI tester (Ctrl+Alt+T) with one case ticked and "Testuj wybrane" pressed, its boxes answered OK: the case's log.</summary>
        internal static string RunTesterCase(string name)
        {
            // The tester reads its cases from test-config.xml.
            using (var tester = new magazyn.Tests.Base.frmTester("test-config.xml"))
            {
                tester.Show();
                System.Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
                // all is declared as null first so that the lambda can call itself; it lists each
                // node followed by all of its descendants, at every depth.
                all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
                // Single throws if the name appears nowhere in the tree, or appears more than
                // once.
                var node = all(Session.Field<TreeView>(tester, "tvTests").Nodes).Single(n => n.Text == name);
                node.Checked = true;
                // The timer answers OK to the boxes the case shows, and it is stopped in finally
                // even if the run throws.
                var timer = MasterDataJobTests.Answer(new List<string>(), null, DialogResult.OK);
                try { Session.Call(tester, "btnTest_Click", tester, System.EventArgs.Empty); }
                finally { timer.Stop(); }
                // The case's log is kept in the node's Tag, as NodeData.
                return ((magazyn.Tests.Base.NodeData)node.Tag).Log;
            }
        }
    }
}
