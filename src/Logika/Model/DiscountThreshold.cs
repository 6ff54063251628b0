/*
 * One discount threshold: a band from Floor to Ceil, a Value with its ValueType, and the ids of
 * the threshold and its discount, both -1 until assigned.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.Helpers;

namespace magazyn.Logika.Model
{
    public class DiscountThreshold
    {
        private int m_ID=-1;
        private int m_discountID=-1;

        public int ID { get { return m_ID; } set { m_ID = value; } }
        public int DiscountID { get { return m_discountID; } set { m_discountID = value; } }

        private decimal m_value = 10;

        private DiscountValueTypes m_valueType;

        private decimal m_ceil = 10;
        private decimal m_floor;

        public decimal Value { get { return m_value; } set { m_value = value; } }
        public DiscountValueTypes ValueType { get { return m_valueType; } set { m_valueType = value; } }
        /// <summary>
        /// -1 for Positive Infinity
        /// </summary>
        public decimal Ceil { get { return m_ceil; } set { m_ceil = value; } }
        public decimal Floor { get { return m_floor; } set { m_floor = value; } }

        /// <summary>
        /// Equals the -1 that Ceil uses for an unbounded top, so callers can compare Ceil with this
        /// instead of a bare number.
        /// </summary>
        public static readonly decimal CEIL_MAX = -1;

        /// <summary>
        /// Key is Floor and Value is Ceil as stored, so an unbounded band comes back as (floor,
        /// -1).
        /// </summary>
        public KeyValuePair<decimal, decimal> GetRange()
        {
            return new KeyValuePair<decimal, decimal>(m_floor, m_ceil);
        }
    }
}
