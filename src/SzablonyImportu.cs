/*
 * Builds the import templates the importer works from. Each template is a MetaDane naming a target
 * table, its key column and a plural label, plus an ordered list of MetaDaneKolumn entries. Each
 * entry pairs a field key with a translated caption, a required flag, the .NET type the cell value
 * is read as and, for some, the name of a SQL script bound to that field. Every builder starts its
 * list with the same empty-key "Nie importuj" entry. The builders then add fixed fields, fields
 * that depend on Ustawienia flags or the document type, and user-defined dedicated columns read
 * from DedicatedColumnsDAO. Some results are passed through Sort, which keeps entries with an
 * empty Kolumna at the top and orders the rest by Nazwa.
 */
using System;
using System.Collections.Generic;

using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Currencies;
// The column type constants are read here as GenericCellEditor.DedicatedColumnTypes.
using GenericCellEditor = magazyn.Logika.Model.DedicatedColumns;

namespace magazyn
{
    /// <summary>
    /// Stateless factory: every call rebuilds its list from scratch, so changes to Ustawienia,
    /// currencies or dedicated column definitions show up in the next template requested. Many
    /// builders repeat the same dedicated-column type mapping. Bool becomes bool, Date becomes
    /// DateTime, Decimal becomes decimal, and any other type stays string; a new dedicated type
    /// therefore imports as text unless each copy of that mapping is extended.
    /// </summary>
    public static class SzablonyImportu
    {
        /// <summary>
        /// Serves both as the target table of the item templates and as the table name passed to
        /// GetDedicatedColumns when item dedicated columns are gathered, so the two always refer to
        /// the same name.
        /// </summary>
        public const string TabelaTowar = "Towar";
        /// <summary>
        /// Target table used only by ElementyBiblioteki.
        /// </summary>
        public const string TabelaElementBiblioteki = "ElementBiblioteki";

