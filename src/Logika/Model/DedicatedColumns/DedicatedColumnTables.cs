/*
 * Gives the keys of the tables that can carry dedicated columns, and maps them to database names.
 * The string constants are the keys stored with dedicated columns; ArchivizationManager adds the
 * prefix Archived_ to nine of them to name archive tables. GetIdColumnName returns the primary key
 * column for a key. DedicatedTableForDocumentType picks the header table for a document type. Both
 * methods throw for anything they do not recognise.
 */
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using System;

namespace magazyn.Logika.Model.DedicatedColumns
{
    /// <summary>
    /// Allows to map tables to their shortcut names.
    /// </summary>
    public sealed class DedicatedColumnTables
    {
        public const string Towar = "Towar";
        public const string RuchMagazynowy = "RuchMagazynowy";
        public const string Orders = "Orders";
        public const string OrderLines = "OrderLines";
        public const string Invoices = "Invoices";
        public const string InvoiceLines = "InvoiceLines";
        public const string Kontrahent = "Kontrahent";
        /// <summary>
        /// Comparisons use the value, not the member name: SerialNumbers holds "SerialNumbersDC",
        /// and BatchNumbers likewise holds "BatchNumbersDC".
        /// </summary>
        public const string SerialNumbers = "SerialNumbersDC";
        public const string Magazyn = "Magazyn";
        public const string Biblioteka = "Biblioteka";
        public const string ElementBiblioteki = "ElementBiblioteki";
        public const string ElementRuchuMagazynowego = "ElementRuchuMagazynowego";
        public const string Uzytkownik = "Uzytkownik";
        public const string RentalDocuments = "RentalDocuments";
        public const string RentalDocumentLines = "RentalDocumentLines";
        public const string Reservations = "Reservations";
        public const string ReservationLines = "ReservationLines";
        public const string BatchNumbers = "BatchNumbersDC";
        public const string CustomDocuments = "CustomDocuments";
        public const string CustomDocumentLines = "CustomDocumentLines";
        /// <summary>
        /// AssemblyLines is one of the nine keys whose Archived_ tables receive dedicated columns
        /// during archiving.
        /// </summary>
        public const string AssemblyLines = "AssemblyLines";

        /// <summary>
        /// Returns an ID column for a given table.
        /// </summary>
        /// <param name="table">Table shortcut.</param>
        /// <returns></returns>
        public static string GetIdColumnName(string table)
        {
            // String == is case-sensitive, so "invoicelines" falls through to the exception. For
            // example, "InvoiceLines" returns "IDInvoiceLine" and "Towar" returns "IDTowaru".
            if(table == Towar)
                return "IDTowaru";
            if(table == RuchMagazynowy)
                return "IDRuchuMagazynowego";
            if (table == Orders)
                return "IDOrder";
            if (table == OrderLines)
                return "IDOrderLine";
            if (table == Invoices)
                return "IDInvoice";
            if (table == InvoiceLines)
                return "IDInvoiceLine";
            if (table == Kontrahent)
                return "IDKontrahenta";
            if (table == SerialNumbers)
                return "IDSerialNumberDC";
            if (table == Magazyn)
                return "IDMagazynu";
            if (table == Biblioteka)
                return "IDBiblioteki";
            if (table == ElementBiblioteki)
                return "IDElementuBiblioteki";
            if (table == ElementRuchuMagazynowego)
                return "IDElementuRuchuMagazynowego";
            if (table == Uzytkownik)
                return "IDUzytkownika";
            if (table == RentalDocuments)
                return "IDRentalDocument";
            if (table == RentalDocumentLines)
                return "IDRentalDocumentLine";
            if (table == Reservations)
                return "IDReservation";
            if (table == ReservationLines)
                return "IDReservationLine";
            if (table == CustomDocuments)
                return "IDCustomDocument";
            if (table == CustomDocumentLines)
                return "IDCustomDocumentLine";
            if (table == AssemblyLines)
                return "IDAssemblyLine";
            if (table == BatchNumbers)
                return "IDBatchNumberDC";

            // Reached for any key not listed above, including null and the key with different
            // letter case.
            throw new Exception("Unsupported table: " + table);
        }

        /// <summary>
        /// Returns only header tables, never line tables. The checks run in this order and the
        /// first match wins, so a type that passes both IsCustom and IsInvoiceType maps to
        /// CustomDocuments.
        /// </summary>
        public static string DedicatedTableForDocumentType(RRM docType)
        {
            if (DocHlpr.IsReservationType(docType))
                return Reservations;
            if (DocHlpr.IsCustom(docType))
                return CustomDocuments;
            if (DocHlpr.IsInvoiceType(docType))
                return Invoices;
            if (DocHlpr.IsOrderType(docType))
                return Orders;
            if (DocHlpr.IsRentalType(docType))
                return RentalDocuments;
            if (DocHlpr.IsWarehouseTransferType(docType))
                return RuchMagazynowy;
            // Thrown for any type that none of the DocHlpr checks above accepts.
            throw new DocumentTypeNotSupportedException(docType);
        }

    }
}
