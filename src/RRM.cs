using System;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;

namespace magazyn
{
    /// <summary>
    /// Rodzaj ruchu magazynowego: a document type ID. Basic types carry the numbers of
    /// RodzajRuchowMagazynowychEnum; user-defined types carry their own ID from
    /// dbo.RodzajRuchuMagazynowego and point at a basic type through IDParent. Two values are equal
    /// when their IDs are equal; EqualsWeak compares the base types.
    /// </summary>
    public sealed class RRM : IEquatable<RRM>
    {
        #region type IDs
        public const int PRZYJECIE_NA_MAGAZYN_TYPE_ID = 1;
        public const int WYDANIE_Z_MAGAZYNU_TYPE_ID = 2;
        public const int ZWROT_DO_DOSTAWCY_TYPE_ID = 3;
        public const int ZWROT_OD_ODBIORCY_TYPE_ID = 4;
        public const int REMANENT_TYPE_ID = 5;
        public const int KOREKTA_MAGAZYNU_TYPE_ID = 6;
        public const int ARKUSZ_SPISOWY_TYPE_ID = 7;
        public const int PRZECENY_TYPE_ID = 8;
        public const int PRZESUNIECIE_MIEDZYMAGAZYNOWE_TYPE_ID = 9;
        public const int ROZCHOD_WEWNETRZNY_TYPE_ID = 10;
        public const int PRZYCHOD_WEWNETRZNY_TYPE_ID = 11;
        public const int BILANS_OTWARCIA_TYPE_ID = 12;
        public const int KOMPLETACJA_TYPE_ID = 13;
        public const int ZAMOWIENIE_DO_DOSTAWCY_TYPE_ID = 14;
        public const int ZAMOWIENIE_OD_ODBIORCY_TYPE_ID = 15;
        public const int OFERTA_TYPE_ID = 16;
        public const int FAKTURA_TYPE_ID = 17;
        public const int KOREKTA_FAKTURY_TYPE_ID = 18;
        public const int PARAGON_TYPE_ID = 19;
        public const int FAKTURA_PROFORMA_TYPE_ID = 20;
        public const int KASA_PRZYJMIE_TYPE_ID = 21;
        public const int FAKTURA_ZALICZKOWA_TYPE_ID = 22;
        public const int FAKTURA_ZALICZKOWA_KONCOWA_TYPE_ID = 23;
        public const int KASA_WYDA_TYPE_ID = 24;
        public const int WYPOZYCZENIE_TYPE_ID = 25;
        public const int ZWROT_WYPOZYCZENIA_TYPE_ID = 26;
        public const int ZMIANA_LOKALIZACJI_TYPE_ID = 27;
        public const int REZERWACJA_TYPE_ID = 28;
        public const int BANK_PRZYJMIE_TYPE_ID = 29;
        public const int BANK_WYDA_TYPE_ID = 30;
        public const int KOREKTA_PARAGONU_TYPE_ID = 31;
        public const int KWIT_WAGOWY_TYPE_ID = 32;
        public const int ARKUSZ_SPISOWY_SERII_TYPE_ID = 33;
        public const int CUSTOM_DOC_TABLE_TYPE_ID = 34;
        public const int FAKTURA_ZAKUPOWA_TYPE_ID = -17;
        public const int KOREKTA_FAKTURY_ZAKUPOWEJ_TYPE_ID = -18;
        #endregion

        #region basic types
        /// <summary>
        /// No document type; matches no row of dbo.RodzajRuchuMagazynowego.
        /// </summary>
        public static readonly RRM Undefined = new RRM(0);
        public static readonly RRM Dostawa = new RRM(PRZYJECIE_NA_MAGAZYN_TYPE_ID);
        public static readonly RRM Sprzedaz = new RRM(WYDANIE_Z_MAGAZYNU_TYPE_ID);
        public static readonly RRM ZwrotDoDostawcy = new RRM(ZWROT_DO_DOSTAWCY_TYPE_ID);
        public static readonly RRM ZwrotOdOdbiorcy = new RRM(ZWROT_OD_ODBIORCY_TYPE_ID);
        public static readonly RRM Remanent = new RRM(REMANENT_TYPE_ID);
        public static readonly RRM Korekta = new RRM(KOREKTA_MAGAZYNU_TYPE_ID);
        public static readonly RRM ArkuszSpisowy = new RRM(ARKUSZ_SPISOWY_TYPE_ID);
        public static readonly RRM Przecena = new RRM(PRZECENY_TYPE_ID);
        public static readonly RRM PrzesuniecieMM = new RRM(PRZESUNIECIE_MIEDZYMAGAZYNOWE_TYPE_ID);
        public static readonly RRM RozchodWewnetrzny = new RRM(ROZCHOD_WEWNETRZNY_TYPE_ID);
        public static readonly RRM PrzychodWewnetrzny = new RRM(PRZYCHOD_WEWNETRZNY_TYPE_ID);
        public static readonly RRM BilansOtwarcia = new RRM(BILANS_OTWARCIA_TYPE_ID);
        public static readonly RRM Kompletacja = new RRM(KOMPLETACJA_TYPE_ID);
        public static readonly RRM ZamowienieDoDostawcy = new RRM(ZAMOWIENIE_DO_DOSTAWCY_TYPE_ID);
        public static readonly RRM ZamowienieOdOdbiorcy = new RRM(ZAMOWIENIE_OD_ODBIORCY_TYPE_ID);
        public static readonly RRM Oferta = new RRM(OFERTA_TYPE_ID);
        public static readonly RRM Faktura = new RRM(FAKTURA_TYPE_ID);
        public static readonly RRM KorektaFaktury = new RRM(KOREKTA_FAKTURY_TYPE_ID);
        public static readonly RRM Paragon = new RRM(PARAGON_TYPE_ID);
        public static readonly RRM FakturaProforma = new RRM(FAKTURA_PROFORMA_TYPE_ID);
        public static readonly RRM KasaPrzyjmie = new RRM(KASA_PRZYJMIE_TYPE_ID);
        public static readonly RRM FakturaZaliczkowa = new RRM(FAKTURA_ZALICZKOWA_TYPE_ID);
        public static readonly RRM FakturaZaliczkowaKoncowa = new RRM(FAKTURA_ZALICZKOWA_KONCOWA_TYPE_ID);
        public static readonly RRM KasaWyda = new RRM(KASA_WYDA_TYPE_ID);
        public static readonly RRM Wypozyczenie = new RRM(WYPOZYCZENIE_TYPE_ID);
        public static readonly RRM ZwrotWypozyczenia = new RRM(ZWROT_WYPOZYCZENIA_TYPE_ID);
        public static readonly RRM ZmianaLokalizacji = new RRM(ZMIANA_LOKALIZACJI_TYPE_ID);
        public static readonly RRM Rezerwacja = new RRM(REZERWACJA_TYPE_ID);
        public static readonly RRM BankPrzyjmie = new RRM(BANK_PRZYJMIE_TYPE_ID);
        public static readonly RRM BankWyda = new RRM(BANK_WYDA_TYPE_ID);
        public static readonly RRM KorektaParagonu = new RRM(KOREKTA_PARAGONU_TYPE_ID);
        public static readonly RRM KwitWagowy = new RRM(KWIT_WAGOWY_TYPE_ID);
        public static readonly RRM ZmianaNrSerii = new RRM(ARKUSZ_SPISOWY_SERII_TYPE_ID);
        public static readonly RRM Custom = new RRM(CUSTOM_DOC_TABLE_TYPE_ID);
        public static readonly RRM FakturaZakupowa = new RRM(FAKTURA_ZAKUPOWA_TYPE_ID);
        public static readonly RRM KorektaFakturyZakupowej = new RRM(KOREKTA_FAKTURY_ZAKUPOWEJ_TYPE_ID);
        #endregion

