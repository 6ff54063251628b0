/*
 * Exception type for invoice errors; it only passes a message and an optional inner exception
 * through to LMException.
 */
using System;

namespace magazyn.Logika.eFaktury.KSeF.Exceptions
{
    class InvoiceErrorException : magazyn.Logika.Exceptions.LMException
    {
        public InvoiceErrorException(string msg) : base(msg)
        {
        }

        public InvoiceErrorException(string msg, Exception innerEx) : base(msg, innerEx)
        {
        }
    }
}
