/*
 * Drives a Posnet fiscal printer by building one Posnet command per operation on the shared
 * Connection and running it. A sale goes through BeginTransaction (init, then an optional buyer
 * NIP), one DoTransactionLine per item, optional DoPayment, then a DoTransactionEnd overload. The
 * overload that takes sysNr also prints a post-transaction number line and closes it with a second
 * command. The bill counter and date reads return sentinels (-1, db.ERROR_DATE) on failure. Other
 * commands either throw from Execute or wrap an ExecuteSafe failure in a new exception with
 * LastException inside. Operations the protocol lacks log a warning and return a fixed value.
 */
using System;
using System.Collections.Generic;
using magazyn.Commons.Utils;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.FiscalPrinters.Posnet.Commands;
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;

namespace magazyn.Logika.FiscalPrinters
{
    public class PosnetFiscalPrinter : FiscalPrinterBase, IFiscalPrinter
    {
        #region fields
        /// <summary>
        /// Starts at -1 and is only stored and returned by this class.
        /// </summary>
        private int m_printerID = -1;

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

        public PosnetFiscalPrinter(IFPConnection conn) : base(conn)
        {
        }

        public virtual Dictionary<string, decimal> GetVatRatesMap()
        {
            CheckConn();
            PosCmdVatGet cmd = new PosCmdVatGet(Connection);
            // The failure is rethrown with the command's LastException as the inner exception, so
            // the cause is kept.
            if (!cmd.ExecuteSafe())
                throw new Exception("Nie udało się pobrać stawek VAT z drukarki", cmd.LastException);

            return cmd.VatMap;
        }

        public virtual void BeginTransaction(int nPos)
        {
            // nPos is ignored; Posnet transactions always start the same way.
            BeginTransaction();
        }

        public virtual void BeginTransaction()
        {
            CheckConn();
            PosCmdTransactionInit cmdBegin = new PosCmdTransactionInit(Connection);
            // The init must succeed before the NIP is sent, since a failure throws here.
            if (!cmdBegin.ExecuteSafe())
                throw new Exception($"Nie udało się rozpocząć transakcji: {cmdBegin.LastException.Message}", cmdBegin.LastException);

            //POSNET
            if (!Str.IsEmpty(BuyerNIP))
            {
                var cmd = new PosCmdTransactionNipSet(Connection, BuyerNIP);
                if (!cmd.ExecuteSafe())
                    throw new FPNipException(cmd.LastException.Message, cmd.LastException);
            }
        }

        public virtual void DoTransactionLine(string itemName, int vatIndex, decimal priceGross, decimal amount, string unit, decimal totalDiscount, string discountName)
        {
            CheckConn();
            // When the setting is on, the VAT letter for vatIndex is added to the name, which is
            // then used in both the command and the error message.
            if (Ustawienia.FiscalPrintVatLetter) itemName = InjectVatLetter(itemName, vatIndex);
            // vatIndex goes to the command as a number; the thermal driver converts it to a letter
            // instead.
            var cmd = new PosCmdTransactionLine(Connection, itemName, vatIndex, priceGross, amount, unit, totalDiscount, discountName);
            if (!cmd.ExecuteSafe())
                throw new Exception($"Nie udało się wydrukować linii dla towaru {itemName}: {cmd.LastException.Message}", cmd.LastException);
        }

        public virtual void DoPayment(string paymentName, decimal grossValue)
        {
            CheckConn();
            var cmdPay = new PosCmdPayment(Connection, paymentName, grossValue);
            // Exceptions from Execute propagate unchanged.
            cmdPay.Execute();
        }

        public virtual void DoTransactionEnd(decimal grossValue, bool paid)
        {
            CheckConn();
            var cmdEnd = new PosCmdTransactionEnd(Connection, grossValue);
            cmdEnd.Paid = paid;
            // The longer timeout is set before the end command and never restored, so later
            // commands on this connection keep it.
            Connection.ReadTimeout = Posnet.Utils.PosCommons.BIG_TIMEOUT;
            cmdEnd.Execute();
        }

        public virtual void DoTransactionEnd(decimal grossValue, string paymentType, bool paid)
        {
            // paymentType is ignored; this protocol ends the same way for every payment type.
            DoTransactionEnd(grossValue, paid);
        }

        public virtual void DoTransactionEnd(decimal grossValue, string paymentType, bool paid, string sysNr)
        {
            CheckConn();
            var cmdEnd = new PosCmdTransactionEnd(Connection, grossValue);
            cmdEnd.Paid = paid;
            // Set only in this overload, because the extra system-number line follows the end
            // command.
            cmdEnd.FooterWillBePrinted = true;
            Connection.ReadTimeout = Posnet.Utils.PosCommons.BIG_TIMEOUT;
            cmdEnd.Execute();

            //teraz drukujemy dodatkowa linie zeby podac nr sys. paragonu w naglowku
            PrintSystemNr(sysNr);
        }

