/*
 * Builds cash and bank payment documents (receipts and disbursements) for invoices and imported
 * bank transactions, and opens the edit forms for them. CreatePaymentDocumentForm flips the
 * amount's sign for purchase invoices, then hands off to the cash or bank form builder, which
 * picks a receipt or a disbursement by sign and permission. PayForInvoices takes its header from
 * the first invoice, finds the sign from the first non-zero outstanding amount, gets the type from
 * GetPmtDocType, sums the matching invoices and saves them with a per-invoice amount map. Bank
 * transactions are saved directly; a SQL lookup can check for an equal document first.
 */
using magazyn.Forms.Documents.Payments;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.DataImport.Payments.Model;
using magazyn.Logika.Helpers;

namespace magazyn.Logika.Managers.Documents
{
    /// <summary>
    /// Implementacja logiki dokumentów KP,KW,BP,BW.
    /// </summary>
    public class PaymentDocumentManager : DocumentManager
    {      
        /// <summary>
        /// Tells PayForInvoices how to choose cash or bank: Auto asks the DAO whether the first
        /// invoice is paid in cash, and Cash or Bank forces the choice.
        /// </summary>
        internal enum PayForInvoicesTypes
        {
            Auto = -1,
            Cash = 1,
            Bank = 0
        }

        /// <summary>
        /// Obiekt słuzący do persystencji dokumentów KP i BP i wydań z kasy.
        /// </summary>
        public CashDocDAO PaymentDocDAO
        {
            // Casts the base manager's DAO, so an InvalidCastException is thrown if the manager
            // was built with a DAO of another type.
            get { return (CashDocDAO)Dao; }
        }

        /// <summary>
        /// Obiekt służący do persystencji, płatności.
        /// </summary>
        private InvoiceDAO m_invDAO = new InvoiceDAO();

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="docType">Typ dokumentu.</param>
        public PaymentDocumentManager(RRM docType) : base(docType)
        { }


        /// <summary>
        /// Stworzenie nowego formatki dokumentu KP z wydaniem za fakturę w postaci KP lupb KW.
        /// </summary>
        /// <param name="paymentRealization">Typ płatności.</param>
        /// <param name="relatedInvoiceID">Id faktury.</param>
        /// <returns>Formatka dokumentów KP/KW.</returns>
        public frmCashDocEdit CreateCashDocumentForm(decimal paymentRealization, int relatedInvoiceID)
        {
            // A positive amount opens a cash receipt and a negative one a cash disbursement, each
            // only if the user holds that permission; zero, or a missing permission, yields null.
            if (paymentRealization > 0 && PermissionsDAO.Instance.IsOperationAllowed("Dodaj KP"))
                return new frmCashDocEdit(RRM.KasaPrzyjmie,relatedInvoiceID);
            else if (paymentRealization < 0 && PermissionsDAO.Instance.IsOperationAllowed("Dodaj KW"))
                return new frmCashDocEdit(RRM.KasaWyda,relatedInvoiceID);
            return null;
        }

        /// <summary>
        /// Stworzenie nowego formatki dokumentu BP z wydaniem za fakturę w postaci BP lub BW.
        /// </summary>
        /// <param name="paymentRealization">Typ płatności.</param>
        /// <param name="relatedInvoiceID">Id faktury.</param>
        /// <returns>Formatka dokumentów BP/BW.</returns>
        public frmBankDocEdit CreateBankDocumentForm(decimal paymentRealization, int relatedInvoiceID)
        {
            // Same sign and permission rule as the cash variant, but the bank form takes an array
            // of invoice IDs, so the single ID is wrapped in one.
            if (paymentRealization > 0 && PermissionsDAO.Instance.IsOperationAllowed("Dodaj BP"))
                return new frmBankDocEdit(RRM.BankPrzyjmie,new int[] { relatedInvoiceID });
            else if (paymentRealization < 0 && PermissionsDAO.Instance.IsOperationAllowed("Dodaj BW"))
                return new frmBankDocEdit(RRM.BankWyda,new int[] { relatedInvoiceID });  
            return null;
        }


        /// <summary>
        /// Stworzenie dokumentu płatności w postaci KP, KW, BP, BW  w zależności od typu dokumentu i wysokości płatności na fv.
        /// </summary>
        /// <param name="isCash">Czy gotówka.</param>
        /// <param name="paymentRealization">Wartość płatności.</param>
        /// <param name="relatedInvoiceID">Id faktury.</param>
        /// <returns>Formatka dojecia KP,KW,BP,BW.</returns>
        public frmCashDocEdit CreatePaymentDocumentForm(bool isCash, decimal paymentRealization, int relatedInvoiceID)
        {
            // For purchase invoices the amount is negated, so money owed to a supplier becomes a
            // disbursement; for example 200 outstanding on a purchase becomes -200 and leads to KW
            // or BW.
            if (new InvoiceDAO().GetDocumentType(relatedInvoiceID).IsPurchaseRecord())
                paymentRealization *= -1;

            if (isCash)
                return CreateCashDocumentForm(paymentRealization, relatedInvoiceID);
            else
                return CreateBankDocumentForm(paymentRealization, relatedInvoiceID);
        }


