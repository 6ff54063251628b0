/*
 * Disposable contract for driving a fiscal printer. It has calls to begin a transaction, add lines
 * and payments, and end or cancel it. It also offers queries for bill counter, date, header,
 * unique number, error code and VAT rates, plus bill copies, daily reports and opening the drawer.
 * Printer ID, protocol and buyer NIP are settable properties.
 */
using magazyn.Logika.FiscalPrinters.Commons;
using System;
using System.Collections.Generic;

namespace magazyn.Logika.FiscalPrinters
{
    public interface IFiscalPrinter : IDisposable
    {
        int PrinterID { get; set; }
        FiscalPrinterProtocols Protocol { get; set; }
        string BuyerNIP { get; set; }

        void BeginTransaction();
        void BeginTransaction(int nPos);
        void CancelTransaction();

        void DoPayment(string paymentName, decimal grossValue);
        /// <summary>
        /// The three DoTransactionEnd overloads add, in turn, a payment type and then a system
        /// number.
        /// </summary>
        void DoTransactionEnd(decimal grossValue, bool paid);
        void DoTransactionEnd(decimal grossValue, string paymentType, bool paid);
        void DoTransactionEnd(decimal grossValue, string paymentType, bool paid, string sysNr);

        /// <summary>
        /// Each line passes its VAT rate as an int index rather than a percentage, along with gross
        /// price, amount, unit, and a total discount with its name.
        /// </summary>
        void DoTransactionLine(
            string itemName,
            int vatIndex,
            decimal priceGross,
            decimal amount,
            string unit,
            decimal totalDiscount,
            string discountName
            );

        int GetBillCounter();
        DateTime GetDate();

        /// <summary>
        /// VAT rates are a map from string keys to decimal rates, and SetVatRates takes the same
        /// shape.
        /// </summary>
        Dictionary<string, decimal> GetVatRatesMap();
        void PrintLatestBillCopy();
        void PrintSelectedBillCopy(DateTime date, int recordNr, string ecUniqueNr);

        string GetHeader();
        void SetHeader(string header);

        bool TestConnection();


        void SetVatRates(Dictionary<string, decimal> map);
        decimal GetVatRateExempt();
        bool IsVatRateExcempt(decimal rate);

        string GetUniqueNumber();
        bool SetErrorHandlingMode(ErrorHandlingModes mode);
        bool IsTransaction();
        int GetErrorCode();
        void PrintDailyReport(DateTime date);

        void OpenDrawer();
    }
}