        /// <summary>
        /// Sends the number line and then its closing command, in that order; if the first throws,
        /// the closing command is never sent.
        /// </summary>
        private void PrintSystemNr(string sysNr)
        {
            CheckConn();
            var cmd = new PosCmdPostTransactionLine(Connection, PostTransationLineTypes.Number, sysNr);
            cmd.Execute();

            //zeby wydrukowac paragon ze wskazana linia to trzeba zamknac transakcje dodatkowym paragonem
            var cmdEnd = new PosCmdPostTransactionLineEnd(Connection);
            cmdEnd.Execute();
        }

        public virtual void CancelTransaction()
        {
            CheckConn();
            var cmd = new PosCmdTransactionCancel(Connection);
            cmd.Execute();
        }

        public virtual int GetBillCounter()
        {
            CheckConn();
            var cmd = new PosCmdCounterStatus(Connection);
            if (cmd.ExecuteSafe())
                return cmd.BillCounter;
            System.Diagnostics.Trace.TraceWarning($"Nie udało się pobrać numeru ostatio wydrukowanego paragonu: {cmd.LastException}");
            // -1 is the failure sentinel; the exception is only logged.
            return -1;
        }

        public virtual DateTime GetDate()
        {
            CheckConn();
            var cmd = new PosCmdGetDate(Connection);
            if (cmd.ExecuteSafe())
                return cmd.Date;
            // Callers must compare the result with db.ERROR_DATE rather than expect an exception.
            return db.ERROR_DATE;
        }

        public virtual void PrintLatestBillCopy()
        {
            CheckConn();
            var cmd = new PosCmdLatestBillCopy(Connection);
            try
            {
                cmd.Execute();
            }
            catch (PosUnknownCommandException e)
            {
                // Only an unknown "nfbill" command becomes a readable message, without the inner
                // exception; other unknown commands are rethrown with their original stack.
                if (e.Command == "nfbill") throw new Exception("Aktualna wersja drukarki nie obsługuje drukowania kopii paragonów.");
                else throw;
            }
        }

        public virtual void PrintSelectedBillCopy(DateTime date, int recordNr, string ecUniqueNr)
        {
            CheckConn();
            //Print it!
            var cmd = new PosCmdSelectedBillCopy(Connection, date, recordNr);
            cmd.Execute();
        }

        public virtual string GetHeader()
        {
            CheckConn();
            var cmd = new PosCmdGetHeader(Connection);
            cmd.Execute();
            return cmd.Header;
        }


        public virtual void SetHeader(string header)
        {
            CheckConn();
            var cmd = new PosCmdSetHeader(Connection, header);
            cmd.Execute();
        }


        public virtual bool TestConnection()
        {
            CheckConn();
            var cmd = new PosCmdSID(Connection);
            cmd.Execute();
            if (cmd.IsOnline)
                return false;

            // Reached only when IsOnline is false; the connection then counts as working if the
            // date read succeeds.
            return GetDate() != db.ERROR_DATE;
        }

        public virtual void SetVatRates(Dictionary<string, decimal> map)
        {
            var cmd = new PosCmdVatSet(Connection, map);

            // The printer's own date is read first and attached to the command; if the read fails,
            // db.ERROR_DATE is what gets sent.
            cmd.Date = GetDate();
            cmd.Execute();
        }


        public virtual decimal GetVatRateExempt()
        {
            // IsVatRateExcempt uses the same value, so both must change together.
            return new decimal(100);
        }

        public virtual bool IsVatRateExcempt(decimal rate)
        {
            return new decimal(100) == rate;
        }


        public virtual string GetUniqueNumber()
        {
            System.Diagnostics.Trace.TraceWarning("The method GetUniqueNumber is not supported in Posnet Printer.");
            return "";
        }

        public virtual bool SetErrorHandlingMode(ErrorHandlingModes mode)
        {
            System.Diagnostics.Trace.TraceWarning("The method SetErrorHandlingMode is not supported in Posnet Printer.");
            // Returns true although no command is sent.
            return true;
        }

        public virtual bool IsTransaction()
        {
            System.Diagnostics.Trace.TraceWarning("The method IsTransaction is not supported in Posnet Printer.");
            return false;
        }

        public virtual int GetErrorCode()
        {
            System.Diagnostics.Trace.TraceWarning("The method GetErrorCode is not supported in Posnet Printer.");
            // Returns -1, not 0, so callers that treat any nonzero value as an error will see one.
            return -1;
        }

        public virtual void PrintDailyReport(DateTime date)
        {
            CheckConn();
            var cmd = new PosCmdDailyReport(Connection, date);
            cmd.Execute();
        }

        public virtual void OpenDrawer()
        {
            CheckConn();
            var cmd = new PosCmdOpenDrawer(Connection);
            cmd.Execute();
        }
    }
}
