/*
 * A table column item that turns a cell value into display text according to the chosen date
 * format. Setting the format raises OnItemChanged, and copy, clone and equality extend the text
 * column behaviour with that format.
 */
using System;
using System.Collections.Generic;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Utils;
using magazyn.Commons.GraphicsAdapters;
using System.ComponentModel;

namespace magazyn.MIRALIO.Model.Items
{
    public class MIRALIODateColumnItem : MIRALIOTextColumnItem
    {
        private DateTimeFormat m_dateFormat = DateTimeFormat.Krotki;

        [LocalizedDisplayName("Format daty")]
        [TypeConverter(typeof(EnumDescConverter))]
        public DateTimeFormat DateValueFormat
        {
            get { return m_dateFormat; }
            set
            {
                m_dateFormat = value;
                OnItemChanged();
            }
        }

        public MIRALIODateColumnItem()
        {
            this.ItemKind = MIRALIOItemKind.Kolumna_Data;
        }

        #region IColumn Members

        public override String GetFormattedValue(Object value)
        {
            // Null and DBNull cells print as empty text. Strings pass through unchanged, and any
            // other type throws with the column name in the message.
            if (value == null || (value is DBNull)) return "";
            else if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                // Dlugi and Krotki use the current culture's long and short date patterns.
                // Miesiac_Rok gives the full month name and a four-digit year. Any other format
                // value falls back to DateTime.ToString(), which includes the time.
                if (m_dateFormat == DateTimeFormat.Dlugi)
                {
                    return dt.ToLongDateString();
                }
                else if (m_dateFormat == DateTimeFormat.Krotki)
                {
                    return dt.ToShortDateString();
                }
                else if (m_dateFormat == DateTimeFormat.Miesiac_Rok)
                {
                    return dt.ToString("MMMM yyyy");
                }
                else
                {
                    return dt.ToString();
                }
            }
            else if (value is String)
            {
                return (String)value;
            }
            throw new Exception(T.R("Nieprawidłowy typ kolumny") + " '" + T.R(ColumnName) + "'");
        }

        #endregion

        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);

            MIRALIODateColumnItem copyObj = (MIRALIODateColumnItem)item;
            // The field is copied directly, so the copy raises no OnItemChanged.
            copyObj.m_dateFormat = this.m_dateFormat;
        }

        public override object Clone()
        {
            MIRALIODateColumnItem newObj = new MIRALIODateColumnItem();
            this.CopyTo(newObj);
            return newObj;
        }

        public override bool Equals(object obj)
        {
            MIRALIODateColumnItem ci = obj as MIRALIODateColumnItem;
            if (ci == null) return false;

            if (!base.Equals(ci)) return false;
            if (ci.m_dateFormat != this.m_dateFormat) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