        /// <summary>
        /// Wygeneruj płatność w postaci KP lub KW lub BP lub BW v0.Niektóre sprawdzania wykonywane po stronie procedury.
        /// </summary>
        /// <param name="invoices">Faktury do rozliczenia.</param>
        /// <returns>Id dokumentu płatności.</returns>
        internal int PayForInvoices(params Invoice[] invoices)
        {
            // Auto defers the cash-or-bank choice to the payment form of the first invoice.
            return PayForInvoices(PayForInvoicesTypes.Auto, invoices);
        }

        /// <summary>
        /// Generowanie dokumentu KP/KW/BP/BW dla wskazanych faktur.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="invoices">Faktury do rozliczenia.</param>
        /// <returns>Id dokumentu płatności.</returns>
        internal int PayForInvoices(PayForInvoicesTypes type, params Invoice[] invoices)
        {
            // Returns -1 for an empty list; the same value is returned when nothing is left to
            // pay.
            if(invoices.Length == 0)
                return -1;
            
            // Maps invoice ID to the absolute amount settled by this document; it is passed to
            // SaveDocument so each invoice is linked to its share.
            Dictionary<int, decimal> invoiceRealization = new Dictionary<int, decimal>();

            PaymentDocument doc = new PaymentDocument();
            

            doc.Date = DateTime.Now;
            // Warehouse, currency, contractor and, later, company and type all come from the first
            // invoice, so it decides which of the rest can be included.
            doc.WarehouseID = invoices[0].WarehouseID;
            doc.CurrencyID = invoices[0].CurrencyID;
            
            doc.UserID = Ustawienia.IdUzytkownika ;
            doc.ContractorID = invoices[0].ContractorID;
        
            int sign = 0;

            foreach (Invoice inv in invoices)
            {

                // The first invoice with a non-zero outstanding amount fixes the document's
                // direction; invoices after it with the opposite sign are left out in the second
                // loop.
                decimal realization = m_invDAO.GetInvoicePaymentRealization(inv.ID,inv.Type);

                if (realization != 0)
                {
                    sign = Math.Sign(realization);
                    break;
                }

            }

            // All invoices are already settled, so no document is created.
            if (sign == 0)
                return -1;


            #region Okreslanie, czy dokument ma byc kasa, czy bank 
            bool isCashDocument = true;
            
            if (type == PayForInvoicesTypes.Auto)
                isCashDocument = m_invDAO.IsCashPayment(invoices[0].ID);
            else
                isCashDocument = type == PayForInvoicesTypes.Cash ? true : false;

            #endregion

            // sign is passed as the amount: for a sales invoice sign 1 with cash gives
            // KasaPrzyjmie, while for a purchase invoice sign 1 is negated and with bank gives
            // BankWyda.
            doc.Type = GetPmtDocType(invoices[0].Type.IsPurchaseRecord(), sign, isCashDocument);

            // The number is drawn before the document is saved, so it is used up even if the save
            // later fails.
            doc.Number = DocumentNumberManager.Instance.GenerateNumber(doc.Type, invoices[0].CompanyID);

            foreach (Invoice inv in invoices)
            {
                // Invoices in another currency or warehouse than the first one are skipped without
                // notice.
                if (inv.CurrencyID == doc.CurrencyID && inv.WarehouseID == doc.WarehouseID)
                {
                    decimal paymentRealization = m_invDAO.GetInvoicePaymentRealization(inv.ID,inv.Type);

                    // The amount is read again per invoice; zero amounts and amounts opposite to
                    // the chosen sign are excluded. Example: amounts 100, -30 and 50 with sign 1
                    // give a document of 150 for two invoices.
                    if ( paymentRealization != 0 && Math.Sign(paymentRealization) == sign)
                    {
                        doc.Amount += Math.Abs(paymentRealization);
                        // Remark entries are separated by a new line, and each entry ends with a
                        // semicolon.
                        if (!Str.IsEmpty(doc.Remarks))
                            doc.Remarks += Environment.NewLine;
                        doc.Remarks += GenerateRemarks(inv.ID) + ";";

                        // Each invoice ID may appear only once among the matching invoices,
                        // because a repeated key makes Dictionary.Add throw an ArgumentException.
                        invoiceRealization.Add(inv.ID, Math.Abs(paymentRealization));
                    }




                }
            }

            // The ID from the save is then used to raise the saved-document event, so event
            // handlers run only after persistence.
            doc.ID = PaymentDocDAO.SaveDocument(doc, invoiceRealization);
            DocumentEventManager.Instance.DocumentSaved(doc.ID, doc.Type);
            return doc.ID;
        }

