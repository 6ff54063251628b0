/*
 * Pairs a discount with its computed discounted price and a display label so it can be bound into
 * a combo box. The two shared static entries stand for "no discount" and "other", and their
 * discount is null. DiscountID yields DBNull for those entries. An item built with value -1 is
 * hidden, and a hidden item shows an empty label.
 */
using System;
using magazyn.Logika.Model.Discounts;

namespace magazyn.Logika.Helpers
{
    public class DiscountItem
    {

        /// <summary>
        /// -1 marks "no price"; the constructor hides any item created with it.
        /// </summary>
        private decimal m_value = -1;
        private Discount m_discount = null;
        public Discount Discount
        {
            get { return m_discount; }
            set { m_discount = value; }
        }
        /// <summary>
        /// Used as the combo's ValueMember, so entries without a discount still give a value.
        /// </summary>
        public Object DiscountID
        {
            get
            {
                if (m_discount == null)
                    return DBNull.Value;
                else
                    return m_discount.ID;
            }
        }
        public decimal Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        private String m_label = "";
        public String Label
        {
            get { if (Visible) return m_label; else return String.Empty; }
            set { m_label = value; }
        }

        private bool m_visible = true;
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
        public DiscountItem(String label, decimal val, Discount discount)
        {
            m_label = label;
            m_value = val;
            m_discount = discount;
            if (m_value == -1)
                m_visible = false;
        }
        /// <summary>
        /// DiscountsHelper compares against None and Other by reference, so these single instances
        /// must be reused and never recreated.
        /// </summary>
        public readonly static DiscountItem None = new DiscountItem(T.R("<brak>"), decimal.Zero, null);
        public readonly static DiscountItem Other = new DiscountItem(T.R("<inny>"), decimal.Zero, null);

    }
}
