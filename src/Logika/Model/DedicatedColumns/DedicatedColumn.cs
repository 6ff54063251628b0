using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.Managers;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace magazyn.Logika.Model.DedicatedColumns
{
    /// <summary>
    /// Represents a definition of a dedicated field. Provides dedicated field behaviour logic, validation, etc.
    /// </summary>
    public class DedicatedColumn
    {
        public const string AccountLinkPrefix = "AID:";
        public const string ItemLinkPrefix = "ID:";
        public const string DocLinkPrefix = "lmdoc://";
        public const string AttachmentPrefix = "selvario://";
        public const int MaxNameLength = 20;
        public const string UpoPrefix = "upo://";

        /// <summary>
        /// Special value kept separate from the empty string.
        /// </summary>
        public const string EMPTY = "EMPTY";

        public int Gs1AppIdentifier { get; set; } = -1;

        private int m_id = -1;
        /// <summary>
        /// Primary key.
        /// </summary>
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        string m_name;
        /// <summary>
        /// Public name of the dedicated column, visible by the users.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        string m_table;
        /// <summary>
        /// Database table name.
        /// </summary>
        public string Table
        {
            get { return m_table; }
            set { m_table = value; }
        }
        string m_column;
        /// <summary>
        /// Name of the database column.
        /// </summary>
        public string Column
        {
            get { return m_column; }
            set { m_column = value; }
        }
        bool m_visible;
        /// <summary>
        /// Indicates whether the dedicatted column should be visible on the table.
        /// </summary>
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        public bool IsUnique { get; set; }
        
        string m_type;
        /// <summary>
        /// Type of the dedicated column.
        /// </summary>
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public string TypeDescription
        {
            get
            {
                if (m_type == DedicatedColumnTypes.Bool) return T.R("Wartość Tak/Nie");
                if (m_type == DedicatedColumnTypes.Combo) return T.R("Pole rozwijane z historii");
                if (m_type == DedicatedColumnTypes.ComboDef) return T.R("Pole rozwijane definiowalne");
                if (m_type == DedicatedColumnTypes.Date) return T.R("Data");
                if (m_type == DedicatedColumnTypes.Decimal) return T.R("Liczba");
                if (m_type == DedicatedColumnTypes.Link) return T.R("Odnośnik");
                if (m_type == DedicatedColumnTypes.ItemLink) return T.R("Odnośnik do towaru");
                if (m_type == DedicatedColumnTypes.AccountLink) return T.R("Odnośnik do kontrahenta");
                if (m_type == DedicatedColumnTypes.String) return T.R("Tekst");
                if (m_type == DedicatedColumnTypes.Expression) return T.R("Kolumna obliczeniowa");
                if (m_type == DedicatedColumnTypes.Attachment) return T.R("Załącznik (z pliku)");
                if (m_type == DedicatedColumnTypes.DocLink) return T.R("Odnośnik do dokumentu");
                // Adding a new type to DedicatedColumnTypes needs a branch here, or reading this
                // property throws.
                throw new Exception("Unsupported type of dedicated field: " + m_type);                
            }
        }

        bool m_mandatory;
        /// <summary>
        /// Defines whether the dedicated column should refuse to save empty values.
        /// </summary>
        public bool Mandatory
        {
            get { return m_mandatory; }
            set { m_mandatory = value; }
        }

        int m_sequence;
        /// <summary>
        /// Defines the order of appearance among other dedicated columns.
        /// </summary>
        public int Sequence
        {
            get { return m_sequence; }
            set { m_sequence = value; }
        }

        int m_precision = 2;
        /// <summary>
        /// Defines numerical precision (dec. places) for Decimal type of dedicated column.
        /// </summary>
        public int Precision
        {
            get { return m_precision; }
            set { m_precision = value; }
        }

        int m_maxLength = -1;
        /// <summary>
        /// Defines max length of the column for String type.
        /// </summary>
        public int MaxLength
        {
            get { return m_maxLength; }
            set { m_maxLength = value; }
        }

        /// <summary>
        /// "Text" version of the max length for the sql column. Useful in the dedicated columns maintenance forms.
        /// </summary>
        public string MaxLengthTxt
        {
            get 
            {
                if (m_maxLength == -1)
                {
                    // Link-like and combo types with no explicit length report the implied 255;
                    // the other types report an empty string.
                    if (m_type == DedicatedColumnTypes.Link | m_type == DedicatedColumnTypes.ItemLink
                           | m_type == DedicatedColumnTypes.AccountLink | m_type == DedicatedColumnTypes.Combo | m_type == DedicatedColumnTypes.ComboDef)
                        return "255";
                    else return "";
                }
                return m_maxLength.ToString();
            }
            set 
            {
                // Length can only be set for String columns; for any other type the assignment is
                // ignored.
                if (Type != DedicatedColumnTypes.String)
                    return;
                int v = 255;
                bool isValid = int.TryParse(value, out v);
                if (isValid)
                {
                    // Clamped: 0 or less becomes 1, more than 4000 becomes -1 (unlimited, archived
                    // as NVARCHAR(MAX)). For example "5000" gives -1. Text that does not parse
                    // leaves the old value.
                    if (v <= 0) v = 1;
                    if (v > 4000) v = -1;
                    m_maxLength = v;
                }
            }
        }

        /// <summary>
        /// "Text" version of the Precision property. Useful in the maintenance forms.
        /// </summary>
        public string PrecisionTxt
        {
            get { if (Type != DedicatedColumnTypes.Decimal) return ""; return m_precision.ToString(); }
            set
            {
                // Only Decimal columns take precision. Parsed values are clamped to 0..10 ("15"
                // gives 10), and text that does not parse gives 0, unlike MaxLengthTxt, which
                // keeps its old value.
                if (Type != DedicatedColumnTypes.Decimal)
                    return;
                int t = 2;
                bool isValid = int.TryParse(value, out t);
                if (isValid)
                {
                    m_precision = t;
                    if (m_precision > 10)
                        m_precision = 10;
                    if (m_precision < 0)
                        m_precision = 0;
                }
                else
                    m_precision = 0;
            }
        }


        bool m_isLimited = false;

        /// <summary>
        /// Indicates whether a dedicated field is limited only to some item groups.
        /// </summary>
        public bool IsLimited 
        {
            get { return m_isLimited; }
            set { m_isLimited = value; }
        }

        List<DedicatedColumnLimitation> m_docTypeLimitations = new List<DedicatedColumnLimitation>();

        /// <summary>
        /// Defines document types that this dedicated field limit its appearance to.
        /// </summary>
        public List<DedicatedColumnLimitation> DocTypeLimitations
        {
            get { return m_docTypeLimitations; }
            set { m_docTypeLimitations = value; }
        }
        
        List<String> m_itemGroupLimitations = new List<string>();

        /// <summary>
        /// Defines names of the item group names that this dedicated field limit its appearance to.
        /// </summary>
        public List<string> ItemGroupLimitations
        {
            get { return m_itemGroupLimitations; }
            set { m_itemGroupLimitations = value; }
        }

        bool m_clearAfterWzWyIsSaved;

        /// <summary>
        /// Indicates if the dedicated column should be cleared after WZ or WY is saved.
        /// </summary>
        public bool ClearAfterWzWyIsSaved
        {
            get { return m_clearAfterWzWyIsSaved; }
            set { m_clearAfterWzWyIsSaved = value; }
        }

        bool m_searchVisibility = true;

        /// <summary>
        /// Indicates if search for this dedicated field will be visible in the advanced search window.
        /// </summary>
        public bool SearchVisibility
        {
            get { return m_searchVisibility; }
            set { m_searchVisibility = value; }
        }

        public string DefaultValue { get; set; }

        public decimal? MinValue { get; set; }

        public string MinValueTxt
        {
            get
            {
                if (Type != DedicatedColumnTypes.Decimal)
                    return "";
                if (!MinValue.HasValue)
                    return "";
                return MinValue.Value.ToString(Fmt.DedicatedFieldFormat());
            }
            set
            {
                if (Type != DedicatedColumnTypes.Decimal)
                    return;

                decimal val;
                if (decimal.TryParse(value, out val))
                {
                    // MinValue is never allowed above MaxValue; with MaxValue null the comparison
                    // is false, so any value is accepted. Text that is neither a number nor empty
                    // is ignored.
                    if (val > MaxValue)
                        MinValue = MaxValue;
                    else
                        MinValue = val;
                }
                else if (Str.IsEmpty(value))
                    MinValue = null;
            }
        }

        public decimal? MaxValue { get; set; }

        public string MaxValueTxt
        {
            get
            {
                if (Type != DedicatedColumnTypes.Decimal)
                    return "";
                if (!MaxValue.HasValue)
                    return "";
                return MaxValue.Value.ToString(Fmt.DedicatedFieldFormat());
            }
            set
            {
                if (Type != DedicatedColumnTypes.Decimal)
                    return;

                decimal val;
                if (decimal.TryParse(value, out val))
                {
                    // This mirrors MinValueTxt: MaxValue is lifted to MinValue when lower. For
                    // example Min 10 and input "5" gives Max 10.
                    if (val < MinValue)
                        MaxValue = MinValue;
                    else
                        MaxValue = val;
                }
                else if (Str.IsEmpty(value))
                    MaxValue = null;
            }
        }

        /// <summary>
        /// Constructs a new instance of DedicatedColumn class identified by empty id.
        /// </summary>
        public DedicatedColumn()
        {
            m_docTypeLimitations = InitLimitations(true);
        }

        /// <summary>
        /// Constructs a new instance of DedicatedColumn class identified by empty id.
        /// </summary>
        /// <param name="name">Name of the dedicated column.</param>
        /// <param name="column">Name of the database column.</param>
        /// <param name="type">Type of the dedicated column.</param>
        public DedicatedColumn(string name, string column, string type)
        {
            this.m_type = type;
            this.m_column = column;
            this.m_name = name;
            this.m_id = -1;
            this.m_visible = true;
            m_docTypeLimitations = InitLimitations(true);
        }

        /// <summary>
        /// Creates one entry per document type with IsProduct Unset. Kompletacja also gets separate
        /// True and False entries, so it has three.
        /// </summary>
        public static List<DedicatedColumnLimitation> InitLimitations(bool isVisible)
        {
            List<DedicatedColumnLimitation> lims = new List<DedicatedColumnLimitation>();
            foreach (DocumentType dt in DocumentTypeManager.Instance.Types)
            {
                if (dt.Type == RRM.Kompletacja)
                {
                    lims.Add(new DedicatedColumnLimitation(dt.Type, Trilean.True, isVisible));
                    lims.Add(new DedicatedColumnLimitation(dt.Type, Trilean.False, isVisible));
                }
                lims.Add(new DedicatedColumnLimitation(dt.Type, Trilean.Unset, isVisible));
            }
            return lims;
        }

        public override string ToString()
        {
            return m_column ?? "";
        }

        /// <summary>
        /// Bit 1 is ClearAfterWzWyIsSaved and bit 2 is SearchVisibility; LoadFlags must use the
        /// same bits.
        /// </summary>
        internal int GetFlags()
        {
            int f = 0;
            if (m_clearAfterWzWyIsSaved) f = f | 1;
            if (SearchVisibility) f = f | 2;
            return f;
        }

        internal void LoadFlags(int flags)
        {
            // -1 means no stored flags and gives the defaults, with search visible. A stored 0
            // instead hides the field from search.
            if (flags == -1)
            {
                this.ClearAfterWzWyIsSaved = false;
                this.SearchVisibility = true;
                return;
            }
            this.ClearAfterWzWyIsSaved = (flags & 1) != 0;
            this.SearchVisibility = (flags & 2) != 0;
        }

        public bool IsColumnVisibleForItemGroup(string name)
        {
            if (!this.IsLimited) return true;
            if (Str.IsEmpty(name)) return true;
            // Only the lookup name is lowercased, so the stored group names must already be
            // lowercase to match.
            return m_itemGroupLimitations.Contains(name.ToLower());
        }

        /// <summary>
        /// A shallow copy with a new identity (Id -1) and empty limitation lists, so the clone
        /// shares no lists with the source but loses its limits.
        /// </summary>
        public DedicatedColumn Clone()
        {
            DedicatedColumn res = (DedicatedColumn)this.MemberwiseClone();
            res.DocTypeLimitations = new List<DedicatedColumnLimitation>();
            res.Id = -1;
            res.ItemGroupLimitations = new List<string>();
            return res;
        }

        internal bool ValidateMinMax(decimal decValue)
        {
            // A null bound is not checked; both ends are inclusive.
            if (MinValue != null)
                if (MinValue > decValue)
                    return false;
            if (MaxValue != null)
                if (MaxValue < decValue)
                    return false;
            return true;
        }
    }
}
