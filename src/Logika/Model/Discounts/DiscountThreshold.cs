/*
 * One band of a threshold discount. It applies when an amount is at least Floor and below Ceil,
 * carries its own ValueType and Value, and is linked to its discount by DiscountID.
 */
using System;
using System.Collections.Generic;

namespace magazyn.Logika.Model.Discounts
{
    public class DiscountThreshold
    {
        /// <summary>
        /// Sentinel Ceil meaning the band has no upper limit. Discount checks for it explicitly,
        /// because amount &lt; -1 fails for any non-negative amount.
        /// </summary>
        public static readonly decimal CEIL_MAX = -1;
        int m_ID = -1;
        int m_discountID = -1;
        /// <summary>
        /// New bands default to Value 10, Ceil 10 and Floor 0, and ValueType starts at the enum's
        /// zero value.
        /// </summary>
        decimal m_value = 10;
        DiscountValueTypes m_valueType;
        decimal m_ceil = 10;
        decimal m_floor;

        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public int DiscountID
        {
            get
            {
                return m_discountID;
            }
            set
            {
                m_discountID = value;
            }
        }

        public decimal Value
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

        public DiscountValueTypes ValueType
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

        public decimal Ceil
        {
            get
            {
                return m_ceil;
            }
            set
            {
                m_ceil = value;
            }
        }

        public decimal Floor
        {
            get
            {
                return m_floor;
            }
            set
            {
                m_floor = value;
            }
        }

        /// <summary>
        /// The key is Floor and the value is Ceil; Ceil may be CEIL_MAX for an open band.
        /// </summary>
        public KeyValuePair<decimal, decimal> GetRange()
        {
            return new KeyValuePair<decimal, decimal>(m_floor, m_ceil);
        }
    }
}
