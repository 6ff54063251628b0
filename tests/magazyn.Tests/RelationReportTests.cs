/*
 * Checks the relation reports against data each test creates for itself. Each test builds a sale
 * through Session: a delivery and a WZ issuing part of it. It then opens a report window, runs the
 * window's named reload method and finds its row by an ID column or by the item's name. The
 * invoice tests first link a sales invoice to the WZ with CreateRelation, so each of the two
 * invoice windows shows the other document's number. Every test passes its own prefix to the data
 * it creates, which keeps its rows apart in the shared database.
 */
using System;
using magazyn.Forms.Reports.Relations;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Relation reports: deliveries behind issues, and invoices linked with WZ documents
    /// through DocumentDAO.CreateRelation as the relations window links them.
    /// </summary>
    [Collection("Database")]
    public class RelationReportTests
    {
        public RelationReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>A WZ and a sales invoice linked to it.</summary>
        static (int wz, int fv) InvoicedSale(string prefix)
        {
            var sale = Session.Sale(prefix);
            // The invoice bills one line: 4 of the sold item at 9.
            int fv = Session.Invoice(RRM.Faktura, DateTime.Now, 1, (sale.item, 4m, 9m));
            // The link is stored from the invoice's side, with the invoice ID and type first and
            // the WZ second. Both the invoice-to-WZ and the WZ-to-invoice windows must read this
            // one link.
            DocumentDAOFactory.CreateDAO(RRM.Faktura).CreateRelation(fv, RRM.Faktura, sale.wz, RRM.Sprzedaz);
            return (sale.wz, fv);
        }

        static string Number(RRM type, int id)
        {
            // The number comes from the DAO of the document's own type, so the assertions compare
            // against the exact text the reports show.
            return DocumentDAOFactory.CreateDAO(type).GetNumber(id);
        }

        [Fact]
        public void IssueListsTheDeliveryItWasTakenFrom()
        {
            var sale = Session.Sale("RelPW");
            using (var form = new frmReceivedIssuedReport())
            {
                var t = Session.RunForm(form, "ReloadElements");
                var row = Session.RowWhere(t, "IDElementuRuchuMagazynowego", sale.line);
                // The sale issues 4 pieces bought at 5 and sold at 9, so the delivered value is 4
                // × 5 = 20 and the issued value is 4 × 9 = 36.
                Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość dostarczona")));
                Assert.Equal(36m, Convert.ToDecimal(Session.Cell(t, row, "Wartość wydana")));
            }
        }

        [Fact]
        public void DetailedLinksShowDeliveryAndIssueDocuments()
        {
            var sale = Session.Sale("RelPWD");
            using (var form = new frmReceivedIssuedDetailedReport())
            {
                var t = Session.RunForm(form, "ReloadElements");
                // This report is found by item name rather than ID, so the name is looked up from
                // the sale's item.
                var row = Session.RowWhere(t, "Towar", magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleName(sale.item));
                Assert.Equal(4m, Convert.ToDecimal(Session.Cell(t, row, "Ilość")));
                Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość dostawy")));
            }
        }

        [Fact]
        public void InvoiceListsItsWarehouseDocuments()
        {
            var s = InvoicedSale("RelFW");
            using (var form = new frmFVWZRelations())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDInvoice", s.fv);
                // Contains rather than Equal lets the column hold more than one warehouse document
                // number for the invoice.
                Assert.Contains(Number(RRM.Sprzedaz, s.wz), Convert.ToString(Session.Cell(t, row, "Dokumenty magazynowe")));
            }
        }

        [Fact]
        public void WarehouseDocumentListsItsInvoices()
        {
            var s = InvoicedSale("RelWF");
            using (var form = new frmWZFVRelations())
            {
                var t = Session.RunForm(form, "ReloadData");
                var row = Session.RowWhere(t, "IDRuchuMagazynowego", s.wz);
                Assert.Equal(Number(RRM.Faktura, s.fv), Convert.ToString(Session.Cell(t, row, "Faktury")));
            }
        }
    }
}
