/*
 * Maps KSeF invoice flags and values, keyed by constant names, to stored configuration. A
 * configured value is either a fixed boolean, a literal string, or a dedicated column that is read
 * for each record. The parameterless constructor builds the full list of known items, fills each
 * one from a setting named with the KSEFMAP_ prefix, and indexes them by name. The other
 * constructor indexes a caller-supplied list instead. IsFlagSet, GetValueDec and GetValueStr then
 * resolve a key for a record id: they return a neutral value when the key is absent or unset, and
 * throw when the configured value type does not fit.
 */
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.DAO;
using System;
using System.Collections.Generic;

namespace magazyn.Logika.eFaktury.KSeF.Mapping
{
    class KsefMapping
    {
        /// <summary>
        /// Prefixed to each item name to form its settings key; for example, P_16 is stored under
        /// KSEFMAP_P_16.
        /// </summary>
        public const string SettingsPrefix = "KSEFMAP_";

        #region Faktura
        /// <summary>
        /// These names serve both as dictionary keys and, with the prefix, as settings keys, so
        /// renaming one leaves any value already stored under the old name unread.
        /// </summary>
        public const string P_16 = "P_16"; //Metoda kasowa
        public const string P_17 = "P_17"; //Samofakturowanie
        public const string P_18A = "P_18A"; //Mechanizm podzielonej płatności
        public const string P_23 = "P_23"; //Faktura wystawiana w procedurze trójstronnej uproszczonej
        public const string P_PMarzy_2 = "P_PMarzy_2"; //Procedura marży dla biur podróży
        public const string P_PMarzy_3_1 = "P_PMarzy_3_1"; //Procedura marży - towary używane
        public const string P_PMarzy_3_2 = "P_PMarzy_3_2"; //Procedura marży - dzieła sztuki
        public const string P_PMarzy_3_3 = "P_PMarzy_3_3"; //Procedura marży - przedmioty kolekcjonerskie i antyki
        public const string FP = "FP"; //Faktura wystawiona na podstawie paragonu
        public const string ZwrotAkcyzy = "ZwrotAkcyzy"; //Zwrot akcyzy dla rolników     
        #endregion

        #region Wiersz
        public const string WSTO_EE = "WSTO_EE"; //wewnątrzwspólnotowa sprzedaż towarów na odległość, świadczenie usług telekomunikacyjnych, nadawczych i elektronicznych
        public const string IED = "IED"; //sprzedaż poprzez interfejs elektroniczny
        public const string TT_D = "TT_D"; //dostawa towarów w ramach trójstronnej transakcji uproszczonej
        public const string I_42 = "I_42"; //wewnątrzwspólnotowa dostawa towarów po procedurze celnej 42
        public const string I_63 = "I_63"; //wewnątrzwspólnotowa dostawa towarów po procedurze celnej 63
        public const string B_SPV = "B_SPV"; //transfer bonu jednego przeznaczenia
        public const string B_SPV_DOSTAWA = "B_SPV_DOSTAWA"; //dostawa towarów na rzecz podmiotu, ktory wyemitował bon jednego przeznaczenia
        public const string B_MPV_PROWIZJA = "B_MPV_PROWIZJA"; //świadczenie usług pośrednictwa oraz innych usług dotyczących transferu bonu różnego przeznaczenia
        public const string P_13_5 = "P_13_5"; //usługi telekomunikacyjne, nadawcze lub elektroniczne
        public const string P_13_9 = "P_13_9"; //Świadczenie usług, o których mowa w art. 100 ust. 1 pkt 4 ustawy

        /// <summary>
        /// The only line item of decimal type; GetValueDec is meant for it.
        /// </summary>
        public const string KwotaAkcyzy = "KwotaAkcyzy";
        #endregion

        #region Kontrahent
        public const string TP = "TP"; //Podmiot powiązany
        #endregion