        private readonly int m_typeID;

        public RRM(int typeID)
        {
            m_typeID = typeID;
        }

        /// <summary>
        /// ID of this type (IDRodzajuRuchuMagazynowego).
        /// </summary>
        public int TypeID
        {
            get { return m_typeID; }
        }

        /// <summary>
        /// A basic type returns its own ID; a user-defined type the ID of its parent basic type.
        /// A user type missing from DocumentTypeManager, or without a parent, returns its own ID.
        /// </summary>
        public int BaseTypeID
        {
            get
            {
                if (IsBasicType())
                    return m_typeID;

                DocumentType type;
                if (DocumentTypeManager.Instance.DocumentTypeMap.TryGetValue(m_typeID, out type)
                    && type.ParentDocumentTypeID != -1)
                    return type.ParentDocumentTypeID;

                return m_typeID;
            }
        }

        /// <summary>
        /// Basic types are the ones RodzajRuchowMagazynowychEnum defines.
        /// </summary>
        public bool IsBasicType()
        {
            return Enum.IsDefined(typeof(RodzajRuchowMagazynowychEnum), m_typeID);
        }

        public RodzajRuchowMagazynowychEnum ToEnumBaseType()
        {
            return (RodzajRuchowMagazynowychEnum)BaseTypeID;
        }

        /// <summary>
        /// True when both types have the same base type, so a user-defined type matches its parent.
        /// </summary>
        public bool EqualsWeak(RRM other)
        {
            if (ReferenceEquals(other, null))
                return false;
            return BaseTypeID == other.BaseTypeID;
        }

        public bool In(params RRM[] types)
        {
            return DocHlpr.In(this, types);
        }

        /// <summary>
        /// Sales-side invoice types (including receipts and pro formas); purchase invoices have
        /// negative base type IDs.
        /// </summary>
        public bool IsSalesRecord()
        {
            return DocHlpr.IsInvoiceType(this) && BaseTypeID > 0;
        }

        public bool IsPurchaseRecord()
        {
            return DocHlpr.IsInvoiceType(this) && BaseTypeID < 0;
        }

        public bool IsInvoiceType()
        {
            return DocHlpr.IsInvoiceType(this);
        }

        public bool IsOrderType()
        {
            return DocHlpr.IsOrderType(this);
        }

        public bool IsRentalType()
        {
            return DocHlpr.IsRentalType(this);
        }

        public bool IsWarehouseTransferType()
        {
            return DocHlpr.IsWarehouseTransferType(this);
        }

        public bool IsPositiveType()
        {
            return DocHlpr.IsPositiveType(this);
        }

        public bool IsAccountDocumentCorrection()
        {
            return DocHlpr.IsAccountDocumentCorrection(this);
        }

        /// <summary>
        /// Part of the grid session key: the enum name of a basic type, the ID of a user type.
        /// </summary>
        public string ToSessionKeyString()
        {
            return ToString();
        }

        public override string ToString()
        {
            if (IsBasicType())
                return ((RodzajRuchowMagazynowychEnum)m_typeID).ToString();
            return m_typeID.ToString();
        }

        public bool Equals(RRM other)
        {
            return !ReferenceEquals(other, null) && m_typeID == other.m_typeID;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RRM);
        }

        public override int GetHashCode()
        {
            return m_typeID;
        }

        public static bool operator ==(RRM a, RRM b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator !=(RRM a, RRM b)
        {
            return !(a == b);
        }

        public static implicit operator int(RRM type)
        {
            return type.m_typeID;
        }

        public static explicit operator RRM(int typeID)
        {
            return new RRM(typeID);
        }
    }
}
