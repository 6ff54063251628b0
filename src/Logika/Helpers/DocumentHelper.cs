/*
 * Groups warehouse document kinds into invoice, order and listed stock-receiving sets, and splits
 * one combined integer identifier into a document kind and a document number. The kind sits in the
 * digits above ten million and the number in the seven low digits.
 */
using System;

namespace magazyn.Logika.Helpers
{
    public static class DocumentHelper
    {
        public static bool IsInvoiceType(RodzajRuchowMagazynowych type)
        {
            if (type == RodzajRuchowMagazynowych.FakturaProforma ||
                type == RodzajRuchowMagazynowych.Faktura ||
                type == RodzajRuchowMagazynowych.Rachunek ||
                type == RodzajRuchowMagazynowych.KorektaFaktury)
                return true;

            return false;
        }

        public static bool IsOrderType(RodzajRuchowMagazynowych type)
        {
            if (type == RodzajRuchowMagazynowych.ZamowienieDoDostawcy ||
                type == RodzajRuchowMagazynowych.ZamowienieOdOdbiorcy ||
                type == RodzajRuchowMagazynowych.Oferta)
                return true;

            return false;
        }

        public static RodzajRuchowMagazynowych GetDocumentTypeFromUniqueID(int uniqueID)
        {
            // For example, 30001234 gives kind 3 here and number 1234 from
            // GetDocumentIDFromUniqueID; any quotient above 20 throws instead of casting.
            int documentType = uniqueID / 10000000;
            if (documentType > 20)
                throw new Exception("Nieprawidłowy format unikalnego identyfikatora dokumentu: " + uniqueID);

            return (RodzajRuchowMagazynowych)documentType;
        }
        public static int GetDocumentIDFromUniqueID(int uniqueID)
        {
            return uniqueID % 10000000;
        }

        public static bool IsPositiveType(RodzajRuchowMagazynowych type)
        {
            // Only these four kinds return true; every other kind, including invoices and orders,
            // returns false.
            if (type == RodzajRuchowMagazynowych.Dostawa ||
                type == RodzajRuchowMagazynowych.BilansOtwarcia ||
                type == RodzajRuchowMagazynowych.PrzychodWewnetrzny ||
                type == RodzajRuchowMagazynowych.ZwrotOdOdbiorcy)
                return true;

            return false;
        }
    }
}