        /// <summary>
        /// Template for importing items. includeSerialNumbers adds serial-number fields and the
        /// dedicated columns of "SerialNumbersDC", and only with it can batch and expiry fields
        /// appear. The result is sorted, and AfterQuery names "Towar.UtworzBO.sql" so the
        /// opening-balance step the ExtraMessage warns about can follow the row import.
        /// </summary>
        public static MetaDane Towary(bool includeSerialNumbers)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            // Empty-key entry that the user picks to skip a source column; Sort keeps entries with
            // an empty Kolumna ahead of all others, so it stays first after sorting.
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie importuj"), false, typeof(string)));
            // Name, barcode and unit are the only fixed fields flagged as required in this
            // template; every other field here is optional.
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), true, typeof(string)));
            // The fifth argument names a SQL script tied to this field; unit, group, VAT rate,
            // supplier and linked library each get their own script, while plain value fields get
            // none.
            kolumny.Add(new MetaDaneKolumn("IDJednostkiMiary", T.R("Jednostka"), true, typeof(string), "JednostkaMiary.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("IDGrupyTowarow", T.R("Grupa"), false, typeof(string), "GrupyTowarow.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("StanPoczatkowy", T.R("Stan początkowy"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("CenaPoczatkowa", T.R("Cena początkowa"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("CenaZakupu", T.R("Sugerowana cena zakupu"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("CenaSprzedazy", T.R("Sugerowana cena sprzedaży"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("DomyslnaMarza", T.R("Domyślny narzut"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("StanMinimalny", T.R("Stan minimalny"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("StanMaksymalny", T.R("Stan maksymalny"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("IDVatRate", T.R("Stawka VAT"), false, typeof(string), "VatRates.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("IDDostawcy", T.R("Domyślny dostawca"), false, typeof(string), "Kontrahent.IfNotExists.sql"));
            // Read as System.Drawing.Image; the caption tells the user the cell holds a file path
            // or a link, not the picture data itself.
            kolumny.Add(new MetaDaneKolumn("Zdjecie", T.R("Zdjęcie (ścieżka do pliku lub link)"), false, typeof(System.Drawing.Image)));
            kolumny.Add(new MetaDaneKolumn("Usluga", T.R("Usługa"), false, typeof(bool)));
            kolumny.Add(new MetaDaneKolumn("Produkt", T.R("Produkt"), false, typeof(bool)));
            kolumny.Add(new MetaDaneKolumn("Archiwalny", T.R("Archiwum"), false, typeof(bool)));
            // Resolved through its own script by library code, so the cell carries the code text
            // rather than an ID.
            kolumny.Add(new MetaDaneKolumn("IDMaterialLibrary", T.R("Kod powiązanej biblioteki"), false, typeof(string), "Import.ResolveMaterialLibrary.sql"));
            
            // Adds one purchase and one sale price field per currency returned by the DAO, keyed
            // by currency ID and captioned with its short name. For a currency with ID 3 and
            // ShortName "EUR" the keys are "ItemPrices.3.CenaZakupu" and
            // "ItemPrices.3.CenaSprzedazy", captioned "Sugerowana cena zakupu EUR" and "Sugerowana
            // cena sprzedaży EUR". With no currencies the loop adds nothing.
            foreach (Currency cur in CurrencyDAO.Instance.GetCurrencies())
            {
                kolumny.Add(new MetaDaneKolumn("ItemPrices." + cur.ID.ToString() + ".CenaZakupu", T.R("Sugerowana cena zakupu") + " " + cur.ShortName, false, typeof(decimal)));
                kolumny.Add(new MetaDaneKolumn("ItemPrices." + cur.ID.ToString() + ".CenaSprzedazy", T.R("Sugerowana cena sprzedaży") + " " + cur.ShortName, false, typeof(decimal)));
            }

            // Rental defaults: net and gross price and deposit are separate fields, so each can be
            // filled independently; the rental unit is matched by name through its script.
            kolumny.Add(new MetaDaneKolumn("RentPriceNet", T.R("Domyślna cena netto wypożyczenia"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("RentPriceGross", T.R("Domyślna cena brutto wypożyczenia"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("RentDepositNet", T.R("Domyślna kaucja netto wypożyczenia"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("RentDepositGross", T.R("Domyślna kaucja brutto wypożyczenia"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("RentServiceName", T.R("Nazwa usługi na fakturze"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("RentUnitID", T.R("Domyślna jednostka wypożyczenia"), false, typeof(string), "RentalUnits.SelectByName.sql"));

            // Keys starting with "#" mark values that are not plain item table fields; warehouse
            // name is always offered, serial and batch fields only when requested.
            kolumny.Add(new MetaDaneKolumn("#Warehouse", T.R("Nazwa magazynu"), false, typeof(string)));
            // Serial number is offered only when the caller asks for it; batch number and expiry
            // date additionally need the Serie setting, so with Serie on but includeSerialNumbers
            // false neither appears.
            if (includeSerialNumbers)
            {
                kolumny.Add(new MetaDaneKolumn("#SerialNumber", T.R("Numer seryjny"), false, typeof(string)));
                if (Ustawienia.Serie)
                {
                    kolumny.Add(new MetaDaneKolumn("#NumerSerii", T.R("Numer Serii"), false, typeof(string)));
                    kolumny.Add(new MetaDaneKolumn("#DataWażności", T.R("Data ważności"), false, typeof(DateTime)));
                }
            }

            // Item dedicated columns are fetched first; when serial numbers are requested the
            // "SerialNumbersDC" columns are appended to the same list, so both go through one
            // filter and type mapping.
            List<DedicatedColumn> dedicatedColumns = DedicatedColumnsDAO.Instance.GetDedicatedColumns(TabelaTowar, true);

            if (includeSerialNumbers) dedicatedColumns.AddRange(DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true));

            // Link, expression and attachment columns are skipped because they have no plain cell
            // value to import; account-link columns are kept and given a lookup script.
            foreach (DedicatedColumn col in dedicatedColumns)
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.ItemLink) continue;
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Attachment) continue;

                // Default is string; only Bool, Date and Decimal change it, so for example a
                // dictionary or text column arrives as a string cell.
                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                // Dedicated columns are never required; the field key is the column's storage name
                // and the caption is its user-facing name.
                MetaDaneKolumn colToAdd = new MetaDaneKolumn(col.Column, col.Name, false, tp);
                // Account-link columns reuse the contractor lookup, via a script variant for
                // account links, so a contractor name in the cell can be turned into a reference.
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.AccountLink)
                    colToAdd.SubQuery = "Kontrahent.IfNotExistsAccLink.sql";
                kolumny.Add(colToAdd);
            }

            // Key column "IDTowaru"; the ExtraMessage is shown to warn that filling "Stan
            // początkowy" adds or updates the opening-balance document.
            return new MetaDane(TabelaTowar, "IDTowaru", T.R("towarów"))
            {
                Kolumny = Sort(kolumny),
                AfterQuery = "Towar.UtworzBO.sql",
                ExtraMessage = T.R("UWAGA: Import towarów z kolumną 'Stan początkowy' dodaje lub aktualizuje Bilans otwarcia (dokument BO).")
            };
        }

        /// <summary>
        /// Price-update template: barcode is the only required field and identifies the item whose
        /// "Cena" is set. With just three entries the list is returned unsorted.
        /// </summary>
        public static MetaDane AktualizacjaCen()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Cena", T.R("Cena"), false, typeof(decimal)));

            return new MetaDane(TabelaTowar, "IDTowaru", T.R("towarów"))
            {
                Kolumny = kolumny
            };
        }

        /// <summary>
        /// Item template with stock. It resembles Towary but uses keys without the "#" prefix and
        /// no per-currency or rental fields, and settings rather than a parameter decide which
        /// serial, location and batch fields appear.
        /// </summary>
        public static MetaDane TowaryZeStanami()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("IDJednostkiMiary", T.R("Jednostka"), true, typeof(string), "JednostkaMiary.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("IDGrupyTowarow", T.R("Grupa"), false, typeof(string), "GrupyTowarow.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("StanPoczatkowy", T.R("Stan początkowy"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("CenaPoczatkowa", T.R("Cena początkowa"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("CenaZakupu", T.R("Sugerowana cena zakupu"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("CenaSprzedazy", T.R("Sugerowana cena sprzedaży"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("DomyslnaMarza", T.R("Domyślny narzut"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("StanMinimalny", T.R("Stan minimalny"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("StanMaksymalny", T.R("Stan maksymalny"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("IDVatRate", T.R("Stawka VAT"), false, typeof(string), "VatRates.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("IDDostawcy", T.R("Domyślny dostawca"), false, typeof(string), "Kontrahent.IfNotExists.sql"));
            // Caption differs from Towary: only a file path is mentioned here.
            kolumny.Add(new MetaDaneKolumn("Zdjecie", T.R("Zdjęcie (ścieżka do pliku)"), false, typeof(System.Drawing.Image)));
            kolumny.Add(new MetaDaneKolumn("Usluga", T.R("Usługa"), false, typeof(bool)));
            kolumny.Add(new MetaDaneKolumn("Produkt", T.R("Produkt"), false, typeof(bool)));
            // Warehouse name is always present; serial number appears only when the NumerySeryjne
            // setting is on.
            kolumny.Add(new MetaDaneKolumn("Warehouse", T.R("Nazwa magazynu"), false, typeof(string)));
            if (Ustawienia.NumerySeryjne) kolumny.Add(new MetaDaneKolumn("SerialNumber", T.R("Numer seryjny"), false, typeof(string)));
            // Location code and name are offered as a pair only when warehouse locations are
            // enabled.
            if (Ustawienia.WarehouseLocations)
            {
                kolumny.Add(new MetaDaneKolumn("KodLokalizacji", T.R("Kod lokalizacji"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("NazwaLokalizacji", T.R("Nazwa lokalizacji"), false, typeof(string)));
            }
            // Batch number and expiry date depend only on the Serie setting here, unlike Towary
            // where serial numbers must also be requested.
            if (Ustawienia.Serie)
            {
                kolumny.Add(new MetaDaneKolumn("NumerSerii", T.R("Numer Serii"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("DataWażności", T.R("Data ważności"), false, typeof(DateTime)));
            }
            // Same type filter as Towary plus AccountLink, so this template offers no
            // contractor-linked dedicated columns at all.
            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns(TabelaTowar, true))
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.ItemLink) continue;
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.AccountLink) continue;
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Attachment) continue;

                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
            }

            // Serial-number dedicated columns are always appended here, regardless of the
            // NumerySeryjne setting. Each goes through the same type mapping, but this loop has no
            // type-based skipping.
            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true))
            {
                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
            }

            // Keeps the same target table and key column as Towary, but sets no AfterQuery or
            // ExtraMessage.
            return new MetaDane(TabelaTowar, "IDTowaru", T.R("towarów"))
            {
                Kolumny = Sort(kolumny)
            };
        }

        /// <summary>
        /// Template for the items of one library. libID is stored as IDTabeliPowiazanej, so each
        /// imported row is tied to that library. The warehouse ID is explicitly not inserted.
        /// </summary>
        public static MetaDane ElementyBiblioteki(int libID)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie importuj"), false, typeof(string)));
            // Name and barcode are both optional, leaving it to the importer which one identifies
            // the item; only the quantity is required.
            kolumny.Add(new MetaDaneKolumn("NazwaTowaru", T.R("Nazwa"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Ilosc", T.R("Ilość"), true, typeof(decimal)));

            // Only String-typed item dedicated columns are offered, and always as string, so no
            // type mapping is needed here.
            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns(TabelaTowar, true))
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.String)
                    kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, typeof(string)));

            return new MetaDane(TabelaElementBiblioteki, "IDElementuBiblioteki", T.R("elementów biblioteki"))
            {
                Kolumny = Sort(kolumny),
                IDTabeliPowiazanej = libID,
                CzyWstawicIDMagazynu=false
            };
        }

        /// <summary>
        /// Contractor template. Fixed address, contact and role fields come first, then fields
        /// switched on by settings, then contractor dedicated columns; the list is sorted and
        /// "Kontrahent.SprawdzCzyWidoczny.sql" runs as the AfterQuery.
        /// </summary>
        public static MetaDane Kontrahenci()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            // Contractor name is the only required field.
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa Kontrahenta"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NIP", T.R("NIP"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Regon", T.R("Regon"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodPocztowy", T.R("Kod Pocztowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Miejscowosc", T.R("Miejscowość"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("UlicaLokal", T.R("Ulica"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("AdresWWW", T.R("Adres WWW"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Email", T.R("Email"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Telefon", T.R("Telefon"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Fax", T.R("Fax"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("OsobaKontaktowa", T.R("Osoba Kontaktowa"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));

            // Role flags are read as bool; the captions ask for yes/no values in the cell.
            kolumny.Add(new MetaDaneKolumn("Dostawca", T.R("Dostawca (tak/nie)"), false, typeof(bool)));
            kolumny.Add(new MetaDaneKolumn("Odbiorca", T.R("Odbiorca (tak/nie)"), false, typeof(bool)));
            kolumny.Add(new MetaDaneKolumn("Pracownik", T.R("Pracownik (tak/nie)"), false, typeof(bool)));
            // The VAT payer is given by tax ID and resolved by a script that looks contractors up
            // by that ID.
            kolumny.Add(new MetaDaneKolumn("IDPlatnikaVat", T.R("Płatnik VAT (NIP)"), false, typeof(string), "Kontrahent.IfNotExistsByNIP.sql"));
            // Country, price list and payment type are entered by name and resolved by their
            // scripts.
            kolumny.Add(new MetaDaneKolumn("IDKraju", T.R("Kraj kontrahenta"), false, typeof(string), "Kraj.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("IDPriceList", T.R("Cennik"), false, typeof(string), "PriceLists.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("IDPaymentType", T.R("Domyślny sposób płatności"), false, typeof(string), "PaymentTypes.IfNotExists.sql"));
            // Delivery address fields are separate columns, so a contractor can get a delivery
            // address without changing the main one.
            kolumny.Add(new MetaDaneKolumn("NazwaAdresuDostawy", T.R("Nazwa adresu dostawy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodPocztowyDostawy", T.R("Kod pocztowy dostawy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("SupplyCity", T.R("Miejscowość dostawy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("UlicaDostawy", T.R("Ulica dostawy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("TelefonDostawy", T.R("Telefon dostawy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("OsobaKontaktowaDostawy", T.R("Osoba kontaktowa dostawy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NrKonta", T.R("Nr konta bankowego"), false, typeof(string)));
            // Offered only when transport types are enabled in settings.
            if (Ustawienia.RodzajeTransportu)
                kolumny.Add(new MetaDaneKolumn("IDRodzajuTransportu", T.R("Domyślny rodzaj transportu"), false, typeof(string), "RodzajTransportu.IfNotExists.sql"));

            // Default currency is entered as a code and resolved by its script; offered only when
            // currencies are in use.
            if (Ustawienia.UseCurrencies)
                kolumny.Add(new MetaDaneKolumn("IDCurrency", T.R("Domyślna waluta (kod)"), false, typeof(string), "Import.ResolveCurrency.sql"));

            // Only expression columns are skipped here; link and attachment dedicated columns stay
            // in and are read with the default string type.
            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent", true))
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
            }

            // Target table and label are given without T.R, so the plural label is not translated
            // in this template.
            return new MetaDane("Kontrahent", "IDKontrahenta", "kontrahentów")
            {
                Kolumny = Sort(kolumny),
                AfterQuery = "Kontrahent.SprawdzCzyWidoczny.sql",
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Defaults to a single-document import with productImport left Unset.
        /// </summary>
        public static MetaDane Dokumenty(RRM docType)
        {
            return Dokumenty(docType, true);
        }

        /// <summary>
        /// Keeps productImport Unset; it is forwarded only to the line dedicated-column query.
        /// </summary>
        public static MetaDane Dokumenty(RRM docType, bool singleDocument)
        {
            return Dokumenty(docType, singleDocument, Trilean.Unset);
        }

        /// <summary>
        /// Template for warehouse-document lines. docType decides which price, location, batch and
        /// warehouse fields appear. singleDocument false adds per-row document number, date,
        /// contractor and header dedicated columns, so one file can produce many documents. The
        /// list is left in insertion order.
        /// </summary>
        public static MetaDane Dokumenty(RRM docType, bool singleDocument, Trilean productImport)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            // Name, barcode, unit and quantity are all optional here; the only fields that can be
            // required are the location code below and the document number in multi-document mode.
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa towaru"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("IDJednostkiMiary", T.R("Jednostka"), false, typeof(string), "JednostkaMiary.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("Ilosc", T.R("Ilość"), false, typeof(decimal)));

            // A contractor column is offered only for a single delivery; in multi-document mode
            // the contractor comes from the text fields added further down.
            if (docType == RRM.Dostawa && singleDocument)
                kolumny.Add(new MetaDaneKolumn("IDKontrahenta", T.R("Nazwa kontrahenta"), false, typeof(string), "Kontrahent.IfNotExists.sql"));

            // Warehouse transfers and location changes carry no unit price, so the field is left
            // out for those two types.
            if (!DocHlpr.In(docType, RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji))
            {
                MetaDaneKolumn cenaJednostkowaColumnMetaData = new MetaDaneKolumn("CenaJednostkowa", T.R("Cena jednostkowa"), false, typeof(decimal));
                // The alternative name lets a source header "Cena" be matched to this field as
                // well as "Cena jednostkowa".
                cenaJednostkowaColumnMetaData.AlternativeNames.Add(T.R("Cena"));
                kolumny.Add(cenaJednostkowaColumnMetaData);
            }
            // A foreign-currency price needs three things at once: the document-level currency
            // setting, a delivery or sale, and a single document.
            if (Ustawienia.UseCurrenciesOnWT && DocHlpr.In(docType, RRM.Dostawa, RRM.Sprzedaz) && singleDocument)
                kolumny.Add(new MetaDaneKolumn("CurrencyPrice", T.R("Cena w walucie obcej"), false, typeof(decimal)));

            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));

            // Location code is offered only when locations are enabled. It becomes required only
            // when ForceLocationSpecifying is also on and the document adds stock, is a transfer
            // or is a location change; other types keep it optional.
            if (Ustawienia.WarehouseLocations)
            {
                MetaDaneKolumn locCol = new MetaDaneKolumn("KodLokalizacji", T.R("Kod lokalizacji"), false, typeof(string));
                if (Ustawienia.ForceLocationSpecifying)
                    if (DocHlpr.IsPositiveType(docType) || 
                        docType == RRM.PrzesuniecieMM ||
                        docType == RRM.ZmianaLokalizacji)
                        locCol.Wymagane = true;
                kolumny.Add(locCol);
            }
            // With batches enabled, expiry date is offered only on stock-increasing types, while
            // batch number is offered on every type.
            if (Ustawienia.Serie)
            {
                if (DocHlpr.IsPositiveType(docType))
                    kolumny.Add(new MetaDaneKolumn("DataWażności", T.R("Data ważności"), false, typeof(DateTime)));
                kolumny.Add(new MetaDaneKolumn("NumerSerii", T.R("Numer Serii"), false, typeof(string)));
            }
            // Transfers need both source and target warehouse symbols per row.
            if (docType == RRM.PrzesuniecieMM)
            {
                kolumny.Add(new MetaDaneKolumn("MagazynZrodlowy", T.R("Symbol magazynu źródłowego"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("MagazynDocelowy", T.R("Symbol magazynu docelowego"), false, typeof(string)));
            }
            // Multi-document mode: rows are grouped into documents by number, so NrDokumentu
            // becomes required; the document date is offered only for sales and deliveries.
            if (!singleDocument)
            {
                kolumny.Add(new MetaDaneKolumn("NrDokumentu", T.R("Numer dokumentu"), true, typeof(string)));
                if (docType == RRM.Sprzedaz || docType == RRM.Dostawa)
                    kolumny.Add(new MetaDaneKolumn("Data", T.R("Data dokumentu"), false, typeof(DateTime)));
                kolumny.Add(new MetaDaneKolumn("Kontrahent", T.R("Kontrahent"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Ulica", T.R("Ulica kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Kod", T.R("Kod pocztowy kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Miasto", T.R("Miasto kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("UwagiDokumentu", T.R("Uwagi dokumentu"), false, typeof(string)));

                // Header dedicated columns come from "RuchMagazynowy" filtered by docType and are
                // offered only in multi-document mode; in single-document mode nothing is added
                // for the header.
                foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("RuchMagazynowy", true, docType))
                {
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                    Type tp = typeof(string);
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                        else
                            if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                    kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
                }
            }

            // Line dedicated columns are always added, filtered by docType and by productImport;
            // the null argument is passed explicitly as a string.
            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("ElementRuchuMagazynowego", true, docType, (string)null, productImport))
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
            }

            // Target is the document line table; the warehouse ID is not inserted for these rows.
            return new MetaDane("ElementRuchuMagazynowego", "IDElementuRuchuMagazynowego", T.R("dokumentów"))
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Template for document headers only. The dedicated columns come from the table that
        /// DedicatedColumnTables maps docType to, filtered by docType; the list is not sorted.
        /// </summary>
        public static MetaDane DocumentHeaders(RRM docType)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NrDokumentu", T.R("Numer dokumentu"), false, typeof(string)));
            // Declared with the string type, unlike the DateTime date field in the Dokumenty
            // multi-document mode.
            kolumny.Add(new MetaDaneKolumn("Data", T.R("Data dokumentu"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            // Status is offered only for invoice document types.
            if (DocHlpr.IsInvoiceType(docType))
                kolumny.Add(new MetaDaneKolumn("Status", T.R("Status"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Kontrahent", T.R("Kontrahent"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Ulica", T.R("Ulica kontrahenta"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Kod", T.R("Kod pocztowy kontrahenta"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Miasto", T.R("Miasto kontrahenta"), false, typeof(string)));

            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns(DedicatedColumnTables.DedicatedTableForDocumentType(docType), true, docType))
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
            }

            // Targets "RuchMagazynowy" with its own key column, separately from the line
            // templates.
            return new MetaDane("RuchMagazynowy", "IDRuchuMagazynowego", T.R("dokumentów"))
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Defaults to a single-invoice import.
        /// </summary>
        public static MetaDane Faktury()
        {
            return Faktury(true);
        }

        /// <summary>
        /// Template for invoice lines. Net and gross price and a VAT rate text are offered
        /// together. Line dedicated columns come from "InvoiceLines". In multi-invoice mode a
        /// required contractor and address fields are added, plus currency fields when the setting
        /// allows.
        /// </summary>
        public static MetaDane Faktury(bool singleDocument)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa towaru"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Ilosc", T.R("Ilość"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("CenaNetto", T.R("Cena netto"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("CenaBrutto", T.R("Cena brutto"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("StawkaVAT", T.R("Stawka VAT"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            // Location code is always optional here, with no dependence on document type.
            if (Ustawienia.WarehouseLocations)
                kolumny.Add(new MetaDaneKolumn("KodLokalizacji", T.R("Kod lokalizacji"), false, typeof(string)));
            // Per-line item name overrides are offered only when the setting allows changing item
            // names on orders; the same setting governs invoices here.
            if (Ustawienia.AllowItemNameChangeOnOrders)
                kolumny.Add(new MetaDaneKolumn("ItemNameOnDocument", T.R("Nazwa towaru na dokumencie"), false, typeof(string)));

            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("InvoiceLines", true))
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
            }

            // Multiple invoices are told apart by contractor, which is why Kontrahent is required
            // in this mode; unlike Dokumenty and Zamowienia there is no document number field
            // here.
            if (!singleDocument)
            {
                kolumny.Add(new MetaDaneKolumn("Kontrahent", T.R("Kontrahent"), true, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Ulica", T.R("Ulica kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Kod", T.R("Kod pocztowy kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Miasto", T.R("Miasto kontrahenta"), false, typeof(string)));
                // The currency and both exchange-rate fields are read as strings and carry no
                // lookup script.
                if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
                {
                    kolumny.Add(new MetaDaneKolumn("IDCurrency", T.R("Waluta"), false, typeof(string)));
                    kolumny.Add(new MetaDaneKolumn("IDCurrencyRateSrcToForeign", T.R("Kurs waluty (bazowa->obca)"), false, typeof(string)));
                    kolumny.Add(new MetaDaneKolumn("IDCurrencyRateForeignToSrc", T.R("Kurs waluty (obca->bazowa)"), false, typeof(string)));
                }
            }

            return new MetaDane("InvoiceLines", "IDInvoiceLine", T.R("faktur"))
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Template for order lines. Prices depend on UseVat, line and order dedicated columns are
        /// merged, and captions are made distinct when they clash. In multi-order mode the document
        /// number becomes required and contractor fields are added. The result names Orders as its
        /// parent table.
        /// </summary>
        public static MetaDane Zamowienia(bool singleDocument)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa towaru"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Ilosc", T.R("Ilość"), false, typeof(decimal)));
            // With VAT in use, the net price, gross price and rate fields appear; otherwise a
            // single unit price field does.
            if (Ustawienia.UseVat)
            {
                kolumny.Add(new MetaDaneKolumn("CenaNetto", T.R("Cena netto"), false, typeof(decimal)));
                kolumny.Add(new MetaDaneKolumn("CenaBrutto", T.R("Cena brutto"), false, typeof(decimal)));
                kolumny.Add(new MetaDaneKolumn("StawkaVAT", T.R("Stawka VAT"), false, typeof(string)));
            }
            else
            {
                kolumny.Add(new MetaDaneKolumn("CenaJednostkowa", T.R("Cena jednostkowa"), false, typeof(decimal)));
            }
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            if (Ustawienia.WarehouseLocations)
                kolumny.Add(new MetaDaneKolumn("KodLokalizacji", T.R("Kod lokalizacji"), false, typeof(string)));
            // Created with Wymagane false and held in a local, so the multi-order branch can set
            // Wymagane on it after the dedicated columns are added.
            MetaDaneKolumn nrDokumentu = new MetaDaneKolumn("NrDokumentu", T.R("Numer dokumentu"), false, typeof(string));
            kolumny.Add(nrDokumentu);
            if (Ustawienia.AllowItemNameChangeOnOrders)
                kolumny.Add(new MetaDaneKolumn("ItemNameOnDocument", T.R("Nazwa towaru na dokumencie"), false, typeof(string)));

            // Copies the line columns into a new list before appending the order-header columns,
            // then processes both in one loop.
            List<DedicatedColumn> columnsSrc = new List<DedicatedColumn>(DedicatedColumnsDAO.Instance.GetDedicatedColumns("OrderLines", true));
            columnsSrc.AddRange(DedicatedColumnsDAO.Instance.GetDedicatedColumns("Orders", true));

            foreach (DedicatedColumn col in columnsSrc)
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                // A dedicated column whose caption matches an existing one, ignoring case, gets
                // its table's label appended. For example, a column "Uwagi" from Orders, when
                // "Uwagi" is already present, becomes "Uwagi (" + the label the DAO returns for
                // "Orders" + ")". The suffixed name is not checked again.
                string name = col.Name;
                if (ContainsColumnWithName(kolumny, name))
                    name += " (" + DedicatedColumnsDAO.Instance.GetLabelForTableName(col.Table) + ")";

                kolumny.Add(new MetaDaneKolumn(col.Column, name, false, tp));
            }

            // In single-order mode the document number stays optional and no contractor fields are
            // added.
            if (!singleDocument)
            {
                nrDokumentu.Wymagane = true;
                kolumny.Add(new MetaDaneKolumn("Kontrahent", T.R("Kontrahent"), true, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Ulica", T.R("Ulica kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Kod", T.R("Kod pocztowy kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Miasto", T.R("Miasto kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("UwagiDokumentu", T.R("Uwagi dokumentu"), false, typeof(string)));
            }

            // ParentTableName and ParentTableIDColumnName name the header table and its key, so
            // lines are attached to orders.
            return new MetaDane("OrderLines", "IDOrderLine", T.R("zamówień"))
            {
                ParentTableName = "Orders",
                ParentTableIDColumnName = "IDOrder",
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Template for rental lines. Quantity is required, and price fields plus the billing unit
        /// are offered only for the Wypozyczenie type; other rental types get just the item,
        /// quantity and remarks.
        /// </summary>
        public static MetaDane Wypozyczenia(RRM docType)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa towaru"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Ilosc", T.R("Ilość"), true, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            if (docType == RRM.Wypozyczenie)
            {
                // UseVat picks between the net, gross and VAT trio and a single unit price, as in
                // Zamowienia.
                if (Ustawienia.UseVat)
                {
                    kolumny.Add(new MetaDaneKolumn("CenaNetto", T.R("Cena netto"), false, typeof(decimal)));
                    kolumny.Add(new MetaDaneKolumn("CenaBrutto", T.R("Cena brutto"), false, typeof(decimal)));
                    kolumny.Add(new MetaDaneKolumn("StawkaVAT", T.R("Stawka VAT"), false, typeof(string)));
                }
                else
                {
                    kolumny.Add(new MetaDaneKolumn("CenaJednostkowa", T.R("Cena jednostkowa"), false, typeof(decimal)));
                }
                kolumny.Add(new MetaDaneKolumn("JednostkaRozliczeniowa", T.R("Jednostka rozliczeniowa"), false, typeof(string)));
            }

            // Lines go to "RentalDocumentLines" with "RentalDocuments" as the parent table.
            return new MetaDane("RentalDocumentLines", "IDRentalDocumentLine", T.R("wypożyczeń"))
            {
                ParentTableName = "RentalDocuments",
                ParentTableIDColumnName = "IDRentalDocument",
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Template for reservation lines. Quantity is required. In multi-reservation mode a
        /// required contractor and address fields are added. Only String-typed item dedicated
        /// columns are offered.
        /// </summary>
        public static MetaDane Rezerwacje(bool singleDocument)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa towaru"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Ilosc", T.R("Ilość"), true, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            

            // There is no reservation number field, so in multi-reservation mode the contractor is
            // what groups rows.
            if (!singleDocument)
            {
                kolumny.Add(new MetaDaneKolumn("Kontrahent", T.R("Kontrahent"), true, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Ulica", T.R("Ulica kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Kod", T.R("Kod pocztowy kontrahenta"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Miasto", T.R("Miasto kontrahenta"), false, typeof(string)));
            }

            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns(TabelaTowar, true))
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.String)
                    kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, typeof(string)));

            // Lines go to "ReservationLines" with "Reservations" as the parent table.
            return new MetaDane("ReservationLines", "IDReservationLine", T.R("rezerwacji"))
            {
                ParentTableName = "Reservations",
                ParentTableIDColumnName = "IDReservation",
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Linear scan of the list, comparing Nazwa with String.Compare in case-insensitive mode.
        /// It returns true on the first match and false for an empty list, so "uwagi" matches
        /// "Uwagi".
        /// </summary>
        private static bool ContainsColumnWithName(List<MetaDaneKolumn> list, string name)
        {
            foreach (MetaDaneKolumn col in list)
                if (String.Compare(col.Nazwa, name, true) == 0) return true;

            return false;
        }

        /// <summary>
        /// Template for serial numbers on a document. Rental types are handed to
        /// RentalSerialNumbers, so their pricing rules apply instead. For other types the serial
        /// number is required, and dedicated serial-number columns are offered only on
        /// stock-increasing documents.
        /// </summary>
        public static MetaDane NumerySeryjne(RRM docType)
        {
            if (DocHlpr.IsRentalType(docType))
                return RentalSerialNumbers(docType);

            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            // Serial number is the only required field; the item can be given by barcode or name,
            // and the unit is resolved through its script.
            kolumny.Add(new MetaDaneKolumn("NumerSeryjny", T.R("Numer seryjny"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa towaru"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("IDJednostkiMiary", T.R("Jednostka"), false, typeof(string), "JednostkaMiary.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("CenaJednostkowa", T.R("Cena jednostkowa"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            if (Ustawienia.WarehouseLocations)
                kolumny.Add(new MetaDaneKolumn("KodLokalizacji", T.R("Kod lokalizacji"), false, typeof(string)));
            // Transfers need source and target warehouse symbols, as in Dokumenty.
            if (docType == RRM.PrzesuniecieMM)
            {
                kolumny.Add(new MetaDaneKolumn("MagazynZrodlowy", T.R("Symbol magazynu źródłowego"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("MagazynDocelowy", T.R("Symbol magazynu docelowego"), false, typeof(string)));
            }
            // Serial-number dedicated columns are filled only when serials enter stock, so
            // outgoing types offer none.
            if (DocHlpr.IsPositiveType(docType))
            {
                foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true))
                {
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                    Type tp = typeof(string);
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                        else
                            if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                    kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
                }
            }

            // An empty key column name is passed for the "SerialNumbers" table.
            return new MetaDane("SerialNumbers", "", T.R("numerów seryjnych"))
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Template for updating existing serial numbers. The serial number is required. Item
        /// fields are offered only when serials are unique per item, since only then the item is
        /// needed to find the serial. Serial dedicated columns are always offered.
        /// </summary>
        public static MetaDane NumerySeryjne_Aktualizacja()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NumerSeryjny", T.R("Numer seryjny"), true, typeof(string)));

            // With any other uniqueness setting the serial number alone identifies the row, so no
            // item fields are added.
            if (Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Item)
            {
                kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa towaru"), false, typeof(string)));
                kolumny.Add(new MetaDaneKolumn("IDJednostkiMiary", T.R("Jednostka"), false, typeof(string), "JednostkaMiary.IfNotExists.sql"));
            }

            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true))
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                kolumny.Add(new MetaDaneKolumn(col.Column, col.Name, false, tp));
            }

            // Targets "SerialNumbersDC" rather than "SerialNumbers", with an empty key column
            // name.
            return new MetaDane("SerialNumbersDC", "", T.R("numerów seryjnych"))
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }
        
        /// <summary>
        /// Template for serial numbers on rental documents. It has a billing unit instead of a unit
        /// and location, prices chosen by UseVat, and no dedicated columns. docType is accepted but
        /// not used in the body.
        /// </summary>
        public static MetaDane RentalSerialNumbers(RRM docType)
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NumerSeryjny", T.R("Numer seryjny"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa towaru"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("JednostkaRozliczeniowa", T.R("Jednostka rozliczeniowa"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));
            // UseVat selects the net, gross and VAT trio or a single unit price.
            if (Ustawienia.UseVat)
            {
                kolumny.Add(new MetaDaneKolumn("CenaNetto", T.R("Cena netto"), false, typeof(decimal)));
                kolumny.Add(new MetaDaneKolumn("CenaBrutto", T.R("Cena brutto"), false, typeof(decimal)));
                kolumny.Add(new MetaDaneKolumn("StawkaVAT", T.R("Stawka VAT"), false, typeof(string)));
            }
            else
            {
                kolumny.Add(new MetaDaneKolumn("CenaJednostkowa", T.R("Cena jednostkowa"), false, typeof(decimal)));
            }

            // Same target table and empty key as NumerySeryjne, so both serial templates load into
            // one table.
            return new MetaDane("SerialNumbers", "", T.R("numerów seryjnych"))
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }



        /// <summary>
        /// Discount template: every field except the skip entry is required, with start and end
        /// dates read as DateTime and the value as decimal.
        /// </summary>
        public static MetaDane Rabaty()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nazwa", T.R("Nazwa Rabatu"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("DataPoczątkowa", T.R("Data początkowa"), true, typeof(DateTime)));
            kolumny.Add(new MetaDaneKolumn("DataKońcowa", T.R("Data końcowa"), true, typeof(DateTime)));
            kolumny.Add(new MetaDaneKolumn("Typ", T.R("Typ rabatu"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Wartość", T.R("Wartość rabatu"), true, typeof(decimal)));

            return new MetaDane("Discounts", "IDDiscount", "rabatów")
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Price-list item template with every field optional; the item is given by name or
        /// barcode, and "Magazyn" is declared with the decimal type.
        /// </summary>
        public static MetaDane Cenniki()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NazwaTowaru", T.R("Nazwa towaru"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodTowaru", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Jednostka", T.R("Jednostka"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Cena", T.R("Cena"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Rabat", T.R("Rabat"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Magazyn", T.R("Magazyn"), false, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Uwagi", T.R("Uwagi"), false, typeof(string)));

            return new MetaDane("PriceListItems", "IDPriceListItem", "cenników")
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Warehouse location template: code and description are required and the priority is read
        /// as int. CzyWstawicIDMagazynu true makes the warehouse ID part of the inserted rows.
        /// </summary>
        public static MetaDane Lokalizacje()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("LocationCode", T.R("Kod lokalizacji"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("LocationName", T.R("Opis lokalizacji"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Priority", T.R("Priorytet lokalizacji"), false, typeof(int)));
            return new MetaDane("WarehouseLocations", "IDWarehouseLocation", T.R("lokalizacji"))
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = true
            };
        }

        /// <summary>
        /// Item-component template: the component is given by name or barcode and only the quantity
        /// is required.
        /// </summary>
        public static MetaDane SkladoweTowaru()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NazwaTowaru", T.R("Nazwa"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod kreskowy"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Ilosc", T.R("Ilość"), true, typeof(decimal)));

            return new MetaDane("ItemComponents", "IDItemComponent", T.R("składowych towaru"))
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }



        /// <summary>
        /// Payment document template: only the amount is required. The contractor, settled invoice
        /// and currency are given as text without lookup scripts.
        /// </summary>
        public static MetaDane PaymentDocuments()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Number", T.R("Numer"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Date", T.R("Data"), false, typeof(DateTime)));
            kolumny.Add(new MetaDaneKolumn("Remarks", T.R("Tytułem"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Amount", T.R("Kwota"), true, typeof(decimal)));
            kolumny.Add(new MetaDaneKolumn("Account", T.R("Kontrahent"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Invoice", T.R("Rozliczana faktura"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Currency", T.R("Waluta"), false, typeof(string)));

            return new MetaDane("CashDocuments", "IDCashDocument", "dokumentów płatności")
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Template for the value list of a dedicated dictionary column: one required value per
        /// row.
        /// </summary>
        public static MetaDane DedicatedColumnComboValue()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Wartosc", T.R("Wartość"), true, typeof(string)));

            return new MetaDane("DedicatedComboDict", "IDDedicatedComboDict", "wartości")
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }

        /// <summary>
        /// Sorts the given list in place and returns that same list. Entries with an empty Kolumna
        /// go first and the rest are ordered by Nazwa with culture-sensitive, case-sensitive
        /// String.Compare. List.Sort is not stable, so entries with equal captions can change
        /// order.
        /// </summary>
        private static List<MetaDaneKolumn> Sort(List<MetaDaneKolumn> kolumny)
        {
            kolumny.Sort(delegate(MetaDaneKolumn col1, MetaDaneKolumn col2) {
                // Identical references compare equal, so an entry is never reported as smaller
                // than itself.
                if (col1 == col2) return 0;
                // An empty Kolumna on the left sorts first regardless of the right side, which
                // keeps the "Nie importuj" entry at the top.
                if (Str.IsEmpty(col1.Kolumna)) return -1;
                // The mirrored case: an empty Kolumna on the right puts the left entry after it.
                if (Str.IsEmpty(col2.Kolumna)) return 1;
                else
                    return String.Compare(col1.Nazwa, col2.Nazwa);
            });

            // Returned so callers can assign the sort result directly to Kolumny.
            return kolumny;
        }

        /// <summary>
        /// Library header template: name and code are required, the linked product is optional, and
        /// library dedicated columns are added with the same clash suffixing as Zamowienia. The
        /// result is sorted, and the warehouse ID is inserted.
        /// </summary>
        internal static MetaDane NaglowkiBiblioteki()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NazwaBiblioteki", T.R("Nazwa biblioteki"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodBiblioteki", T.R("Kod biblioteki"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NazwaTowaru", T.R("Nazwa produktu"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodKreskowy", T.R("Kod produktu"), false, typeof(string)));

            // Only expression columns are skipped; other dedicated types are mapped as in the
            // other builders.
            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Biblioteka", true))
            {
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Expression) continue;

                Type tp = typeof(string);
                if (col.Type == GenericCellEditor.DedicatedColumnTypes.Bool) tp = typeof(bool);
                else
                    if (col.Type == GenericCellEditor.DedicatedColumnTypes.Date) tp = typeof(DateTime);
                    else
                        if (col.Type == GenericCellEditor.DedicatedColumnTypes.Decimal) tp = typeof(decimal);

                // A clash with an earlier caption, ignoring case, appends the label of the
                // column's table; for example a dedicated "Kod biblioteki" would become "Kod
                // biblioteki (" + the label for "Biblioteka" + ")".
                string name = col.Name;
                if (ContainsColumnWithName(kolumny, name))
                    name += " (" + DedicatedColumnsDAO.Instance.GetLabelForTableName(col.Table) + ")";

                kolumny.Add(new MetaDaneKolumn(col.Column, name, false, tp));
            }

            return new MetaDane("Biblioteka", "IDBiblioteki", T.R("nagłówków biblioteki"))
            {
                Kolumny = Sort(kolumny),
                CzyWstawicIDMagazynu = true
            };
        }

        /// <summary>
        /// Template for products with raw materials. Each row pairs a product and one raw material
        /// with the quantity used. Names, codes and quantity are required, and both units are
        /// resolved through the unit script.
        /// </summary>
        internal static MetaDane ProduktyZSurowcami()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("NazwaProduktu", T.R("Nazwa produktu"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodProduktu", T.R("Kod produktu"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("JednostkaProduktu", T.R("Jednostka produktu"), false, typeof(string), "JednostkaMiary.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("NazwaSurowca", T.R("Nazwa surowca"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("KodSurowca", T.R("Kod surowca"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("JednostkaSurowca", T.R("Jednostka surowca"), false, typeof(string), "JednostkaMiary.IfNotExists.sql"));
            kolumny.Add(new MetaDaneKolumn("Ilosc", T.R("Ilość surowca"), true, typeof(decimal)));

            // Targets the item table with the same key column as Towary; the list is sorted and no
            // further options are set.
            return new MetaDane(TabelaTowar, "IDTowaru", T.R("towarów"))
            {
                Kolumny = Sort(kolumny)                
            };
        }

        /// <summary>
        /// Document relation template: each row links two documents by number, and both numbers are
        /// required.
        /// </summary>
        public static MetaDane DocumentsRelations()
        {
            List<MetaDaneKolumn> kolumny = new List<MetaDaneKolumn>();
            kolumny.Add(new MetaDaneKolumn("", T.R("Nie Importuj"), false, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nr1", T.R("Numer dokumentu 1"), true, typeof(string)));
            kolumny.Add(new MetaDaneKolumn("Nr2", T.R("Numer dokumentu 2"), true, typeof(string)));
            
            return new MetaDane("DocumentRelations", "IDDocumentRelation", "relacji")
            {
                Kolumny = kolumny,
                CzyWstawicIDMagazynu = false
            };
        }
    }
}
