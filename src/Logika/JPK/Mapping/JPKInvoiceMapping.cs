/*
 * Describes the JPK invoice elements that can be mapped, and their default mapping items. The
 * string constants are element codes. GetDefaultMapping turns them into MappingItems, each with a
 * .NET type and a Polish description. GetFields lists the columns of the invoice query that such
 * items can draw on. Neither method calls the other, so a caller combines the two lists.
 * JPKMapping.GetFieldsForType can narrow the columns to one item's type.
 */
using System;
using System.Collections.Generic;
using magazyn.Controls.MappingGrid.Model;

namespace magazyn.Logika.JPK.Mapping
{
    /// <summary>
    /// Holds no instance state, only static members. Deriving from JPKMapping gives access to its
    /// protected GetFields(string) and to the shared lookup helpers.
    /// </summary>
    internal class JPKInvoiceMapping : JPKMapping
    {
        /// <summary>
        /// Each value is passed as both the first and the second MappingItem constructor argument,
        /// so editing a value changes both places at once. Most codes follow the P_ numbering.
        /// PrzyczynaKorekty and OkresFaKorygowanej use plain words instead. All 26 values differ,
        /// so a lookup by code cannot match two items.
        /// </summary>
        public const string DataDokonania = "P_6";
        public const string MetodaKasowa = "P_16";
        public const string Samofakturowanie = "P_17";
        public const string OdwrotneObciazenie = "P_18";
        public const string ZwolnienieZVat = "P_19";
        public const string ZwolnienieZVatPrzepis = "P_19A";
        public const string ZwolnienieZVatPrzepisDyrektywy = "P_19B";
        public const string ZwolnienieZVatPrzepisInny = "P_19C";
        public const string FakturaWTrybieEgzekucji = "P_20";
        public const string NazwaKomornika = "P_20A";
        public const string AdresKomornika = "P_20B";
        public const string FakturaPrzedstawiciela = "P_21";
        public const string NazwaPrzedstawiciela = "P_21A";
        public const string AdresPrzedstawiciela = "P_21B";
        public const string NumerPrzedstawiciela = "P_21C";
        public const string DataDopuszczeniaAuta = "P_22A";
        public const string PrzebiegAuta = "P_22B";
        public const string PrzebiegGodzAuta = "P_22C";
        public const string DrugaFakturaUE = "P_23";
        public const string UslugiTurystykiMarza = "P_106E_2";
        public const string DzielaSztuki = "P_106E_3";
        public const string DzielaSztukiRodzaj = "P_106E_3A";
        public const string PrzyczynaKorekty = "PrzyczynaKorekty";
        public const string OkresFaKorygowanej = "OkresFaKorygowanej";
        public const string PodzielonaPlatnosc = "P_18A";
        public const string NoweAutaUE = "P_22";

