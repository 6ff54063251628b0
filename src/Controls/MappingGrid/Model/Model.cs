/*
 * Models the fields of a mapping. MappingItem describes a target field: its technical and display
 * names, data type, SQL table and the FieldValueItem assigned to it, which defaults to the shared
 * Empty instance. FieldValueItem is the assigned value, tagged with a FieldValueTypes kind, and
 * can be turned into text and read back. Quoted text is a literal string, bracketed text is a
 * column, and the stored texts of the shared True, False and Empty items map back to those exact
 * instances.
 */
using System;

using magazyn.Commons.Utils;

namespace magazyn.Controls.MappingGrid.Model
{
    /// <summary>
    /// Reprezentuje wybraną wartość FieldValueItem
    /// </summary>
    public class FieldValueItem
    {
        /// <summary>
        /// wartosc pola
        /// </summary>
        private string m_value;
        /// <summary>
        /// Nazwa wlasciwa wlasciwa do wyswietlenia (moze byc taka sama jak wartosc pola)
        /// </summary>
        private string m_displayName;
        /// <summary>
        /// Typ danych pola w bazie danych
        /// </summary>
        private System.Type m_dataType;
        /// <summary>
        /// Typ wartosci pola
        /// </summary>
        private FieldValueTypes m_valueType;

        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return m_displayName;
            }
            set
            {
                m_displayName = value;
            }
        }

        public System.Type DataType
        {
            get
            {
                return m_dataType;
            }
            set
            {
                m_dataType = value;
            }
        }

        public FieldValueTypes ValueType
        {
            get
            {
                return m_valueType;
            }
            set
            {
                m_valueType = value;
            }
        }

        public FieldValueItem Self
        {
            get
            {
                return this;
            }
        }


        /// <summary>
        /// FromString returns these exact objects for the texts "true", "false" and "&lt;brak&gt;".
        /// FetchFromRelatedInvoice shares the Empty kind, but its text has no quotes or brackets
        /// and matches none of those values, so FromString yields null for it. Equals still tells
        /// it apart from Empty by Value.
        /// </summary>
        public static readonly FieldValueItem Empty = new FieldValueItem("<brak>", "<brak>", FieldValueTypes.Empty);
        public static readonly FieldValueItem True = new FieldValueItem("true", "<Tak>", FieldValueTypes.Boolean);
        public static readonly FieldValueItem False = new FieldValueItem("false", "<Nie>", FieldValueTypes.Boolean);
        public static readonly FieldValueItem FetchFromRelatedInvoice = new FieldValueItem("<pobierz z powiązanej fv>", "<pobierz z powiązanej fv>", FieldValueTypes.Empty);

        /// <summary>
        /// DataType stays null with this constructor.
        /// </summary>
        public FieldValueItem(string value, string displayName, FieldValueTypes valueType)
        {
            m_value = value;
            m_displayName = displayName;
            m_valueType = valueType;
        }

        public FieldValueItem(string value, string displayName, System.Type columnType, FieldValueTypes valueType)
        {
            m_value = value;
            m_displayName = displayName;
            m_valueType = valueType;
            m_dataType = columnType;
        }

        /// <summary>
        /// Reprezentuje wybraną wartość FieldValueItem jako ciąg znaków
        /// </summary>
        public override string ToString()
        {
            // A String with Value abc gives 'abc', a Column with Value Qty gives [Qty], and any
            // other kind gives Value unchanged. FromString reverses the first two forms.
            if (this.ValueType == FieldValueTypes.String)
                return "'" + this.Value + "'";
            else if (this.ValueType == FieldValueTypes.Column)
                return "[" + this.Value + "]";
            else
                return this.Value;
        }

        /// <summary>
        /// Zwraca instancję obiektu FieldValue na podstawie tekstu, w zależności od jego formatu
        /// </summary>
        /// <param name="str">Tekst do zmiany na FieldValue</param>
        /// <returns>Nowy obiekt FieldValue</returns>
        public static FieldValueItem FromString(string str)
        {
            // The order of checks matters: the quote and bracket forms are tested before the fixed
            // values, so "'true'" becomes a String with Value true, not the shared True.
            if (str == null)
                return null;

            // Trim removes every leading and trailing quote, so "''x''" gives Value x. DisplayName
            // keeps the full original text, quotes included, and DataType stays null.
            if (str.StartsWith("'") && str.EndsWith("'"))
                return new FieldValueItem(str.Trim('\''), str, FieldValueTypes.String);
            else if (str.StartsWith("[") && str.EndsWith("]"))
                return new FieldValueItem(str.Trim('[', ']'), str, FieldValueTypes.Column);
            else if (str == True.Value)
                return True;
            else if (str == False.Value)
                return False;
            else if (str == Empty.Value)
                return Empty;
            else
                System.Diagnostics.Trace.TraceWarning("Nieznany rodzaj zapisanego pola FieldValueItem: " + str);

            // Unrecognised text is logged as a warning, and the method returns null instead of
            // throwing.
            return null;
        }

        /// <summary>
        /// Two items are equal only when kind, Value, DisplayName and DataType all match. An item
        /// read back by FromString has a null DataType, so it differs from one built with a column
        /// type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is FieldValueItem))
            {
                return false;
            }

            FieldValueItem other = (FieldValueItem)obj;

            if (other.ValueType != this.ValueType)
                return false;

            if (other.Value != this.Value)
                return false;

            if (other.DisplayName != this.DisplayName)
                return false;

            if (other.DataType != this.DataType)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Modelowanie elementu listy pól dostępnych do mapowania
    /// </summary>
    public class MappingItem
    {
        /// <summary>
        /// Table names
        /// </summary>
        public const string Invoices = "Invoices";
        /// <summary>
        /// These table names are the only values TableIdColumn accepts.
        /// </summary>
        public const string InvoiceLines = "InvoiceLines";
        public const string Towar = "Towar";
        public const string Kontrahent = "Kontrahent";

        /// <summary>
        /// Nazwa wlasciwa wlasciwa do wyswietlenia (moze byc taka sama jak nazwa techniczna)
        /// </summary>
        private string m_displayName;
        /// <summary>
        /// Nazwa techniczna tabeli w bazie
        /// </summary>
        private string m_name;
        /// <summary>
        /// Opis
        /// </summary>
        private string m_description;
        /// <summary>
        /// Typ danych pola w bazie danych
        /// </summary>
        private Type m_type;
        /// <summary>
        /// Wartość przypisana nazwie według mapowania
        /// </summary>
        private FieldValueItem m_fieldValue;
        /// <summary>
        /// Czy pole umożliwia wprowadzanie wartości ręcznie
        /// </summary>
        private bool m_allowCustomStrings;

        /// <summary>
        /// This
        /// </summary>
        public MappingItem Self
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Nazwa wlasciwa wlasciwa do wyswietlenia (moze byc taka sama jak nazwa techniczna)
        /// </summary>
        public string DisplayName
        {
            get
            {
                return m_displayName;
            }
            set
            {
                m_displayName = value;
            }
        }

        /// <summary>
        /// Nazwa techniczna
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        /// <summary>
        /// Typ danych
        /// </summary>
        public Type Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        /// <summary>
        /// Wartość przypisana nazwie według mapowania
        /// </summary>
        public FieldValueItem FieldValue
        {
            get
            {
                return m_fieldValue;
            }
            set
            {
                m_fieldValue = value;
            }
        }

        /// <summary>
        /// Nazwa Sql tabeli, do której należy dane pole
        /// </summary>
        public string TableName
        {
            get;
            set;
        }

        /// <summary>
        /// Sql name of id column of the TableName.
        /// </summary>
        public string TableIdColumn
        {
            // Maps TableName to its id column; for example, "Towar" gives "IDTowaru". When
            // Str.IsEmpty reports TableName empty, it returns "". Any other name throws, so
            // TableName must be one of the four constants or empty.
            get {
                if (Str.IsEmpty(TableName))
                    return "";

                switch (TableName)
                {
                    case Invoices: return "IDInvoice";
                    case InvoiceLines: return "IDInvoiceLine";
                    case Towar: return "IDTowaru";
                    case Kontrahent: return "IDKontrahenta";

                    default: throw new Exception("Unsupported table: " + TableName);
                }
            }
        }

        /// <summary>
        /// Nazwa tabeli wyświetlana użytkownikowi
        /// </summary>
        public string TableDisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Czy pole umożliwia wprowadzanie wartości ręcznie
        /// </summary>
        public bool AllowCustomStrings
        {
            get
            {
                return m_allowCustomStrings;
            }
            set
            {
                m_allowCustomStrings = value;
            }
        }

        /// <summary>
        /// The value starts as the shared FieldValueItem.Empty, and Description, TableName and
        /// TableDisplayName stay null.
        /// </summary>
        public MappingItem(string displayName, string name, System.Type type)
        {
            m_type = type;
            m_name = name;
            m_displayName = displayName;
            m_fieldValue = MappingGrid.Model.FieldValueItem.Empty;
        }

        public MappingItem(string displayName, string name, System.Type type, FieldValueItem fieldValue)
        {
            // fieldValue is stored as given, with no replacement by Empty.
            m_fieldValue = fieldValue;
            m_type = type;
            m_name = name;
            m_displayName = displayName;
        }

        public MappingItem(string displayName, string name, System.Type type, string desc, FieldValueItem fieldValue)
        {
            m_fieldValue = fieldValue;
            m_type = type;
            m_name = name;
            m_displayName = displayName;
            m_description = desc;
        }

        public MappingItem(string displayName, string name, string desc, System.Type type)
        {
            m_type = type;
            m_description = desc;
            m_name = name;
            m_displayName = displayName;
            m_fieldValue = MappingGrid.Model.FieldValueItem.Empty;
        }

        /// <summary>
        /// Chains to the four-argument constructor, so FieldValue starts as Empty before the table
        /// names are set.
        /// </summary>
        public MappingItem(string displayName, string name, string tableDisplayName, string tableSqlName, string desc, Type type)
            : this (displayName, name, desc, type)
        {
            this.TableDisplayName = tableDisplayName;
            this.TableName = tableSqlName;
        }

        /// <summary>
        /// The single name is used as both the display name and the technical name.
        /// </summary>
        public MappingItem(string name, string tableDisplayName, string tableSqlName, string desc, Type type)
            : this(name, name, tableDisplayName, tableSqlName, desc, type)
        {
            this.TableDisplayName = tableDisplayName;
            this.TableName = tableSqlName;
        }

        /// <summary>
        /// A null obj fails the is test and returns false. Equality covers Name, Type, DisplayName
        /// and Description only; FieldValue, the table names and AllowCustomStrings are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is MappingItem))
            {
                return false;
            }

            MappingItem other = (MappingItem)obj;

            if (other.Name != this.Name)
                return false;

            if (other.Type != this.Type)
                return false;

            if (other.DisplayName != this.DisplayName)
                return false;

            if (other.Description != this.Description)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Zwraca nazwę
        /// </summary>
        public override string ToString()
        {
            // Returns the technical Name, not DisplayName.
            return this.Name;
        }
    }
}
