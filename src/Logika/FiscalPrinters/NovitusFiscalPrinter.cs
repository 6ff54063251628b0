/*
 * Extends the thermal driver with Novitus behaviour: copying a chosen bill through a Novitus
 * command, accepting 98.99 as a second exempt VAT value, and sending the buyer's NIP right after a
 * transaction opens. The copy path compares the printer's date with the requested one to tell the
 * command whether the record is from the current day. On a timeout it reads the printer's error
 * code to raise a more specific exception. BuyerNIP is state shared with the base class and is
 * cleared here once sent.
 */
using System;
using System.Diagnostics;
using magazyn.Commons.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.FiscalPrinters.Novitus.Commands;

namespace magazyn.Logika.FiscalPrinters
{
    /// <summary>
    ///     Zachowuje się nieomal identycznie jak drukarka THERMAL
    /// </summary>
    internal class NovitusFiscalPrinter : ThermalFiscalPrinter
    {
        public NovitusFiscalPrinter(IFPConnection conn) : base(conn)
        {
        }

        public override void PrintSelectedBillCopy(DateTime date, int recordNr, string ecUniqueNr)
        {
            CheckConn();
            var currDate = true;
            var printerDate = GetDate();
            // Only year, month and day are compared, so a printer clock at 14:30 and a requested
            // date at 00:00 on the same day still count as the current day.
            if (printerDate.Year == date.Year && printerDate.Month == date.Month && printerDate.Day == date.Day)
                currDate = true;
            else
                currDate = false;

            var errCode = GetErrorCode();
            // A code left by an earlier operation is only logged; the copy goes ahead anyway.
            if (errCode != 0)
                Trace.TraceInformation("Kasuję kod poprzedniego błędu: " + errCode);

            try
            {
                var cmd = new NovCmdPrintBillCopy(Conn, recordNr, currDate, ecUniqueNr);
                cmd.Execute();
            }
            catch (TimeoutException)
            {
                errCode = GetErrorCode();
                // Any nonzero value goes to ThmErrors, including -1, which GetErrorCode returns
                // when the query itself fails; only 0 rethrows the original timeout.
                if (errCode != 0)
                {
                    Trace.TraceInformation(
                        "Rzucono TIMEOUT ale kod błędu jest inny, dlatego rzucamy sprecyzowany wyjątek...");
                    Thermal.ThmErrors.ThrowException(null, errCode);
                }
                throw;
            }
        }

        public override void PrintLatestBillCopy()
        {
            var nr = GetBillCounter();
            DateTime date = GetDate();
            // If either read fails, nothing is printed and nothing is reported; the bill counter
            // serves as the record number.
            if (nr != -1 && date != db.ERROR_DATE)
                PrintSelectedBillCopy(date, nr, "");
        }

        public override decimal GetVatRateExempt()
        {
            return new decimal(98.99);
        }

        public override bool IsVatRateExcempt(decimal rate)
        {
            if (base.IsVatRateExcempt(rate))
                return true;

            // The base check for 100 runs first, so both 100 and 98.99 count as exempt.
            return new decimal(98.99) == rate;
        }


        public override void BeginTransaction()
        {
            // The base call opens the transaction and resets line numbering before the NIP is
            // sent.
            base.BeginTransaction();

            //na nowych drukarkach Novitusa konieczne jest wyslanie NIP przed otworzeniem transakcji
            if (!Str.IsEmpty(BuyerNIP))
            {
                Trace.TraceInformation("Drukuję NIP nabywcy: " + BuyerNIP);
                var cmd = new NovCmdBuyerNIP(Conn, BuyerNIP);
                // On failure the transaction opened by the base call stays open on the printer.
                if (!cmd.ExecuteSafe())
                    throw new FPNipException(cmd.LastException.Message, cmd.LastException);
                else
                    BuyerNIP = null; //czyszczenie zeby nie zrobic bledu na paragonie
            }
        }
    }

}
