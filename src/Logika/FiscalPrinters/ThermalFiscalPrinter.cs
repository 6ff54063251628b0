/*
 * Drives a Thermal-protocol printer, casting the shared Connection to ThmConnection to reach its
 * transaction and online checks. BeginTransaction refuses to start when the printer is already in
 * a transaction or offline, and resets a per-receipt line counter to 1. Each DoTransactionLine
 * then sends the next line number and turns vatIndex into a letter. The end overloads require an
 * open transaction and pass BuyerNIP to the end command. Queries use ExecuteSafe and return -1, ""
 * or db.ERROR_DATE on failure. Several operations only log a warning, while GetHeader, SetHeader
 * and PrintDailyReport throw.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Commands;
using magazyn.Logika.FiscalPrinters.Thermal.Connections;

namespace magazyn.Logika.FiscalPrinters
{
    internal class ThermalFiscalPrinter : FiscalPrinterBase, IFiscalPrinter
    {
        /// <summary>
        /// Hides the base Conn; the cast throws InvalidCastException when the connection is not a
        /// ThmConnection.
        /// </summary>
        protected new ThmConnection Conn => (ThmConnection) Connection;

        #region fields

        private int m_printerID = -1;
        /// <summary>
        /// Stays -1 until BeginTransaction, and keeps its last value between receipts until the
        /// next reset.
        /// </summary>
        private int m_transactionLineNo = -1;

        #endregion fields

        #region properties

        public int PrinterID
        {
            set => m_printerID = value;
            get => m_printerID;
        }

        private FiscalPrinterProtocols m_protocol;

        public FiscalPrinterProtocols Protocol
        {
            get => m_protocol;
            set => m_protocol = value;
        }

        #endregion properties

        public ThermalFiscalPrinter(IFPConnection conn) : base(conn)
        {
        }

        public virtual void BeginTransaction()
        {
            // The parameterless form passes nPos 0.
            BeginTransaction(0);
        }


        public virtual void BeginTransaction(int nPos)
        {
            CheckConn();
            // The transaction check runs before the online check, and both run before any command
            // is sent.
            if (Conn.IsTransaction()) throw new FPException("Drukarka jest w trybie transakcji. Nie można rozpocząć nowej transakcji.");
            if (!Conn.IsPrinterOnLine()) throw new FPOfflineException("Drukarka jest w trybie OFFLINE.");

            var cmd = new ThmCmdBeginTransaction(Conn, nPos);
            cmd.Execute();
            // Reset only after Execute succeeds; if it throws, the counter keeps its old value.
            m_transactionLineNo = 1;
        }


        public virtual void CancelTransaction()
        {
            CheckConn();
            var cmd = new ThmCmdCancelTransaction(Conn);
            // A failure is only logged, so callers cannot tell whether the cancel worked.
            if (!cmd.ExecuteSafe()) System.Diagnostics.Trace.TraceWarning($"Błąd podczas próby wycofania transakcji: {cmd.LastException}");
        }


        /// <summary>
        /// Does nothing; the payment type is sent with the end overloads instead.
        /// </summary>
        public virtual void DoPayment(string paymentName, decimal grossValue) { }


        public virtual void DoTransactionEnd(decimal grossValue, bool paid)
        {
            CheckConn();
            if (!Conn.IsTransaction()) throw new FPException("Drukarka nie jest w trybie transakcji. Nie można zakończyć transakcji.");

            var cmd = new ThmCmdTransactionEnd(Conn, grossValue);
            // May be null, for example after the Novitus subclass has already sent and cleared it.
            cmd.BuyerNIP = BuyerNIP;
            cmd.Execute();
        }


        public virtual void DoTransactionEnd(decimal grossValue, string paymentType, bool paid)
        {
            CheckConn();
            if (!Conn.IsTransaction()) throw new FPException("Drukarka nie jest w trybie transakcji. Nie można zakończyć transakcji.");

            // paid is ignored in every end overload here; the payment type goes to the payment-end
            // command.
            var cmd = new ThmCmdTransactionEndPmnt(Conn, grossValue, paymentType);
            cmd.BuyerNIP = BuyerNIP;
            cmd.Execute();
        }


        public virtual void DoTransactionEnd(decimal grossValue, string paymentType, bool paid, string sysNr)
        {
            CheckConn();
            if (!Conn.IsTransaction()) throw new FPException("Drukarka nie jest w trybie transakcji. Nie można zakończyć transakcji.");

            var cmd = new ThmCmdTransactionEndPmnt(Conn, grossValue, paymentType);
            cmd.BuyerNIP = BuyerNIP;
            // The system number rides on the same end command, with no separate closing step.
            cmd.SysNr = sysNr;
            cmd.Execute();
        }


        public virtual void DoTransactionLine(string itemName, int vatIndex, decimal priceGross, decimal amount, string unit, decimal totalDiscount, string discountName)
        {
            CheckConn();
            if (!Conn.IsTransaction()) throw new FPException("Drukarka nie jest w trybie transakcji.");

            if (Ustawienia.FiscalPrintVatLetter) itemName = InjectVatLetter(itemName, vatIndex);
            var cmd = new ThmCmdTransactionLine(Conn, m_transactionLineNo++, itemName, (char) ('A' + vatIndex), priceGross, amount, unit, totalDiscount, discountName);
            cmd.Execute();
        }


        public virtual int GetBillCounter()
        {
            CheckConn();
            var cmd = new ThmCmdGetLastBillNr(Conn);
            if (cmd.ExecuteSafe())
                return cmd.LastBillNr;
            System.Diagnostics.Trace.TraceWarning($"Nie udało się pobrać numeru ostatio wydrukowanego paragonu: {cmd.LastException}");
            return -1;
        }


        public virtual void PrintLatestBillCopy()
        { System.Diagnostics.Trace.TraceWarning("Not supported operation: PrintLatestBillCopy."); }

        public virtual void PrintSelectedBillCopy(DateTime date, int recordNr, string ecUniqueNr)
        { System.Diagnostics.Trace.TraceWarning("Not supported operation: PrintSelectedBillCopy."); }

        public string GetHeader()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetHeader(string header)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public virtual bool TestConnection()
        {
            CheckConn();
            System.Diagnostics.Trace.TraceInformation("Testuję połączenie z drukarką THERMAL / NOVITUS zgdn.:");
            // Returns an int status; 1 also logs the last error code, and only -1 makes the test
            // fail, so 0 and 1 both return true.
            var isOnline = Conn.IsPrinterOnLineSafe();
            System.Diagnostics.Trace.TraceInformation("IS ONLINE: " + isOnline);

            if (isOnline == 1)
                System.Diagnostics.Trace.TraceInformation("Ostatni błąd drukarki: " + GetErrorCode());
            return !(isOnline == -1);
        }


        public virtual void SetVatRates(Dictionary<string, decimal> map)
        {
            // Sent without CheckConn or a transaction check.
            var cmd = new ThmCmdSetVatRates(Conn);
            cmd.VatMap = map;
            cmd.Execute();
        }

        public virtual Dictionary<string, decimal> GetVatRatesMap()
        {
            var cmd = new ThmCmdGetVatRates(Conn);
            cmd.Execute();
            return cmd.VatRatesMap;
        }


        public virtual decimal GetVatRateExempt()
        {
            return new decimal(100);
        }

        public virtual bool IsVatRateExcempt(decimal rate)
        {
            return new decimal(100) == rate;
        }


        public virtual DateTime GetDate()
        {
            var cmd = new ThmCmdGetDate(Conn);
            if (cmd.ExecuteSafe())
                return cmd.Date;

            // db.ERROR_DATE is the failure sentinel; CheckConn is not called here.
            return db.ERROR_DATE;
        }


        public virtual string GetUniqueNumber()
        {
            CheckConn();
            var cmd = new ThmCmdGetUniqueNumber(Conn);
            if (cmd.ExecuteSafe())
                return cmd.UniqueNr;

            System.Diagnostics.Trace.TraceWarning($"Nie udało się pobrać numeru unikatowego: {cmd.LastException}");
            return "";
        }

        public virtual bool SetErrorHandlingMode(ErrorHandlingModes mode)
        {
            CheckConn();
            var cmd = new ThmCmdSetErrorHandlingMode(Conn, mode);
            cmd.Execute();

            // True whenever Execute does not throw.
            return true;
        }

        public virtual bool IsTransaction()
        {
            CheckConn();
            return Conn.IsTransaction();
        }

        /// <summary>
        /// Not virtual; returns -1 when the query fails, and the Novitus subclass treats any
        /// nonzero result as an error.
        /// </summary>
        public int GetErrorCode()
        {
            CheckConn();
            var cmd = new ThmCmdGetErrorCode(Conn);
            if (cmd.ExecuteSafe())
                return cmd.ErrorCode;
            return -1;
        }


        public void PrintDailyReport(DateTime date)
        {
            // Always throws; this printer has no daily report here.
            throw new FPUnsupportedOperationException("Wydruk raportu dobowego");
        }

        public virtual void OpenDrawer()
        {
            System.Diagnostics.Trace.TraceWarning("The method OpenDrawer is not supported in Thermal Printer.");
        }
    }
}
