/*
 * Holds the saved settings of one grid column: width, caption, display position, visibility,
 * decimal precision, summing and date format. Both constructors take precision from
 * GetDefaultPrecision and width from AUTO_WIDTH. Copy clones the settings into a new instance, and
 * AppendSuffix and DropSuffix manage one bracketed tag at the end of DisplayName. Summing uses a
 * three-state field, so a flag that was never set can be told apart from an explicit false.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace magazyn.DynamicGrid.Model.Persistence
{
    public class DGCColumnProperties
    {
        /// <summary>
        /// Width sentinel; GetColumnWidth in DataGridSettings also returns it for a column that has
        /// no stored entry.
        /// </summary>
        public static readonly int AUTO_WIDTH = -1;
        
        int m_width = AUTO_WIDTH;
        string m_displayName;
        /// <summary>
        /// -1 marks a column with no stored display position; both constructors assign it again
        /// explicitly.
        /// </summary>
        int m_displayIndex = -1;

        string m_name;
        public static int DefaultPrecision = 2;
        /// <summary>
        /// Both constructors replace this starting value with the result of GetDefaultPrecision.
        /// </summary>
        int m_precision = DefaultPrecision;
        bool m_isPrecisionable;
        bool m_hidden;
        /// <summary>
        /// Three states: -1 means never set, 0 means explicitly off and 1 means on. Summed treats
        /// only 1 as true, while IsSummedInitializedFromDB treats anything but -1 as set.
        /// </summary>
        int m_summed = -1;

        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        public string DisplayName
        {
            get
            {
                return m_displayName;
            }
            set
            {
                // Text over 255 characters is logged and cut to its first 255, so a 300-character
                // caption keeps characters 0 to 254. Null passes through unchanged.
                if (value != null && value.Length > 255)
                {
                    Trace.TraceWarning("Próba ustawienia DisplayName tekst dłuższy niż 255: " + value);
                    m_displayName = value.Substring(0, 255);
                }
                else
                {
                    m_displayName = value;
                }
            }
        }

        public int DisplayIndex
        {
            get { return m_displayIndex; }
            set { m_displayIndex = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public int Precision
        {
            get { return m_precision; }
            set { m_precision = value; }
        }

        public bool IsPrecisionable
        {
            get { return m_isPrecisionable; }
            set { m_isPrecisionable = value; }
        }

        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool Summed
        {
            get
            {
                if (m_summed == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Any assignment, true or false, leaves the -1 state, so IsSummedInitializedFromDB
                // reports true afterwards.
                if (value)
                {
                    m_summed = 1;
                }
                else
                {
                    m_summed = 0;
                }
            }
        }

        public bool IsSummedInitializedFromDB
        {
            get
            {
                if (m_summed == -1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                // Only false has an effect: it returns the field to the never-set -1 state.
                // Assigning true leaves the current value, so the flag can only be marked as set
                // through Summed.
                if (!value)
                {
                    m_summed = -1;
                }
            }
        }

        bool m_isSummable;
        public bool IsSummable
        {
            get { return m_isSummable; }
            set { m_isSummable = value; }
        }

        string m_sumPhrase;

        public string SumPhrase
        {
            get { return m_sumPhrase; }
            set { m_sumPhrase = value; }
        }

        DGCDateTimeFormat m_dateFormat;
        public DGCDateTimeFormat DateFormat
        {
            get { return m_dateFormat; }
            set { m_dateFormat = value; }
        }

        string m_sqlTypeName;
        public string SqlTypeName
        {
            get { return m_sqlTypeName; }
            set { m_sqlTypeName = value; }
        }

        bool m_isLink;
        /// <summary>
        /// XmlIgnore keeps this flag out of XML serialization and Browsable(false) hides it from
        /// property-grid editors, so it exists only in memory.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsLink
        {
            get { return m_isLink; }
            set { m_isLink = value; }
        }
        
        public string AggregateFunction { get; set; }

        /// <summary>
        /// Sets the caption to T.R(name) through the 255-character cap and derives precision from
        /// the raw name, not from the caption.
        /// </summary>
        public DGCColumnProperties(string name)
        {
            m_displayIndex = -1;
            DisplayName = T.R(name);
            m_name = name;
            Precision = GetDefaultPrecision(name);
            Width = AUTO_WIDTH;
        }

        /// <summary>
        /// Leaves both names null and takes the fallback precision of 2. XmlSerializer, whose
        /// attributes this class uses, can only create objects through a public parameterless
        /// constructor like this one.
        /// </summary>
        public DGCColumnProperties()
        {
            m_displayIndex = -1;
            m_displayName = null;
            m_name = null;
            Precision = GetDefaultPrecision(null);
            Width = AUTO_WIDTH;
        }
        
        /// <summary>
        /// Builds the clone through the public setters of a parameterless instance, so DisplayName
        /// passes through the 255-character cap again.
        /// </summary>
        public DGCColumnProperties Copy()
        {
            DGCColumnProperties ret = new DGCColumnProperties();
            ret.DisplayIndex = this.DisplayIndex;
            ret.DisplayName = this.DisplayName;
            ret.Hidden = this.Hidden;
            ret.Name = this.Name;
            ret.Precision = this.Precision;
            ret.Width = this.Width;
            ret.IsPrecisionable = this.IsPrecisionable;
            ret.SqlTypeName = this.SqlTypeName;
            ret.IsSummable = this.IsSummable;
            ret.Summed = this.Summed;
            ret.SumPhrase = this.SumPhrase;
            ret.DateFormat = this.DateFormat;
            ret.AggregateFunction = this.AggregateFunction;
            return ret;
        }

        /// <summary>
        /// Applies T.R to the raw name rather than to DisplayName, so a tag added by AppendSuffix
        /// does not appear here.
        /// </summary>
        public override string ToString()
        {
            return T.R(m_name);
        }

        /// <summary>
        /// Runs case-insensitive substring tests in a fixed order, and the first match wins. 'Cena
        /// netto' gives Ustawienia.MiejscaCeny and 'Stan magazynu' gives Ustawienia.MiejscaIlosci.
        /// A name containing both 'cena' and 'ilość' takes the price setting because that test runs
        /// first. Null, empty or unmatched names fall back to 2.
        /// </summary>
        public static int GetDefaultPrecision(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return 2;
            }
            if (columnName.ToLower().Contains("cena"))
            {
                return Ustawienia.MiejscaCeny;
            }
            if (columnName.ToLower().Contains("wartość"))
            {
                return Ustawienia.MiejscaSumy;
            }
            if (
                columnName.ToLower().Contains("ilość")
                || columnName.ToLower().Contains("stan")
            )
            {
                return Ustawienia.MiejscaIlosci;
            }
            return 2;
        }

        /// <summary>
        /// Replaces any trailing tag instead of stacking them: 'Cena [PLN]' with suffix 'EUR' first
        /// becomes 'Cena', then 'Cena [EUR]'.
        /// </summary>
        public void AppendSuffix(string suffix)
        {
            this.DropSuffix();
            this.DisplayName = this.DisplayName + " [" + suffix + "]";
        }

        public void DropSuffix()
        {
            this.DisplayName = DropSuffix(this.DisplayName);
        }

        /// <summary>
        /// Cuts at the last '[' only when the text ends with ']', then trims: 'Ilość [szt]' gives
        /// 'Ilość'. When '[' is at index 0, as in '[szt]', or is absent, the text is returned
        /// unchanged, so a caption is never reduced to empty.
        /// </summary>
        public static string DropSuffix(string text)
        {
            if (!text.EndsWith("]"))
            {
                return text;
            }
            int pos = text.LastIndexOf("[");
            if (pos <= 0) { return text; }
            text = text.Substring(0, pos);
            text = text.Trim();
            return text;
        }
    }
}
