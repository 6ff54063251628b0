/*
 * Contract for reading a payment file through DoImport. Parsed transactions are reported via
 * BankOperationReadEvent, and row errors as an int paired with an exception.
 */
using magazyn.Logika.DataImport.Payments.Model;
using System;
using System.Collections.Generic;

namespace magazyn.Logika.DataImport.Payments
{
    interface IPaymentImporter
    {
        event EventHandler<BankTransaction> BankOperationReadEvent;
        event EventHandler<KeyValuePair<int, System.Exception>> RowReadEventError;

        void DoImport(string file);
        void DoImport(string file, string codepage);
    }
}