        #region Towar
        /// <summary>
        /// The only item of string type; every other item except KwotaAkcyzy is boolean.
        /// </summary>
        public const string GTU = "GTU";
        public const string P_12_Zal_15 = "P_12_Zal_15";

        #endregion

        /// <summary>
        /// Słownik mapowania na tabele i pola 
        /// </summary>
        internal Dictionary<string, MappingItem> Mapping;


        public KsefMapping()
        {
            // Reads the settings for every known item, so each new instance reflects the
            // configuration stored at that moment.
            Mapping = GetMappingDict(GetMapping());
        }

        /// <summary>
        /// Indexes the given items as they are, without reading any settings.
        /// </summary>
        public KsefMapping(List<MappingItem> list)
        {
            Mapping = GetMappingDict(list);
        }

        /// <summary>
        /// Items sharing a Name overwrite earlier ones, so the last duplicate wins; each Name
        /// becomes a dictionary key and so must not be null.
        /// </summary>
        private Dictionary<string, MappingItem> GetMappingDict(List<MappingItem> list)
        {
            Dictionary<string, MappingItem> dict = new Dictionary<string, MappingItem>();
            foreach (MappingItem item in list)
            {
                dict[item.Name] = item;
            }
            return dict;
        }
        /// <summary>
        /// Creates new MappingItem objects on each call, so editing one returned list does not
        /// affect another. Each item gets its key, two section names, a description and the .NET
        /// type expected for its value.
        /// </summary>
        public List<MappingItem> GetEmptyMapping()
        {
            List<MappingItem> mappingItems = new List<MappingItem>()
            {
                //Faktura
                new MappingItem(P_16, "Faktura","Invoices", "Metoda kasowa (art. 19a ust. 5 pkt 1 lub art. 21 ust. 1 ustawy o VAT)", typeof(bool)),
                new MappingItem(P_17, "Faktura","Invoices", "Samofakturowanie (art. 106d ust. 1 ustawy o VAT)", typeof(bool)),
                new MappingItem(P_18A, "Faktura","Invoices", "Mechanizm podzielonej płatności", typeof(bool)),
                new MappingItem(P_23, "Faktura","Invoices", "Faktura wystawiana przez drugiego w kolejności podatnika w procedurze uproszczonej w wewnątrzwspólnotowej transakcji trójstronnej (art. 135 ust. 1 pkt 4 lit. b i c ustawy o VAT)", typeof(bool)),
                new MappingItem(P_PMarzy_2,"Faktura","Invoices", "procedura marży dla biur podróży", typeof(bool)),
                new MappingItem(P_PMarzy_3_1,"Faktura","Invoices", "procedura marży - towary używane", typeof(bool)),
                new MappingItem(P_PMarzy_3_2,"Faktura","Invoices", "procedura marży - dzieła sztuki", typeof(bool)),
                new MappingItem(P_PMarzy_3_3,"Faktura","Invoices", "procedura marży - przedmioty kolekcjonerskie i antyki", typeof(bool)),
                new MappingItem(FP,"Faktura","Invoices", "Faktura wystawiona na podstawie paragonu (art. 109 ust. 3d ustawy o VAT)", typeof(bool)),
                new MappingItem(ZwrotAkcyzy,"Faktura","Invoices","Informacja dodatkowa niezbędna dla rolników ubiegających się o zwrot podatku akcyzowego zawartego w cenie oleju napędowego", typeof(bool)),

                //Wiersz faktury
                new MappingItem(WSTO_EE, "Wiersz faktury", "InvoiceLines", "wewnątrzwspólnotowa sprzedaż towarów na odległość, świadczenie usług telekomunikacyjnych, nadawczych i elektronicznych", typeof(bool)),
                new MappingItem(IED, "Wiersz faktury", "InvoiceLines", "sprzedaż poprzez interfejs elektroniczny", typeof(bool)),
                new MappingItem(TT_D, "Wiersz faktury","InvoiceLines", "dostawa towarów poza terytorium kraju dokonanej przez drugiego w kolejności podatnika VAT w ramach transakcji trójstronnej w procedurze uproszczonej", typeof(bool)),
                new MappingItem(I_42, "Wiersz faktury","InvoiceLines", "wewnątrzwspólnotowa dostawa towarów następująca po imporcie tych towarów w ramach procedury celnej 42 (import)", typeof(bool)),
                new MappingItem(I_63, "Wiersz faktury","InvoiceLines", "wewnątrzwspólnotowa dostawa towarów następująca po imporcie tych towarów w ramach procedury celnej 63 (import)", typeof(bool)),
                new MappingItem(B_SPV, "Wiersz faktury","InvoiceLines", "transfer bonu jednego przeznaczenia dokonanego przez podatnika działającego we własnym imieniu, opodatkowanego zgodnie z art. 8a ust. 1 ustawy o VAT", typeof(bool)),
                new MappingItem(B_SPV_DOSTAWA, "Wiersz faktury","InvoiceLines", "dostawa towarów oraz świadczenia usług, których dotyczy bon jednego przeznaczenia na rzecz podatnika, który wyemitował bon zgodnie z art. 8a ust. 4 ustawy o VAT", typeof(bool)),
                new MappingItem(B_MPV_PROWIZJA,"Wiersz faktury", "InvoiceLines", "świadczenie usług pośrednictwa oraz innych usług dotyczących transferu bonu różnego przeznaczenia, opodatkowanych zgodnie z art. 8b ust. 2 ustawy", typeof(bool)),
                
                new MappingItem(P_13_5,"Wiersz faktury", "InvoiceLines", "Procedura szczególna: usługi telekomunikacyjne, nadawcze lub elektroniczne świadczone przez podmioty mające siedzibę w UE, ale nieposiadające takiej siedziby w państwie członkowskim konsumpcji, na rzecz osób niebędących podatnikami, o których mowa w art. 28a (dział XII rozdz. 6a ustawy o VAT)", typeof(bool)),
                new MappingItem(P_13_9,"Wiersz faktury", "InvoiceLines",  "Świadczenie usług, o których mowa w art. 100 ust. 1 pkt 4 ustawy o VAT", typeof(bool)),
                new MappingItem(KwotaAkcyzy, "Wiersz faktury","InvoiceLines", "Kwota podatku akcyzowego zawarta w cenie towaru", typeof(Decimal)),

                //Kontrahent
                new MappingItem(TP, "Kontrahent", "Kontrahent", "Podmiot powiązany", typeof(bool)),

                //Towar
                new MappingItem(GTU, "Towar", "Towar", "Kody grup towarowych", typeof(string)),
                new MappingItem(P_12_Zal_15,"Towar", "Towar", "towary z załącznika 15 ustawy o VAT", typeof(bool))
            };

            return mappingItems;
        }
        /// <summary>
        /// Gives the same items as GetEmptyMapping, with values filled from stored settings.
        /// </summary>
        public List<MappingItem> GetMapping()
        {
            return InitMapping(GetEmptyMapping());
        }



