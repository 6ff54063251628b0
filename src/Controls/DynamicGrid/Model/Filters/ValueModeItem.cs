/*
 * Describes where a filter operand comes from: either a typed value or another column named by
 * ColumnName. It round-trips through XML as plain text, VMODE_VALUE for value mode or
 * VMODE_COLUMN_PREFIX followed by the column name. Two items compare equal when their mode and
 * column name match.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace magazyn.Controls.DynamicGrid.Model.Filters
{
    public class ValueModeItem : IXmlSerializable
    {
        public static readonly string VMODE_VALUE = "Wartość";
        public static readonly string VMODE_COLUMN_PREFIX = "Kolumna ";

        /// <summary>
        /// A shared value-mode instance whose setters are public, so a change made to it is seen by
        /// every user of the field.
        /// </summary>
        public static ValueModeItem Value = new ValueModeItem();

        public ValueModeItem()
        {
            m_columnName = "";
            m_valueModeType = ValueModeTypes.Value;
        }
        public ValueModeItem(string col)
        {
            m_columnName = col;
            m_valueModeType = ValueModeTypes.Column;
        }

        private ValueModeTypes m_valueModeType;
        public ValueModeTypes ValueModeType
        {
            get { return m_valueModeType; }
            set { m_valueModeType = value; }
        }

        private string m_columnName;
        public string ColumnName
        {
            get
            {
                return m_columnName;
            }
            set
            {
                m_columnName = value;
            }
        }

        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            string readString = reader.ReadString();
            // An empty element also reads as value mode.
            if (readString == VMODE_VALUE || String.IsNullOrEmpty(readString))
            {
                m_columnName = "";
                m_valueModeType = ValueModeTypes.Value;
            }
            else
            {
                m_valueModeType = ValueModeTypes.Column;
                // Drops as many leading characters as the prefix has, without checking them:
                // "Kolumna Ilosc" gives "Ilosc".
                m_columnName = readString.Substring(VMODE_COLUMN_PREFIX.Length);
            }
            // Steps past the node ReadString stopped on, leaving the reader after this element's
            // content.
            reader.Read();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (m_valueModeType == ValueModeTypes.Value)
                writer.WriteString(VMODE_VALUE);
            else
                writer.WriteString(VMODE_COLUMN_PREFIX + m_columnName);
        }
        #endregion

        public string Label
        {
            get { return ToString(); }
            // Writes are ignored, and Label always reflects ToString.
            set { /* Nic */ }
        }

        public ValueModeItem Self
        {
            get { return this; }
        }

        public override string ToString()
        {
            if (m_valueModeType == ValueModeTypes.Value)
                return T.R("Wartość");

            return T.R("Kolumna") + " " + T.R(m_columnName);
        }

        public override bool Equals(object obj)
        {
            // Both mode and column name must match, so a new ValueModeItem() equals Value.
            if (obj is ValueModeItem && obj != null && (obj as ValueModeItem).ValueModeType == ValueModeType && (obj as ValueModeItem).ColumnName == ColumnName)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
