/*
 * Holds an invoice-type document on top of Document: payment, fiscal-printer, currency and value
 * fields, plus PEF and KSeF electronic-invoice state. Many numeric fields start at -1, and the
 * fiscal print date starts at db.ERROR_DATE, to mark them as unset. The read-only members test
 * these markers: IsFiscalReceiptPrinted, the two currency checks and the fallback chain in
 * VatCurrencyID. KSeF properties have internal setters, so only code in this assembly changes
 * them. CanSendToKsef and IsSentToKsef are derived from KsefStatus.
 */
using magazyn.Logika;
using magazyn.Logika.Helpers;
using System;
using magazyn;
using magazyn.Logika.Model;
using magazyn.Logika.DAO;
using magazyn.Commons.Enums;

namespace magazyn.Logika.Model.Documents.Invoices
{
    public class Invoice : Document
    {
        private int m_correctionID = -1;
        public int CorrectionID
        {
            get { return m_correctionID; }
            set { m_correctionID = value; }
        }

        private int m_paymentTypeID;
        public int PaymentTypeID
        {
            get { return m_paymentTypeID; }
            set { m_paymentTypeID = value; }
        }


        DateTime m_paymentDate;
        public DateTime PaymentDate
        {
            get { return m_paymentDate; }
            set { m_paymentDate = value; }
        }


        string m_invoiceStatus;
        public string InvoiceStatus
        {
            get { return m_invoiceStatus; }
            set { m_invoiceStatus = value; }
        }



        DateTime m_issuedDate;
        public DateTime IssuedDate
        {
            get { return m_issuedDate; }
            set { m_issuedDate = value; }
        }

        private int m_algorithm;
        public int Algorithm
        {
            get { return m_algorithm; }
            set { m_algorithm = value; }
        }

        /// <summary>
        /// Advance, the three value fields and Paid start at -1, which keeps them apart from a real
        /// amount of zero.
        /// </summary>
        private decimal m_advance = -1;
        public decimal Advance
        {
            get { return m_advance; }
            set { m_advance = value; }
        }

        private int m_advanceID = -1;
        public int AdvanceID
        {
            get { return m_advanceID; }
            set { m_advanceID = value; }
        }

        /// <summary>
        /// db.ERROR_DATE marks a document that has not been fiscally printed;
        /// IsFiscalReceiptPrinted compares against this value.
        /// </summary>
        private DateTime m_fiscalPrintDate = db.ERROR_DATE;
        public DateTime FiscalPrintDate
        {
            get { return m_fiscalPrintDate; }
            set { m_fiscalPrintDate = value; }
        }

        private int m_fiscalPrintNumber = -1;
        public int FiscalPrintNumber
        {
            get { return m_fiscalPrintNumber; }
            set { m_fiscalPrintNumber = value; }
        }

        private int m_fiscalPrinterID = -1;
        public int FiscalPrinterID
        {
            get { return m_fiscalPrinterID; }
            set { m_fiscalPrinterID = value; }
        }

        private string m_fiscalECUniqueNr = "";
        public string FiscalECUniqueNr
        {
            get { return m_fiscalECUniqueNr; }
            set { m_fiscalECUniqueNr = value; }
        }

        private int m_vatCurrencyID = -1;

        /// <summary>
        /// Falls back in order: the explicit VAT currency, then CurrencyID, then
        /// Ustawienia.DefaultCurrency.ID. For example, an unset VAT currency with CurrencyID 3
        /// returns 3; with both unset, it returns the default currency's ID.
        /// </summary>
        public int VatCurrencyID
        {
            get 
            {
                if (m_vatCurrencyID != -1)
                    return m_vatCurrencyID;

                if (CurrencyID != -1)
                    return CurrencyID;

                return Ustawienia.DefaultCurrency.ID; 

                
            }
            set { m_vatCurrencyID = value; }
        }

        private int m_vatCurrencyRateID = -1;

        public int VatCurrencyRateID
        {
            get { return m_vatCurrencyRateID; }
            set { m_vatCurrencyRateID = value; }
        }


        private decimal m_grossValue = -1;

