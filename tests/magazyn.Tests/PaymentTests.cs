/*
 * Settles invoices and records cash and bank movements through PaymentDocumentManager and
 * CashDocDAO, as the payment forms do. NewInvoice builds a 24.60 gross invoice for a fresh
 * contractor. The tests check which payment document each invoice type and payment kind yields,
 * and that the invoice becomes paid. The cash test saves KP and KW documents directly and compares
 * the cash stock before and after. The MT940 tests write a statement to a temporary file, collect
 * the transactions the importer raises and then turn them into bank documents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport.Payments;
using magazyn.Logika.DataImport.Payments.Model;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>Payments and cash through PaymentDocumentManager / CashDocDAO as the payment forms call them.</summary>
    [Collection("Database")]
    public class PaymentTests
    {
        /// <summary>
        /// The invoice DAO, the cash DAO and the manager all come from the factories for one
        /// document type.
        /// </summary>
        private readonly InvoiceDAO m_invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
        private readonly CashDocDAO m_cashDao = (CashDocDAO)DocumentDAOFactory.CreateDAO(RRM.KasaPrzyjmie);
        /// <summary>
        /// The manager obtained for KasaPrzyjmie also serves bank and purchase payments. The tests
        /// below show PayForInvoices choosing the document type from the invoice and the payment
        /// kind.
        /// </summary>
        private readonly PaymentDocumentManager m_manager = (PaymentDocumentManager)DocumentManagerFactory.CreateManager(RRM.KasaPrzyjmie);

        public PaymentTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>An invoice of the type for a new contractor, 24.60 gross.</summary>
        private Invoice NewInvoice(RRM type)
        {
            int id = m_invDao.CreateDocument(type, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, InvoiceAlgorithms.Netto);
            m_invDao.SetDocumentAccount(id, Session.Contractor());
            // 2 units at 10.00 net and 12.30 gross each make the invoice 24.60 gross.
            Session.InvoiceLine(m_invDao, id, Session.Item(), 2, 10.00m, 12.30m);
            return (Invoice)m_invDao.GetDocument(id);
        }

        [Fact]
        public void CashReceiptSettlesASalesInvoice()
        {
            Invoice invoice = NewInvoice(RRM.Faktura);
            // Before any payment, the full 24.60 is left to be paid.
            Assert.Equal(24.60m, m_invDao.GetInvoicePaymentRealization(invoice.ID, invoice.Type));
            int kp = m_manager.PayForInvoices(PaymentDocumentManager.PayForInvoicesTypes.Cash, invoice);
            Assert.Equal(RRM.KasaPrzyjmie, m_cashDao.GetDocumentType(kp));
            Assert.Equal(invoice.ContractorID, m_cashDao.GetAccountID(kp));
            Assert.True(m_invDao.IsPaid(invoice.ID));
            // GetPaidInvoicesMap maps each invoice id to the amount the KP document settled on it,
            // here the whole 24.60.
            Assert.Equal(24.60m, m_cashDao.GetPaidInvoicesMap(kp)[invoice.ID]);
            // nothing left to pay: no second document
            Assert.Equal(-1, m_manager.PayForInvoices(PaymentDocumentManager.PayForInvoicesTypes.Cash, invoice));
        }

        [Fact]
        public void BankReceiptSettlesASalesInvoice()
        {
            Invoice invoice = NewInvoice(RRM.Faktura);
            int bp = m_manager.PayForInvoices(PaymentDocumentManager.PayForInvoicesTypes.Bank, invoice);
            // A sales invoice paid by bank yields a BP, where cash yields a KP.
            Assert.Equal(RRM.BankPrzyjmie, m_cashDao.GetDocumentType(bp));
            Assert.True(m_invDao.IsPaid(invoice.ID));
        }

        [Fact]
        public void PurchaseInvoicesArePaidOutByCashOrBank()
        {
            Invoice cash = NewInvoice(RRM.FakturaZakupowa);
            int kw = m_manager.PayForInvoices(PaymentDocumentManager.PayForInvoicesTypes.Cash, cash);
            // A purchase invoice paid in cash yields a KW, an outgoing document, and by bank a BW.
            Assert.Equal(RRM.KasaWyda, m_cashDao.GetDocumentType(kw));
            Assert.True(m_invDao.IsPaid(cash.ID));

            Invoice bank = NewInvoice(RRM.FakturaZakupowa);
            int bw = m_manager.PayForInvoices(PaymentDocumentManager.PayForInvoicesTypes.Bank, bank);
            Assert.Equal(RRM.BankWyda, m_cashDao.GetDocumentType(bw));
            Assert.True(m_invDao.IsPaid(bank.ID));
        }

        [Fact]
        public void CashReportShowsCashInAndOutAndTheStock()
        {
            // The report window starts one second back. when lies one minute ahead, so documents
            // dated DateTime.Now fall inside both the stock date and the report window.
            DateTime from = DateTime.Now.AddSeconds(-1);
            DateTime when = DateTime.Now.AddMinutes(1);
            var numbers = new List<string>();
            // The stock is read before and after, so earlier rows in the shared database do not
            // matter. +100 in and −30 out give before + 70.
            decimal before = m_cashDao.GetCashStock(when, Magazyny.AktualnyMagazyn.Id, true);
            foreach (var entry in new[] { new { Type = RRM.KasaPrzyjmie, Amount = 100m }, new { Type = RRM.KasaWyda, Amount = 30m } })
            {
                PaymentDocument doc = new PaymentDocument();
                doc.ID = -1;
                doc.Type = entry.Type;
                doc.WarehouseID = Magazyny.AktualnyMagazyn.Id;
                doc.Date = DateTime.Now;
                // The number is generated for the document's type and kept, because it is how the
                // rows are found in the report below.
                doc.Number = Logika.NumberGenerators.DocumentNumeration.DocumentNumberManager.Instance.GenerateNumberMCA(entry.Type);
                doc.Remarks = "";
                doc.Amount = entry.Amount;
                m_cashDao.SaveDocument(doc);
                numbers.Add(doc.Number);
            }
            Assert.Equal(before + 70m, m_cashDao.GetCashStock(when, Magazyny.AktualnyMagazyn.Id, true));

            // the report's query as frmCashReport binds it, no points of sale
            var report = new DataTable();
            using (SqlConnection connection = db.GetConnection())
            using (var command = new SqlCommand(db.R("Raporty.CashReport.sql").Replace("@POSIDS", "0"), connection))
            {
                command.Parameters.AddRange(new[] { new SqlParameter("@DateFrom", from), new SqlParameter("@DateTo", when),
                    new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID),
                    new SqlParameter("@IsPointOfSalesActive", false) });
                new SqlDataAdapter(command).Fill(report);
            }
            Assert.Equal(100m, report.Select("[Numer dokumentu] = '" + numbers[0] + "'").Single()["Kwota"]);
            // The KW was saved with a positive Amount of 30 but appears as −30, so the report
            // gives outgoing cash a negative sign.
            Assert.Equal(-30m, report.Select("[Numer dokumentu] = '" + numbers[1] + "'").Single()["Kwota"]);
        }

        [Fact]
        public void Mt940StatementBecomesBankDocuments()
        {
            // The statement is written to a temporary file because DoImport takes a path. The
            // importer raises BankOperationReadEvent once for each :61: transaction, and the
            // handler collects them in order.
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] {
                ":20:MT940",
                ":25:/PL61109010140000071219812874",
                ":28C:1",
                ":60F:C240115PLN000000001000,00",
                ":61:2401150115CN123,45NTRFNONREF",
                ":86:020~20Zaplata FV 1/2024~32Firma ABC",
                ":61:2401150115DN20,00NTRFNONREF",
                ":86:020~20Oplata",
                ":62F:C240115PLN000000001103,45" });
            var transactions = new List<BankTransaction>();
            var importer = new Mt940Importer();
            importer.BankOperationReadEvent += (s, t) => transactions.Add(t);
            importer.DoImport(file);
            File.Delete(file);
            // CN123,45 is a credit and DN20,00 a debit, giving +123.45 and −20.00. The :61: lines
            // carry no currency, so PLN must come from the balance lines.
            Assert.Equal(2, transactions.Count);
            Assert.Equal(123.45m, transactions[0].AmountWithSign);
            Assert.Equal(-20.00m, transactions[1].AmountWithSign);
            Assert.Equal("PLN", transactions[0].Currency);

            int account = Session.Contractor();
            int currency = Ustawienia.DefaultCurrency.ID;
            // Before import no document exists for this transaction, contractor and currency.
            // After ImportBankTransaction the same check returns true, so an already imported
            // statement line can be recognised.
            Assert.False(m_manager.ExistsPaymentForBankTransaction(transactions[0], account, currency));
            int bp = m_manager.ImportBankTransaction(transactions[0], account, currency);
            int bw = m_manager.ImportBankTransaction(transactions[1], account, currency);
            Assert.Equal(RRM.BankPrzyjmie, m_cashDao.GetDocumentType(bp));
            Assert.Equal(RRM.BankWyda, m_cashDao.GetDocumentType(bw));
            // the same line of the next statement is known
            Assert.True(m_manager.ExistsPaymentForBankTransaction(transactions[0], account, currency));
        }

        // MT940 over the year end: a booking in January of a December value date is in the new year; a reversal of a
        // credit (RC) is a debit, and a line that ends with its code is read
        [Fact]
        public void Mt940StatementReadsTheYearEndAndAReversal()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] {
                ":20:MT940",
                ":25:/PL61109010140000071219812874",
                ":28C:1",
                ":60F:C231231PLN000000001000,00",
                ":61:2312310102CN123,45NTRFNONREF",
                ":86:020~20Zaplata FV 2/2023",
                ":61:2312310102RCN50,00NTRF",
                ":86:020~20Zwrot",
                ":62F:C240102PLN000000001073,45" });
            var transactions = new List<BankTransaction>();
            var importer = new Mt940Importer();
            importer.BankOperationReadEvent += (s, t) => transactions.Add(t);
            importer.DoImport(file);
            File.Delete(file);
            Assert.Equal(2, transactions.Count);
            Assert.Equal(new DateTime(2024, 1, 2), transactions[0].BookDate);
            Assert.Equal(-50m, transactions[1].AmountWithSign);
            Assert.Equal("NTRF", transactions[1].OperationCode);
        }
    }
}
