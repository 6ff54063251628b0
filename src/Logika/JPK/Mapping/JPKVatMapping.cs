/*
 * Describes the VAT register marker flags, such as TP, MR_T or I_42, that can be mapped to invoice
 * query columns. GetFields reads the same invoice query file as JPKInvoiceMapping.
 * GetDefaultMapping returns bool MappingItems built from the marker constants, covering sales
 * markers and then purchase-side markers. The two methods are independent, and a caller pairs the
 * columns with the items.
 */
using System.Collections.Generic;
using magazyn.Controls.MappingGrid.Model;

namespace magazyn.Logika.JPK.Mapping
{
    /// <summary>
    /// Static-only like the other mapping classes; it inherits the protected query reader and the
    /// lookup helpers from JPKMapping.
    /// </summary>
    internal class JPKVatMapping : JPKMapping
    {
        /// <summary>
        /// Each value is the literal marker code passed as the item's first two constructor
        /// arguments. MetodaKasowa here is "MK", while JPKInvoiceMapping.MetodaKasowa is "P_16";
        /// the two constants share a name but belong to different classes and values.
        /// </summary>
        public const string SprzedazWysylkowa = "SW";
        public const string UslugiTelekom = "EE";
        public const string SprzedazWysylkowa_UslugiTelekom = "WSTO_EE";
        public const string KontrahenciPowiazani = "TP";
        public const string NabycieWewUE_DrugiPlatnik = "TT_WNT";
        public const string DostawaPozaKraj_ProcUproszcz = "TT_D";
        public const string TurystykaMarza = "MR_T";
        public const string TowaryUzywMarza = "MR_UZ";
        public const string DostawaPoImporcie_ProcCeln42 = "I_42";
        public const string DostawaPoImporcie_ProcCeln63 = "I_63";
        public const string TransferBonu = "B_SPV";
        public const string DostawaDoTransferuBonu = "B_SPV_DOSTAWA";
        public const string UslugiDoTransferuBonu = "B_MPV_PROWIZJA";
        public const string MechanizmPodzielnejPlatnosci = "MPP";
        public const string InterfejsElektronicznyDostawca = "IED";
        public const string Import = "IMP";
        public const string VatRR = "VAT_RR";
        public const string MetodaKasowa = "MK";

        /// <summary>
        /// Returns the invoice query's columns rather than a separate VAT query, so the markers are
        /// matched against the invoice column list.
        /// </summary>
        public static List<FieldValueItem> GetFields()
        {
            // Only the schema of this file is read, giving one FieldValueItem per column with its
            // converted .NET type.
            return GetFields("JPK.Invoices.InvoicesTop0.sql");
        }

        /// <summary>
        /// Every default item is typed bool. Filtering with JPKMapping.GetFieldsForType(fields,
        /// typeof(bool)) therefore leaves exactly the columns that fit any of these markers. A new
        /// list is built on each call.
        /// </summary>
        public static List<MappingItem> GetDefaultMapping()
        {
            // Holds 15 items. The sales markers come first, from WSTO_EE through IED. They are
            // followed by IMP, VAT_RR and MK, whose descriptions refer to the purchase record. No
            // item sets AllowCustomStrings, and each starts with FieldValueItem.Empty.
            return new List<MappingItem>
            {
                new MappingItem(SprzedazWysylkowa_UslugiTelekom,   SprzedazWysylkowa_UslugiTelekom,   typeof(bool),     "Dostawa w ramach sprzedaży wysyłkowej z terytorium kraju lub świadczenie usług telekomunikacyjnych, nadawczych i elektronicznych. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(KontrahenciPowiazani,              KontrahenciPowiazani,              typeof(bool),     "Powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą - art.32 ust.2 pkt 1 ustawy. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(NabycieWewUE_DrugiPlatnik,         NabycieWewUE_DrugiPlatnik,         typeof(bool),     "Wewnątrzwspólnotowe nabycie towarów dokonane, drugi podatnik VAT, transakcja trójstronna, proc. uproszczona. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(DostawaPozaKraj_ProcUproszcz,      DostawaPozaKraj_ProcUproszcz,      typeof(bool),     "Dostawa towarów poza terytorium kraju, drugi podatnik VAT, transakcja trójstronna, proc. uproszczona. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(TurystykaMarza,                    TurystykaMarza,                    typeof(bool),     "Świadczenie usług turystyki - marża. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(TowaryUzywMarza,                   TowaryUzywMarza,                   typeof(bool),     "Dostawa towarów używanych, dzieł sztuki, przedmiotów kolekcjonerskich i antyków - marża.(Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(DostawaPoImporcie_ProcCeln42,      DostawaPoImporcie_ProcCeln42,      typeof(bool),     "Wewnątrzwspólnotowa dostawa towarów następująca po imporcie tych towarów w ramach procedury celnej 42. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(DostawaPoImporcie_ProcCeln63,      DostawaPoImporcie_ProcCeln63,      typeof(bool),     "Wewnątrzwspólnotowa dostawa towarów następująca po imporcie tych towarów w ramach procedury celnej 63. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(TransferBonu,                      TransferBonu,                      typeof(bool),     "Transfer bonu jednego przeznaczenia dokonany przez podatnika działającego we własnym imieniu. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(DostawaDoTransferuBonu,            DostawaDoTransferuBonu,            typeof(bool),     "Dostawa towarów oraz świadczenie usług, których dotyczy bon jednego przeznaczenia na rzecz podatnika, który wyemitował bon. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(UslugiDoTransferuBonu,             UslugiDoTransferuBonu,             typeof(bool),     "Świadczenie usług pośrednictwa oraz innych usług dotyczących transferu bonu różnego przeznaczenia. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(InterfejsElektronicznyDostawca,    InterfejsElektronicznyDostawca,    typeof(bool),     "dostawa towarów, o których mowa w art. 7a ust. 1 i 2 ustawy o VAT, dokonywanych przez podatnika ułatwiającego te dostawy, który nie korzysta z procedury szczególnej, o której mowa w dziale XII w rozdziale 6a lub 9 ustawy. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(Import,                            Import,                            typeof(bool),     "Podatek naliczony z tytułu importu towarów, w tym importu towarów rozliczanego zgodnie z art. 33a ustawy (ewidencja zakupu). (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(VatRR,                             VatRR,                             typeof(bool),     "Faktura zakupu typu VAT RR, o której mowa w art. 116 ustawy. (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(MetodaKasowa,                      MetodaKasowa,                      typeof(bool),     "Metoda kasowa na fakturze zakupu - art. 21 ustawy. (Tak/Nie)", FieldValueItem.Empty),
            };
        }
    }
}
