/*
 * A numeric table column that formats float, double, decimal and int cells with a fixed number of
 * decimals and an optional space as the thousands separator. When ForceAmountToText is set,
 * GetFormattedValue passes a value rounded by PrecisedValue to the text column base. Otherwise it
 * formats the number itself with a cloned current culture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using System.Globalization;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model.Attributes;

namespace magazyn.MIRALIO.Model.Items
{
    public class MIRALIOFloatColumnItem : MIRALIOTextColumnItem
    {
        /// <summary>
        /// Number of decimals, used both in the N format string and as the Math.Round digit count.
        /// </summary>
        private int m_precision = TemplatePrinting.DefaultPrecision;
        private bool m_thousandSeparator = false;

        [LocalizedDisplayName("Dokładność")]
        public int Precision
        {
            get { return m_precision; }
            set
            {
                m_precision = value;
                OnItemChanged();
            }
        }

        [LocalizedDisplayName("Separator tysięcy")]
        [TypeConverter(typeof(CustomBooleanConverter))]
        public bool ThousandSeparator
        {
            get { return m_thousandSeparator; }
            set { m_thousandSeparator = value; }
        }

        public MIRALIOFloatColumnItem()
        {
            this.ItemKind = MIRALIOItemKind.Kolumna_Zmiennoprzecinkowa;
        }

        public override String GetFormattedValue(object value)
        {
            // Null and DBNull cells give empty text before any type check.
            if (value == null || (value is DBNull)) return "";

            if (this.ForceAmountToText) return base.GetFormattedValue(PrecisedValue(value));

            // The culture is cloned so its group separator can be changed; the current culture
            // object may be read-only and is shared by the thread.
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            if (ThousandSeparator)
            {
                ci.NumberFormat.NumberGroupSeparator = " ";
            }
            else
            {
                ci.NumberFormat.NumberGroupSeparator = "";
            }

            String format = "N0";
            // Precision is appended to "N0": 2 gives "N02", read as N with 2 decimals, while 0 or
            // a negative value leaves "N0". Example: 1234.567 with precision 2 and the separator
            // on gives "1 234.57", with the culture's decimal mark in place of the point.
            if (m_precision > 0) format += m_precision.ToString();

            String res = "";
            if (value is float)
            {
                res = ((float)value).ToString(format, ci);
            }
            else if (value is double)
            {
                res = ((double)value).ToString(format, ci);
            }
            else if (value is decimal)
            {
                res = ((decimal)value).ToString(format, ci);
            }
            else if (value is int)
            {
                res = ((int)value).ToString(format, ci);
            }
            else throw new Exception("Unsupported type of floating column: " + value.GetType() + ". Object: " + this.ToString());

            return res;
        }

        /// <summary>
        /// Rounds half away from zero to m_precision digits, so 2.345m with precision 2 gives 2.35.
        /// Floats are widened to double first, and ints are returned as they are. Math.Round throws
        /// when the digit count is outside 0 to 15 for double or 0 to 28 for decimal, and other
        /// types throw here.
        /// </summary>
        public Object PrecisedValue(object value)
        {
            if (value is float)
            {
                return Math.Round((double)(float)value, m_precision, MidpointRounding.AwayFromZero);
            }
            else if (value is double)
            {
                return Math.Round((double)value, m_precision, MidpointRounding.AwayFromZero);
            }
            else if (value is decimal)
            {
                return Math.Round((decimal)value, m_precision, MidpointRounding.AwayFromZero);
            }
            else if (value is int)
            {
                return value;
            }
            throw new Exception("Unsupported type of floating column: " + value.GetType() + ". Object: " + this.ToString());
        }

        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);

            MIRALIOFloatColumnItem copyObj = (MIRALIOFloatColumnItem)item;
            copyObj.m_precision = this.m_precision;
            copyObj.ThousandSeparator = this.m_thousandSeparator;
        }

        public override object Clone()
        {
            MIRALIOFloatColumnItem newObj = new MIRALIOFloatColumnItem();
            this.CopyTo(newObj);
            return newObj;
        }

        public override bool Equals(object obj)
        {
            MIRALIOFloatColumnItem ci = obj as MIRALIOFloatColumnItem;
            if (ci == null) return false;

            if (!base.Equals(ci)) return false;
            if (ci.m_precision != this.m_precision) return false;
            if (ci.ThousandSeparator != this.ThousandSeparator) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