        private List<MappingItem> InitMapping(List<MappingItem> mappingItems)
        {
            foreach (MappingItem mItem in mappingItems)
            {
                // For example, the GTU item reads the setting KSEFMAP_GTU.
                string val = Ustawienia.WczytajUstawienie(SettingsPrefix + mItem.Name);
                // A null or empty setting leaves FieldValue as the MappingItem constructor set it;
                // otherwise FieldValueItem.FromString parses the stored text.
                if (!string.IsNullOrEmpty(val))
                {
                    mItem.FieldValue = FieldValueItem.FromString(val);
                }
            }
            return mappingItems;
        }

        /// <summary>
        /// Sprawdza czy wartość jest z kolumny (typ danych to kolumna )
        /// </summary>
        internal bool IsColumnMapping(string mappingKey, out FieldValueItem fvItem)
        {
            // fvItem stays null on every false return. The method returns true only when the key
            // exists and its value type is Column, and in that case it hands back the column
            // description.
            fvItem = null;
            if (!ContainsMapping(mappingKey)) return false;
            MappingItem mItem = Mapping[mappingKey];
            if (mItem.FieldValue.ValueType == FieldValueTypes.Column)
            {
                fvItem = mItem.FieldValue;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Resolves a yes/no flag for one record. An unknown key or an Empty value gives false, and
        /// a Boolean value is compared with FieldValueItem.True. A Column value is read for that
        /// record and converted with SafeConverter.ToBool.
        /// </summary>
        internal bool IsFlagSet(int id, string mappingKey)
        {
            if (!ContainsMapping(mappingKey)) return false;
            MappingItem mItem = Mapping[mappingKey];
            if (mItem.FieldValue.ValueType == FieldValueTypes.Empty) return false;
            if (mItem.FieldValue.ValueType == FieldValueTypes.Boolean)
            {
                return mItem.FieldValue == FieldValueItem.True;
            }
            else if (mItem.FieldValue.ValueType == FieldValueTypes.Column)
            {
                // The read uses the item's TableName and TableIdColumn plus the column name held
                // in FieldValue.Value, so id must identify the row in that table.
                return magazyn.Commons.Utils.SafeConverter.ToBool(
                    DedicatedColumnsDAO.Instance.GetColumnValue(mItem.TableName, mItem.TableIdColumn, mItem.FieldValue.Value, id)
                    );
            }
            else
            {
                // String and any other value type cannot serve as a flag, so the call throws
                // instead of returning a default.
                throw new Exception("Type for flag " + mappingKey + " is not bool");
            }
        }
        /// <summary>
        /// Returns -1 when the key is unknown or its value is Empty, so callers must treat -1 as
        /// "no value" and not as an amount.
        /// </summary>
        internal decimal GetValueDec(int id, string mappingKey)
        {
            if (!ContainsMapping(mappingKey)) return -1;
            MappingItem mItem = Mapping[mappingKey];
            if (mItem.FieldValue.ValueType == FieldValueTypes.Empty) return -1;
            // Only a Column value with decimal DataType is accepted; a Column of any other data
            // type, or a fixed Boolean or String, reaches the exception.
            if (mItem.FieldValue.ValueType == FieldValueTypes.Column && mItem.FieldValue.DataType == typeof(decimal))
            {
                return magazyn.Commons.Utils.SafeConverter.ToDec(
                    DedicatedColumnsDAO.Instance.GetColumnValue(mItem.TableName, mItem.TableIdColumn, mItem.FieldValue.Value, id)
                    );
            }
            else
            {
                throw new Exception("Type for field " + mappingKey + " is not decimal");
            }
        }

        /// <summary>
        /// An unknown key or an Empty value gives an empty string.
        /// </summary>
        internal string GetValueStr(int id, string mappingKey)
        {
            if (!ContainsMapping(mappingKey)) return "";
            MappingItem mItem = Mapping[mappingKey];
            if (mItem.FieldValue.ValueType == FieldValueTypes.Empty) return "";
            if (mItem.FieldValue.ValueType == FieldValueTypes.String)
            {
                // A literal String value is returned as is, without a database read.
                return mItem.FieldValue.Value;
            }
            else if (mItem.FieldValue.ValueType == FieldValueTypes.Column && mItem.FieldValue.DataType == typeof(string))
            {
                // A null column value becomes an empty string through the null-conditional
                // ToString and the ?? fallback.
                return DedicatedColumnsDAO.Instance.GetColumnValue(mItem.TableName, mItem.TableIdColumn, mItem.FieldValue.Value, id)?.ToString() ?? "";
            }
            else
            {
                // Boolean values, and Column values whose data type is not string, throw.
                throw new Exception("Type for field " + mappingKey + " is not string");
            }
        }

        internal bool ContainsMapping(string key)
        {
            // The dictionary uses the default string comparer, so lookup is exact and
            // case-sensitive: "gtu" does not find GTU.
            return Mapping.ContainsKey(key);
        }
    }
}
