/*
 * Format error for MT940 import, carrying a translated fixed message that may be followed by
 * details.
 */
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.DataImport.Payments.Exceptions
{
    class Mt940FormatException : LMException
    {
        public Mt940FormatException() : base(T.R("Błędny format pliku MT940")) { }
        public Mt940FormatException(string msg) : base(T.R("Błędny format pliku MT940") + ": " + msg) { }
    }
}
