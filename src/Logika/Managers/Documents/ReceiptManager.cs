/*
 * Prints a sales receipt on a fiscal printer and, after a successful printout, stores the
 * printer's bill counter, date, printer ID and unique number on the invoice. The internal print
 * routine checks the currency, passes the buyer's tax number, opens a printer transaction, sends
 * each line read from the receipt's SQL query with its VAT index and discount, then reports
 * payment and closes the transaction. When there are no lines or an error occurs it cancels the
 * transaction. A timeout after the closing step asks the user whether the receipt was printed.
 * VatIdToVatIndex translates the system VAT rate into the position of a rate in the printer's rate
 * map.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents.Invoices;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace magazyn.Logika.Managers.Documents
{
    /// <summary>
    /// Menadżer paragonów.
    /// </summary>
    class ReceiptManager : InvoiceManager
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="docType">Typ dokumentu.</param>
        public ReceiptManager(RRM docType) : base(docType) { }

        /// <summary>
        /// Wydrukuj paragon na drukarce fiskalnej.
        /// </summary>
        /// <param name="printer">Drukarka fiskalna.</param>
        /// <param name="invoice">Paragon.</param>
        /// <returns>True jeśli wydruk się powiódł. False jeśli wydruk został wstrzymany.</returns>
        public bool PrintReceiptOnFiscalPrinter(IFiscalPrinter printer, Invoice invoice)
        {
            // The counter and date are read from the printer only after the printout succeeds, so
            // they refer to the receipt just printed; false means the user stopped or there were
            // no lines, and errors propagate.
            if (PrintReceiptOnFiscalPrinterInternal(printer, invoice))
            {
                invoice.FiscalPrintNumber = GetPrintoutNumber(printer);
                invoice.FiscalPrintDate = GetPrintoutDate(printer);
                invoice.FiscalPrinterID = printer.PrinterID;
                invoice.FiscalECUniqueNr = printer.GetUniqueNumber();

                InvDAO.PersistFiscalData(invoice);
                // The cash drawer is opened only after the fiscal data has been saved, and only
                // when that setting is on.
                if (Ustawienia.OpenDrawerAfterFiscalPrintout)
                    printer.OpenDrawer();
                return true;
            }
            return false;
        }

        private bool PrintReceiptOnFiscalPrinterInternal(IFiscalPrinter printer, Invoice invoice)
        {
            // The check uses the configured default currency, not a currency stored on the
            // invoice.
            if (!CurrencyHelper.IsPLN(Ustawienia.DefaultCurrency.ID))
                throw new Exception("Na drukarce fiskalnej możliwy wydruk tylko w walucie PLN.");
            // -1 means the receipt has no contractor; the tax number is set only when the
            // contractor exists and has a non-empty one.
            if (invoice.ContractorID != -1)
            {
                var contractor = DAO.ContractorDAO.Instance.GetContractor(invoice.ContractorID);
                if (contractor != null && !Commons.Utils.Str.IsEmpty(contractor.Nip))
                {
                    printer.BuyerNIP = contractor.Nip;
                }
            }

            Dictionary<string, decimal> vatRatesMap = printer.GetVatRatesMap();
            int itemsCount = InvDAO.GetElementsCount(invoice.ID);

            try
            {
                // The printer needs the line count at start. A failure to print the tax number is
                // reported as FPNipException, and the user can either cancel (the transaction is
                // cancelled and false returned) or go on without it.
                printer.BeginTransaction(itemsCount);

            }
            catch (FPNipException nipEx)
            {
                Cursor.Current = Cursors.Default;

                if (MsgBox.ShowQuestion("Nie udało się wydrukować nr NIP na paragonie: @1. \n Czy kontynuować wydruk paragonu?", nipEx.Message) == DialogResult.No)
                {
                    printer.CancelTransaction();
                    return false;
                }
                Cursor.Current = Cursors.WaitCursor;
            }

            // Prices are read rounded to two decimal places.
            int round = 2;
            bool transactionBegan = false;

            try
            {
                int itemsCounter = 0;
                // The last database error is cleared so that only an error raised while reading
                // these lines is reported after the loop.
                db.LastError = "";
                decimal itemsSum = 0;
                using (var rdr = new dbReader("Invoices.ElementsFiscal.sql",
                    new SqlParameter("@ID", invoice.ID)))
                {
                    while (rdr.Read())
                    {
                        string itemName = rdr.Column("Nazwa");

                        if (string.IsNullOrEmpty(itemName))
                            throw new Exception(T.R("Dokument zawiera towar o pustej nazwie."));

                        decimal itemPriceGross = rdr.ColumnDecPrec("PriceGrossBeforeDiscount", round);
                        decimal itemDiscountedPrice = rdr.ColumnDecPrec("PriceGrossDiscounted", round);
                        decimal itemQty = rdr.ColumnDec("Quantity");
                        // The payment total is the sum of each line's discounted price times
                        // quantity, rounded half away from zero per line; for example 2.35 × 1.5 =
                        // 3.525 adds 3.53.
                        itemsSum += Math.Round(itemDiscountedPrice * itemQty, 2, MidpointRounding.AwayFromZero);
                        int vatID = rdr.ColumnInt("IDVat");

                        // -1 means the line has no VAT rate, and the printout is then stopped.
                        if (vatID == -1)
                            throw new Exception(T.R("Dokument zawiera linie o nieustawionej stawce VAT."));

                        int vatIndex = VatIdToVatIndex(vatID, vatRatesMap, printer);

                        string unit = rdr.Column("Jednostka");
                        decimal manualDiscount = rdr.ColumnDec("Discount");
                        string discountName = rdr.Column("DiscountName");

                        // A discount larger than the gross unit price in absolute value stops the
                        // printout before any line with it is sent.
                        if (Math.Abs(manualDiscount) > itemPriceGross)
                            throw new Exception(string.Format(T.R("Rabat dla towaru {0}: {1} jest większy niż cena brutto towaru: {2}"), itemName, manualDiscount.ToString(Fmt.FormatCeny()), itemPriceGross.ToString(Fmt.FormatCeny())));

                        // The discount sent to the printer is derived from the price difference,
                        // not from the Discount column: gross 10.00, discounted 8.50 and quantity
                        // 2 give 3.00.
                        decimal manualDiscountValue = (itemPriceGross - itemDiscountedPrice) * itemQty;

                        printer.DoTransactionLine(itemName, vatIndex, itemPriceGross, itemQty, unit, manualDiscountValue, discountName);

                        itemsCounter++;
                    }
                }

                // Payment and closing are sent only when at least one line was printed; otherwise
                // the transaction is cancelled below.
                if (itemsCounter > 0)
                {
                    bool paymentReported = false;
                    string fpName = "";
                    // A payment is reported only if the receipt has a payment type whose name is
                    // not empty; the printer is then told the full line total under that name.
                    if (invoice.PaymentTypeID != -1)
                    {
                        fpName = PaymentTypesDAO.Instance.GetName(invoice.PaymentTypeID);
                        if (fpName != "")
                        {
                            printer.DoPayment(fpName, itemsSum);

                            paymentReported = true;
                        }
                    }

                    string reference = "";
                    if (Ustawienia.FiscalUseSysNumber)
                        reference = invoice.Number;

                    // Set just before closing, so a timeout here (and only here) leads to the
                    // question whether the receipt was printed.
                    transactionBegan = true;
                    // The short overload is used only when no payment was reported and the system
                    // number is not printed; otherwise the overload with the payment name and a
                    // reference (empty when the system number setting is off) is used.
                    if (!paymentReported && !Ustawienia.FiscalUseSysNumber)
                        printer.DoTransactionEnd(itemsSum, paymentReported);
                    else
                        printer.DoTransactionEnd(itemsSum, fpName, paymentReported, reference);
                    //zakładamy, że wypłata/dopłata w całości zostanie potraktowana jako wypłata/dopłata
                    //rozbicie na wypłatę/dopłatę, a w drugiej kolejności płatność oznacza problem z obustronnym obliczeniem reszty
                    return true;
                }

                // Reached only when the query returned no lines; a database error recorded during
                // reading is then raised as an exception, otherwise false is returned.
                printer.CancelTransaction();

                if (!string.IsNullOrEmpty(db.LastError))
                    throw new Exception(db.LastError);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Wyjątek podczas drukowania paragonu: " + ex);

                if (ex is TimeoutException && transactionBegan) //dodano specjalny komunikat dla przepelnienia
                {
                    // If the user confirms the printout, true is returned and the caller stores
                    // the fiscal data as if the printer had answered.
                    if (MsgBox.ShowQuestion("Brak potwierdzenia o poprawnym zakończeniu transakcji z drukarki fiskalnej. Czy paragon został wydrukowany prawidłowo?") == DialogResult.Yes)
                        return true;
                }

                Trace.TraceInformation("Wycofuję transakcję...");
                // Any other failure cancels the printer transaction and rethrows the original
                // exception to the caller.
                printer.CancelTransaction();
                throw;
            }

            return false;
        }

        /// <summary>
        /// Returns the position of a key in the enumeration order of the printer's rate map, trying
        /// three rules in turn and throwing NoVatRateException when none matches.
        /// </summary>
        private int VatIdToVatIndex(int vatID, Dictionary<string, decimal> vatMap, IFiscalPrinter printer)
        {
            Trace.TraceInformation("Wywołano VatIdToVatIndex " + vatID + ", " + vatMap.Count + ", " + printer.PrinterID);
            decimal vatRate = Helpers.VatHelper.Instance.GetVatRate(vatID);
            Trace.TraceInformation("Wartość stawki VAT: " + vatRate);

            Trace.TraceInformation("Sprwadzam czy stawka nie jest zwolniona..");
            bool isVatRateExempt = false;
            if (Helpers.VatHelper.Instance.IsVatRateExempt(vatID))
                isVatRateExempt = true;
            Trace.TraceInformation("Zwolniona: " + isVatRateExempt);

            string fpKey = FiscalPrinterManager.Instance.GetFiscalPrinterKeyForVatRate(vatID, printer.PrinterID);
            Trace.TraceInformation("Klucz dla stawki VAT " + vatID + " w bazie: " + fpKey);
            int ret = 0;

            // First rule: the key configured for this VAT ID and printer is used if it is in the
            // map and its rate equals the system rate, or both are exempt; its position is found
            // by counting keys.
            if (!string.IsNullOrEmpty(fpKey) && vatMap.ContainsKey(fpKey))
            {
                if (vatRate == vatMap[fpKey] || (isVatRateExempt && printer.IsVatRateExcempt(vatMap[fpKey])))
                {
                    foreach (string key in vatMap.Keys)
                    {
                        Trace.TraceInformation("Porównuję: " + fpKey + " vs. " + key);

                        if (string.Compare(fpKey, key) == 0)
                        {
                            return ret;
                        }

                        ret++;
                    }
                }
            }

            // Second rule, for exempt rates only: the first key whose printer rate the printer
            // reports as exempt.
            if (isVatRateExempt)
            {
                ret = 0;

                foreach (string key in vatMap.Keys)
                {
                    Trace.TraceInformation("Sprawdzam czy stawka jest zwolniona: " + vatMap[key]);
                    if (printer.IsVatRateExcempt(vatMap[key]))
                    {
                        Trace.TraceInformation("BINGO!");
                        return ret;
                    }
                    ret++;
                }
            }

            // Last rule: the first key with an equal rate value; for a map of 23, 8 and 5 and a
            // rate of 8 the index is 1.
            ret = 0;

            foreach (string key in vatMap.Keys)
            {
                Trace.TraceInformation("Porównuję: " + vatMap[key] + " vs. " + vatRate);
                if (vatMap[key] == vatRate)
                {
                    return ret;
                }
                ret++;
            }
            throw new NoVatRateException(vatID);
        }

        /// <summary>
        /// Pobierz datę wydruku paragonu.
        /// </summary>
        /// <param name="printer">Drukarka fiskalna.</param>
        /// <returns>Data</returns>
        public DateTime GetPrintoutDate(IFiscalPrinter printer)
        {
            DateTime date = printer.GetDate();

            // A failed date read returns the database error date marker, and the computer's
            // current time is stored instead.
            if (date == db.ERROR_DATE)
            {
                Trace.TraceWarning("Nie udało się pobrać daty wydruku paragonu. Przyjmuję aktualną datę komputera...");
                return DateTime.Now;
            }

            return date;
        }

        /// <summary>
        /// Pobierz numer wydruku paragonu.
        /// </summary>
        /// <param name="printer">Drukarka fiskalna.</param>
        /// <returns>Numer wydruku.</returns>
        public int GetPrintoutNumber(IFiscalPrinter printer)
        {
            // The printer's receipt counter is stored as the receipt's fiscal printout number.
            return printer.GetBillCounter();
        }
    }
}