        /// <summary>
        /// Builds a remark from the translated document type name and the invoice number, or
        /// returns an empty string when the invoice no longer exists.
        /// </summary>
        internal string GenerateRemarks(int invID)
        {

            if (!m_invDAO.Exists(invID))
                return "";

            RRM invType = m_invDAO.GetDocumentType(invID);
            return T.R(DocumentTypeManager.Instance[invType].Name) + " " + m_invDAO.GetNumber(invID);
        }

        /// <summary>
        /// Określenie typu dokumentu płatności.
        /// </summary>
        /// <param name="isPurchaseRecord">Czy za faktura zakupu.</param>
        /// <param name="paymentRealization">Realizacja platności.</param>
        /// <param name="isCashDocument">Czy gotówka.</param>
        /// <returns></returns>
        public RRM GetPmtDocType(bool isPurchaseRecord, decimal paymentRealization, bool isCashDocument)
        {

            // A purchase flips the sign first, so a positive amount on a purchase invoice means
            // paying out.
            if (isPurchaseRecord)            
                paymentRealization *= -1;

            // Zero counts as incoming, so a zero amount gives a receipt type (BP or KP).
            if (paymentRealization >= 0)
            {
                if (!isCashDocument)
                    return RRM.BankPrzyjmie;
                else
                    return RRM.KasaPrzyjmie;
            }
            else
            {
                if (!isCashDocument)
                    return RRM.BankWyda;
                else
                    return RRM.KasaWyda;
            }


        }



        public void MonitUpdateInvoiceStatusBasedOnPaymentDocuments()
        {
            // Asks nothing if the option is already on or if the user earlier chose to remember an
            // answer.
            if (Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments || Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocumentsMonit)
                return;

            ComplexDialogResult result = MsgBox.ShowQuestionRC("Status płatności na rozliczanych dokumentach nie zostanie automatycznie zaktualizowany. Czy włączyć ustawianie statusu płatności na podstawie ewidencji płatności?");
            // The remember flag is saved whatever the answer, so after a remembered "No" the
            // question is not shown again.
            if (result.RememberChoice)
            {
                Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocumentsMonit = true;
                Ustawienia.ZapiszUstawienie(Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocumentsMonit,"UpdateFVStatusBasedOnKPDocsMonit");
            }

            // Enabling the option saves it and reloads the document event triggers so that the new
            // setting applies.
            if (result.DialogResult == DialogResult.Yes)
            {
                Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments = true;
                Ustawienia.ZapiszUstawienie(Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments,"UpdateFVStatusBasedOnKPDocs");
                DocumentEventManager.Instance.ReloadTriggers();
            }

        }
        
        /// <summary>
        /// A bank receipt is created unless the signed amount is negative, in which case the type
        /// becomes a disbursement; the amount itself comes from transaction.Amount.
        /// </summary>
        internal int ImportBankTransaction(BankTransaction transaction, int accountID, int currencyID)
        {
            PaymentDocument doc = new PaymentDocument();
            doc.Type = RRM.BankPrzyjmie;

            if (transaction.AmountWithSign < 0)
                doc.Type = RRM.BankWyda;

            // The document goes to the current warehouse and the current user, with the bank
            // booking date as its date and the transaction details as remarks.
            doc.WarehouseID = Magazyny.AktualnyMagazyn.Id;
            doc.UserID = Ustawienia.IdUzytkownika;
            doc.Date = transaction.BookDate;
            doc.Number = DocumentNumberManager.Instance.GenerateNumberMCA(doc.Type);
            doc.Remarks = transaction.Details;
            doc.Amount = transaction.Amount;
            doc.ContractorID = accountID;
            doc.CurrencyID = currencyID;
            // Saved without an invoice map, so the imported payment is not linked to any invoice.
            return PaymentDocDAO.SaveDocument(doc);
        }

        internal bool ExistsPaymentForBankTransaction(BankTransaction transaction, int accountID,int currID)
        {
            // The direction is taken from transaction.Sign, and the SQL then matches type,
            // account, currency, amount, details, booking date and current warehouse.
            RRM docType = RRM.BankPrzyjmie;
            if (transaction.Sign < 0)
                docType = RRM.BankWyda;
            int res = db.SqlInt("CashDocuments.ExistsPayment.sql", db.Par("@Type", docType), db.Par("@AccountID", accountID),
                db.Par("@CurrencyID", currID), db.Par("@Amount", transaction.Amount), db.Par("@Remarks", transaction.Details),
                db.Par("@Date", transaction.BookDate), db.Par("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
            // The query returns -1 on a database error, which is passed to ExceptionHelper with
            // the last database message; a result of exactly 1 means a matching document exists.
            if (res == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return res == 1;
        }

    }
}
