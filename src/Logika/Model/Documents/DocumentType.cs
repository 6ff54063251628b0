/*
 * Describes one document type: a numeric id readable as an RRM value, display, short and database
 * names, a numbering template, blockade settings, a default VAT rate, a template, parent and
 * related type IDs, and account flags. A type is basic when RRM.IsBasicType holds for it and
 * user-defined otherwise. A user type points to its basic type through ParentDocumentTypeID, which
 * GetBaseType follows. For basic types, default names and short codes come from fixed switches
 * over the built-in type IDs; for user types they come from the stored names. DBShortName always
 * resolves to the short code of the underlying basic type.
 */
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.MIRALIO;
using System;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Logika.Model.Documents
{
    public class DocumentType
    {
        /// <summary>
        /// Backs both Id and Type; -1 until a type is assigned.
        /// </summary>
        private int m_id = -1;
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public RRM Type
        {
            // Type is a cast view of m_id, so setting either Id or Type changes the other.
            get { return (RRM)m_id; }
            set { m_id = (int)value; }
        }

        private string m_name;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Recomputed from Name through DocHlpr on every read; nothing is cached.
        /// </summary>
        public string NormalizedName
        {
            get
            {
                return DocHlpr.NormalizeDocumentName(m_name);
            }
        }

        private string m_shortName;

        public string ShortName
        {
            get { return m_shortName; }
            set { m_shortName = value; }
        }

        public string DBShortName
        {
            // Always the code of the basic type, so a user type whose ParentDocumentTypeID is
            // FAKTURA_TYPE_ID gives "FV". If the parent ID has no case in the switch, including
            // the default -1, this throws DocumentTypeNotSupportedException. Unlike
            // GetDefaultShortName, this path does not pass the result through T.R.
            get 
            {
                if (IsUserType())
                    return GetDefaultShortNameForBaseType(GetBaseType());
                return GetDefaultShortNameForBaseType(Type);
            }
        }

        private string m_dbName;

        public string DbName
        {
            get { return m_dbName; }
            set { m_dbName = value; }
        }

        private string m_numberTemplate;

        public string NumberTemplate
        {
            get { return m_numberTemplate; }
            set { m_numberTemplate = value; }
        }

        private int m_blockadeValue = -1;

        public int BlockadeValue
        {
            get { return m_blockadeValue; }
            set { m_blockadeValue = value; }
        }

        private BlockadeDocumentTypes m_blockadeType;

        public BlockadeDocumentTypes BlockadeType
        {
            get { return m_blockadeType; }
            set { m_blockadeType = value; }
        }

        private int m_defaultVatRateID = -1;
        public int DefaultVatRateID
        {
            get { return m_defaultVatRateID; }
            set { m_defaultVatRateID = value; }
        }

        private TemplateType m_templateType;
        public TemplateType TemplateType
        {
            get { return m_templateType; }
            set { m_templateType = value; }
        }

        /// <summary>
        /// For user types, GetBaseType and DBShortName use this value as the basic type, cast
        /// straight to RRM.
        /// </summary>
        private int m_parentDocumentTypeID = -1;
        public int ParentDocumentTypeID
        {
            get { return m_parentDocumentTypeID; }
            set { m_parentDocumentTypeID = value; }
        }

        public const int DerievedTypeIDThreshold = 200;

        private int m_templateID = -1;

        public int TemplateID
        {
            get { return m_templateID; }
            set { m_templateID = value; }
        }

        private int m_relatedTypeID = -1;

        /// <summary>
        /// Identyfikator typu dokumentu powiazanego z danym typem dokumenty, np. typ korekty faktury sprzedazy odnosi sie do FV
        /// </summary>
        public int RelatedTypeID
        {
            get { return m_relatedTypeID; }
            set { m_relatedTypeID = value; }
        }

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until set.
        /// </summary>
        public AccountTypes AccountType { get; set; }

        /// <summary>
        /// True only when AccountType has the Customer flag and the global
        /// Ustawienia.KontrahenciOdbiorcy setting is on. The supplier and worker properties below
        /// follow the same rule with their own flag and setting, so turning a setting off makes
        /// that property false for every document type.
        /// </summary>
        public bool AccCustomer
        {
            get
            {
                return AccountType.HasFlag(AccountTypes.Customer) && Ustawienia.KontrahenciOdbiorcy;
            }
        }

        public bool AccSupplier
        {
            get
            {
                return AccountType.HasFlag(AccountTypes.Supplier) && Ustawienia.KontrahenciDostawcy;
            }
        }

        public bool AccWorker
        {
            get
            {
                return AccountType.HasFlag(AccountTypes.Worker) && Ustawienia.KontrahenciPracownicy;
            }
        }

        public DocumentType Self { get { return this; } }

        public DocumentType ( )
        {
        }

        /// <summary>
        /// Uses name as both the display name and the database name. Type is set through its
        /// property, which stores the integer value of type in m_id.
        /// </summary>
        public DocumentType ( RRM type, String name, String shortName )
        {
            m_shortName = shortName;
            m_name = m_dbName = name;
            Type = type;
        }

        /// <summary>
        /// Same as the three-argument form, but keeps a separate database name.
        /// </summary>
        public DocumentType ( RRM type, String name, String shortName, String dbName )
        {
            m_shortName = shortName;
            m_name = name;
            m_dbName = dbName;
            Type = type;
        }

        /// <summary>
        /// Returns Name, which stays null for an instance built with the parameterless constructor
        /// until Name is set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// A basic type is its own base. Any other type returns ParentDocumentTypeID cast to RRM,
        /// so an unset parent yields the value -1 with no check here.
        /// </summary>
        internal RRM GetBaseType()
        {
            if (Type.IsBasicType())
                return Type;
            return (RRM)ParentDocumentTypeID;
        }

        public bool IsBasicType()
        {
            return Type.IsBasicType();
        }

        /// <summary>
        /// For any type, exactly one of IsBasicType and IsUserType is true.
        /// </summary>
        public bool IsUserType()
        {
            return !IsBasicType();
        }

        /// <summary>
        /// A user type returns its stored Name unchanged. A basic type is matched by m_id against
        /// the built-in type IDs and gets a fixed text passed through T.R, so a basic type with
        /// FAKTURA_TYPE_ID returns T.R of its literal whatever Name holds. A basic id with no case
        /// falls back to Name.
        /// </summary>
        public string GetDefaultName()
        {
            if (IsUserType())
                return Name;
            switch (m_id)
            {
                case RRM.ARKUSZ_SPISOWY_TYPE_ID:
                    return T.R("Arkusz spisowy");
                case RRM.BILANS_OTWARCIA_TYPE_ID:
                    return T.R("Bilans Otwarcia");
                case RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID: // 1
                    return T.R("Przyjęcie na magazyn");
                case RRM.FAKTURA_TYPE_ID:
                    return T.R("Faktura");
                case RRM.FAKTURA_PROFORMA_TYPE_ID:
                    return T.R("Faktura proforma");
                case RRM.FAKTURA_ZAKUPOWA_TYPE_ID:
                    return T.R("Faktura zakupowa");
                case RRM.FAKTURA_ZALICZKOWA_TYPE_ID:
                    return T.R("Faktura zaliczkowa");
                case RRM.FAKTURA_ZALICZKOWA_KONCOWA_TYPE_ID:
                    return T.R("Faktura zaliczkowa końcowa");
                case RRM.KASA_PRZYJMIE_TYPE_ID:
                    return T.R("Kasa przyjmie");
                case RRM.KASA_WYDA_TYPE_ID:
                    return T.R("Kasa wyda");
                case RRM.KOMPLETACJA_TYPE_ID:
                    return T.R("Kompletacja");
                case RRM.KOREKTA_MAGAZYNU_TYPE_ID:
                    return T.R("Korekta stanu magazynu");
                case RRM.KOREKTA_FAKTURY_TYPE_ID:
                    return T.R("Korekta faktury");
                case RRM.KOREKTA_FAKTURY_ZAKUPOWEJ_TYPE_ID:
                    return T.R("Korekta faktury zakupowej");
                case RRM.OFERTA_TYPE_ID:
                    return T.R("Oferta");
                case RRM.PARAGON_TYPE_ID:
                    return T.R("Paragon");
                case RRM.KOREKTA_PARAGONU_TYPE_ID:
                    return T.R("Korekta paragonu");
                case RRM.PRZECENY_TYPE_ID:
                    return T.R("Przecena");
                case RRM.PRZESUNIECIE_MIEDZYMAGAZYNOWE_TYPE_ID:
                    return T.R("Przesunięcie międzymagazynowe");
                case RRM.PRZYCHOD_WEWNETRZNY_TYPE_ID:
                    return T.R("Przychód wewnętrzny");
                case RRM.REMANENT_TYPE_ID:
                    return T.R("Remanent");
                case RRM.ROZCHOD_WEWNETRZNY_TYPE_ID:
                    return T.R("Rozchód wewnętrzny");
                case RRM.WYDANIE_Z_MAGAZYNU_TYPE_ID:
                    return T.R("Wydanie z magazynu");
                case RRM.WYPOZYCZENIE_TYPE_ID:
                    return T.R("Wypożyczenie");
                case RRM.ZAMOWIENIE_DO_DOSTAWCY_TYPE_ID:
                    return T.R("Zamówienie do dostawcy");
                case RRM.ZAMOWIENIE_OD_ODBIORCY_TYPE_ID:
                    return T.R("Zamówienie od odbiorcy");
                case RRM.ZMIANA_LOKALIZACJI_TYPE_ID:
                    return T.R("Zmiana lokalizacji");
                case RRM.ZWROT_DO_DOSTAWCY_TYPE_ID:
                    return T.R("Zwrot do dostawcy");
                case RRM.ZWROT_OD_ODBIORCY_TYPE_ID:
                    return T.R("Zwrot od odbiorcy");
                case RRM.ZWROT_WYPOZYCZENIA_TYPE_ID:
                    return T.R("Zwrot Wypożyczenia");
                case RRM.REZERWACJA_TYPE_ID:
                    return T.R("Rezerwacja");
                case RRM.BANK_PRZYJMIE_TYPE_ID:
                    return T.R("Bank przyjmie");
                case RRM.BANK_WYDA_TYPE_ID:
                    return T.R("Bank wyda");
                case RRM.KWIT_WAGOWY_TYPE_ID:
                    return T.R("Kwit wagowy");
                case RRM.ARKUSZ_SPISOWY_SERII_TYPE_ID:
                    return T.R("Zmiana numeru serii");
                case RRM.CUSTOM_DOC_TABLE_TYPE_ID:
                    return T.R("Dokument definiowalny");
                default:
                    return Name;
            }
        }

        /// <summary>
        /// A user type returns the stored ShortName. A basic type takes the fixed code from
        /// GetDefaultShortNameForBaseType and passes it through T.R, so a basic id without a case
        /// throws DocumentTypeNotSupportedException instead of falling back the way GetDefaultName
        /// does.
        /// </summary>
        public string GetDefaultShortName()
        {
            if (IsUserType())
                return ShortName;
            return T.R(GetDefaultShortNameForBaseType(Type));
        }

        /// <summary>
        /// Maps a type to its fixed short code by casting it to int and matching it against the
        /// built-in type ID constants. The instance's own fields play no part, so it works for any
        /// type passed in, as DBShortName does with the parent type.
        /// </summary>
        public string GetDefaultShortNameForBaseType(RRM type)
        {
            switch ((int)type)
            {
                case RRM.ARKUSZ_SPISOWY_TYPE_ID:
                    return "AS";
                case RRM.BILANS_OTWARCIA_TYPE_ID:
                    return "BO";
                case RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID: // 1
                    return "PZ";
                case RRM.FAKTURA_TYPE_ID:
                    return "FV";
                case RRM.FAKTURA_PROFORMA_TYPE_ID:
                    return "PRO";
                case RRM.FAKTURA_ZAKUPOWA_TYPE_ID:
                    return "FVZ";
                case RRM.FAKTURA_ZALICZKOWA_TYPE_ID:
                    return "FZ";
                case RRM.FAKTURA_ZALICZKOWA_KONCOWA_TYPE_ID:
                    return "FZk";
                case RRM.KASA_PRZYJMIE_TYPE_ID:
                    return "KP";
                case RRM.KASA_WYDA_TYPE_ID:
                    return "KW";
                case RRM.KOMPLETACJA_TYPE_ID:
                    return "KM";
                case RRM.KOREKTA_MAGAZYNU_TYPE_ID:
                    return "K";
                case RRM.KOREKTA_FAKTURY_TYPE_ID:
                    return "FK";
                case RRM.KOREKTA_FAKTURY_ZAKUPOWEJ_TYPE_ID:
                    return "FKZ";
                case RRM.OFERTA_TYPE_ID:
                    return "OF";
                case RRM.PARAGON_TYPE_ID:
                    return "PAR";
                case RRM.KOREKTA_PARAGONU_TYPE_ID:
                    return "ParK";
                case RRM.PRZECENY_TYPE_ID:
                    return "P";
                case RRM.PRZESUNIECIE_MIEDZYMAGAZYNOWE_TYPE_ID:
                    return "MM";
                case RRM.PRZYCHOD_WEWNETRZNY_TYPE_ID:
                    return "PW";
                case RRM.REMANENT_TYPE_ID:
                    return "R";
                case RRM.ROZCHOD_WEWNETRZNY_TYPE_ID:
                    return "RW";
                case RRM.WYDANIE_Z_MAGAZYNU_TYPE_ID:
                    return "WZ";
                case RRM.WYPOZYCZENIE_TYPE_ID:
                    return "WY";
                case RRM.ZAMOWIENIE_DO_DOSTAWCY_TYPE_ID:
                    return "ZD";
                case RRM.ZAMOWIENIE_OD_ODBIORCY_TYPE_ID:
                    return "ZO";
                case RRM.ZMIANA_LOKALIZACJI_TYPE_ID:
                    return "ZL";
                case RRM.ZWROT_DO_DOSTAWCY_TYPE_ID:
                    return "PZk";
                case RRM.ZWROT_OD_ODBIORCY_TYPE_ID:
                    return "WZk";
                case RRM.ZWROT_WYPOZYCZENIA_TYPE_ID:
                    return "ZW";
                case RRM.REZERWACJA_TYPE_ID:
                    return "RZ";
                case RRM.BANK_PRZYJMIE_TYPE_ID:
                    return "BP";
                case RRM.BANK_WYDA_TYPE_ID:
                    return "BW";
                // These last three codes go through T.R inside the switch, while the earlier ones
                // are returned as plain literals.
                case RRM.KWIT_WAGOWY_TYPE_ID:
                    return T.R("KWag");
                case RRM.ARKUSZ_SPISOWY_SERII_TYPE_ID:
                    return T.R("ZNS");
                case RRM.CUSTOM_DOC_TABLE_TYPE_ID:
                    return T.R("DD");
                // Any id without a case, such as -1, ends here.
                default: throw new DocumentTypeNotSupportedException(type);
            }
        }
    }
}