        public decimal GrossValue
        {
            get { return m_grossValue; }
            set { m_grossValue = value; }
        }
        private decimal m_netValue = -1;

        public decimal NetValue
        {
            get { return m_netValue; }
            set { m_netValue = value; }
        }

        private decimal m_vatValue = -1;

        public decimal VatValue
        {
            get { return m_vatValue; }
            set { m_vatValue = value; }
        }

        public decimal NetValueDC { get; set; }

        public decimal VatValueDC { get; set; }

        public decimal GrossValueDC { get; set; }

        public bool BlockValueCalculation { get; set; }

        private decimal m_paid = -1;

        public decimal Paid
        {
            get { return m_paid; }
            set { m_paid = value; }
        }


        public Invoice()
        {
        }

        /// <summary>
        /// Any type other than RRM.Paragon returns false without checking the date.
        /// </summary>
        public bool IsFiscalReceiptPrinted()
        {
            if(Type != RRM.Paragon)
                return false;
            return m_fiscalPrintDate != db.ERROR_DATE;
        }

        public bool IsForeignCurrencyInvoice 
        {
            get
            {
                // Always false while Ustawienia.UseCurrenciesOnInvoicesAndOrders is off. Otherwise
                // it is true only when CurrencyID is set and differs from the default currency, so
                // CurrencyID -1 gives false.
                if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
                    return false;

                if ((CurrencyID != -1) && (CurrencyID != Ustawienia.DefaultCurrency.ID))
                    return true;
                return false;
            }
        }

        public bool IsVatForeignCurrencyInvoice
        {
            get
            {
                // Reads VatCurrencyID through its getter. An unset VAT currency with CurrencyID
                // set therefore yields CurrencyID, and the check returns false. A VAT currency of
                // 5 on an invoice in currency 3 gives true.
                if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
                    return false;

                if ((VatCurrencyID != -1) && (VatCurrencyID != CurrencyID))
                    return true;
                return false;
            }
        }

        /*Electronic invoice - PEF*/
        public string PefDocumentId { get; set; }
        public string PefStatus { get; set; }
        public Trilean PefReceived { get; set; }
        public DateTime PefDate { get; set; }
        public int PefUserId { get; set; }

        public bool IsPefInvoice
        {
            // Any PefReceived value other than Unset, whether True or False, marks the invoice as
            // PEF.
            get { return PefReceived != Trilean.Unset; }
        }
        /*Electronic invoice - PEF*/

        /*Electronic invoice - KSeF*/
        public bool CanSendToKsef => (
            // invoice may be sent only once
            (KsefStatus == InvoiceKsefStatuses.Rejected)
            || (KsefStatus == InvoiceKsefStatuses.NotSent)
        );

        /// <summary>
        /// Covers Processing and Accepted, while CanSendToKsef covers Rejected and NotSent, so an
        /// accepted invoice cannot be sent again.
        /// </summary>
        public bool IsSentToKsef => (
            (KsefStatus == InvoiceKsefStatuses.Processing)
            || (KsefStatus == InvoiceKsefStatuses.Accepted)
        );

        /// <summary>
        /// Stays -1 until an ID is assigned.
        /// </summary>
        public int KsefUpoID { get; internal set; } = -1;

        public string KsefNumber { get; internal set; }

        public string KsefSessionReferenceNumber { get; internal set; }

        public string KsefElementReferenceNumber { get; internal set; }

        public DateTime KsefTimestamp { get; internal set; }

        public InvoiceKsefStatuses KsefStatus { get; internal set; }

        public int KsefUserID { get; internal set; }

        public string KsefError { get; internal set; }
        /*Electronic invoice - KSeF*/



        public override string ToString()
        {
            // Returns Number alone, so lists and combo boxes show the document number.
            return Number;
        }

        public string ToDetailedString()
        {
            // For example, a Paragon with Number P/1 and ID 12 gives "Paragon[Nr: P/1, ID: 12]".
            return this.Type.ToString() + "[Nr: " + this.Number + ", ID: " + this.ID.ToString() +"]"; 
        }



    }
}