        /// <summary>
        /// Reads only the column schema of the invoice query file. It returns one FieldValueItem
        /// per column, typed from the column's SQL type.
        /// </summary>
        public static List<FieldValueItem> GetFields()
        {
            // JPKVatMapping.GetFields reads this same query file, so the invoice and VAT mappings
            // are offered identical column lists.
            return GetFields("JPK.Invoices.InvoicesTop0.sql");
        }
        /// <summary>
        /// Builds a fresh list and fresh items on every call, so a caller can edit the returned
        /// defaults without changing what the next call returns.
        /// </summary>
        public static List<MappingItem> GetDefaultMapping()
        {
            // Holds one item for each of the 26 constants. The list order differs from the
            // constant order: P_18A and P_22 come last rather than next to P_18 and P_22A. The
            // Tak/Nie flags are typed bool, P_6 and P_22A are typed DateTime, and the rest are
            // typed string. AllowCustomStrings is set to true on the legal-basis texts P_19A to
            // P_19C, the enforcement fields P_20A and P_20B, and the representative fields P_21A
            // to P_21C. The other string items (P_22B, P_22C, P_106E_3A, PrzyczynaKorekty,
            // OkresFaKorygowanej) leave it at the MappingItem default. Every item gets
            // FieldValueItem.Empty as its last argument.
            var items = new List<MappingItem>
            {
                new MappingItem(DataDokonania,                      DataDokonania,                      typeof(DateTime),   "Data dokonania lub zakończenia dostawy towarów lub wykonania usługi.", FieldValueItem.Empty),
                new MappingItem(MetodaKasowa,                       MetodaKasowa,                       typeof(bool),       "Metoda kasowa (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(Samofakturowanie,                   Samofakturowanie,                   typeof(bool),       "Samofakturowanie (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(OdwrotneObciazenie,                 OdwrotneObciazenie,                 typeof(bool),       "Odwrotne obciążenie (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(ZwolnienieZVat,                     ZwolnienieZVat,                     typeof(bool),       "Zwolnienie od podatku (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(ZwolnienieZVatPrzepis,              ZwolnienieZVatPrzepis,              typeof(string),     "Zwolnienie od podatku - podstawa prawna z ustawy o VAT.", FieldValueItem.Empty) { AllowCustomStrings = true },
                new MappingItem(ZwolnienieZVatPrzepisDyrektywy,     ZwolnienieZVatPrzepisDyrektywy,     typeof(string),     "Zwolnienie od podatku - podstawa prawna z dyrektywy 2006/112/WE.", FieldValueItem.Empty) { AllowCustomStrings = true },
                new MappingItem(ZwolnienieZVatPrzepisInny,          ZwolnienieZVatPrzepisInny,          typeof(string),     "Zwolnienie od podatku - inna podstawa prawna.", FieldValueItem.Empty) { AllowCustomStrings = true },
                new MappingItem(FakturaWTrybieEgzekucji,            FakturaWTrybieEgzekucji,            typeof(bool),       "Faktura w trybie egzekucji (Tak/Nie) - art. 106c ustawy o VAT.", FieldValueItem.Empty),
                new MappingItem(NazwaKomornika,                     NazwaKomornika,                     typeof(string),     "Nazwa organu egzekucyjnego lub imię i nazwisko komornika sądowego.", FieldValueItem.Empty) { AllowCustomStrings = true },
                new MappingItem(AdresKomornika,                     AdresKomornika,                     typeof(string),     "Adres organu egzekucyjnego lub komornika sądowego.", FieldValueItem.Empty) { AllowCustomStrings = true },
                new MappingItem(FakturaPrzedstawiciela,             FakturaPrzedstawiciela,             typeof(bool),       "Faktura wystawiana w imieniu i na rzecz podatnika przez jego przedstawiciela podatkowego.", FieldValueItem.Empty),
                new MappingItem(NazwaPrzedstawiciela,               NazwaPrzedstawiciela,               typeof(string),     "Nazwa lub imię i nazwisko przedstawiciela podatkowego.", FieldValueItem.Empty) { AllowCustomStrings = true },
                new MappingItem(AdresPrzedstawiciela,               AdresPrzedstawiciela,               typeof(string),     "Adres przedstawiciela podatkowego.", FieldValueItem.Empty) { AllowCustomStrings = true },
                new MappingItem(NumerPrzedstawiciela,               NumerPrzedstawiciela,               typeof(string),     "Numer przedstawiciela podatkowego, za pomocą którego jest on zidentyfikowany na potrzeby podatku.", FieldValueItem.Empty) { AllowCustomStrings = true },
                new MappingItem(DataDopuszczeniaAuta,               DataDopuszczeniaAuta,               typeof(DateTime),   "Data dopuszczenia nowego środka transportu do użytku.", FieldValueItem.Empty),
                new MappingItem(PrzebiegAuta,                       PrzebiegAuta,                       typeof(string),     "Przebieg pojazdu - w przypadku pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy.", FieldValueItem.Empty),
                new MappingItem(PrzebiegGodzAuta,                   PrzebiegGodzAuta,                   typeof(string),     "Liczba godzin roboczych używania nowego środka transportu - w przypadku jednostek pływających, o których mowa w art. 2 pkt 10 lit. b, oraz statków powietrznych, o których mowa w art. 2 pkt 10 lit. c ustawy.", FieldValueItem.Empty),
                new MappingItem(DrugaFakturaUE,                     DrugaFakturaUE,                     typeof(bool),       "Faktura wystawiana przez drugiego w kolejności podatnika w procedurze uproszczonej w wewnątrzwspólnotowej transakcji trójstronnej (art. 135 ust. 1 pkt 4 lit. b i c ustawy o VAT) - Tak/Nie.", FieldValueItem.Empty),
                new MappingItem(UslugiTurystykiMarza,               UslugiTurystykiMarza,               typeof(bool),       "Faktura dotycząca świadczenia usług turystyki, dla których podstawę opodatkowania stanowi zgodnie z art. 119 ust. 1 kwota marży (Tak/Nie).", FieldValueItem.Empty),
                new MappingItem(DzielaSztuki,                       DzielaSztuki,                       typeof(bool),       "Faktura dotycząca dostawy towarów używanych, dzieł sztuki, przedmiotów kolekcjonerskich i antyków, dla których podstawę opodatkowania stanowi zgodnie z art. 120 ust. 4 i 5 marża - tzw. 'Procedura marży' (Tak/Nie)", FieldValueItem.Empty),
                new MappingItem(DzielaSztukiRodzaj,                 DzielaSztukiRodzaj,                 typeof(string),     "Rodzaj procedury marży: towary używane / dzieła sztuki / przedmioty kolekcjonerskie i antyki", FieldValueItem.Empty),
                new MappingItem(PrzyczynaKorekty,                   PrzyczynaKorekty,                   typeof(string),     "Przyczyna korekty dla faktur korygujących.", FieldValueItem.Empty),
                new MappingItem(OkresFaKorygowanej,                 OkresFaKorygowanej,                 typeof(string),     "Dla faktury korygującej okres, do którego odnosi się udzielany opust lub obniżka, w przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do wszystkich dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie.", FieldValueItem.Empty),
                new MappingItem(PodzielonaPlatnosc,                 PodzielonaPlatnosc,                 typeof(bool),       "Mechanizm podzielonej płatności (Tak/Nie).", FieldValueItem.Empty),
                new MappingItem(NoweAutaUE,                         NoweAutaUE,                         typeof(bool),       "Wewnątrzwspólnotowa dostawa nowych środków transportu (Tak/Nie).", FieldValueItem.Empty),
            };
            // Callers receive the items in the order they are listed above.
            return items;
        }
    }
}
