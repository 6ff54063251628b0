/*
 * Describes a discount and turns a unit net price into its discounted price and back.
 * CalculatePriceDiscounted branches on ValueType: Percent scales the price, Price replaces it,
 * Value subtracts a fixed sum, and Threshold picks a band from Thresholds by amount and applies
 * that band's own type. CalculatePriceNet reverses each branch the same way. Where the discounted
 * price alone cannot give the original back, it falls back to the previous net price passed in.
 * Any other ValueType throws.
 */
using System;
using System.Collections.Generic;

namespace magazyn.Logika.Model.Discounts
{
    public class Discount
    {
        int m_ID;
        string m_name;
        DiscountValueTypes m_valueType;
        decimal m_value;
        DateTime m_startDate;
        DateTime m_endDate;
        /// <summary>
        /// AllItems and AllAccounts start true; nothing in this class reads them.
        /// </summary>
        bool m_allItems = true;
        bool m_allAccounts = true;
        /// <summary>
        /// Bands are scanned in list order and the first one whose range holds the amount wins, so
        /// overlapping bands depend on this order.
        /// </summary>
        List<DiscountThreshold> m_thresholds = new List<DiscountThreshold>();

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

        public DateTime StartDate
        {
            get
            {
                return m_startDate;
            }
            set
            {
                m_startDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return m_endDate;
            }
            set
            {
                m_endDate = value;
            }
        }

        public bool AllItems
        {
            get { return m_allItems; }
            set { m_allItems = value; }
        }

        public bool AllAccounts
        {
            get { return m_allAccounts; }
            set { m_allAccounts = value; }
        }

        public List<DiscountThreshold> Thresholds
        {
            get
            {
                return m_thresholds;
            }
            set
            {
                m_thresholds = value;
            }
        }

        public decimal CalculatePriceDiscounted(decimal amount, decimal priceNet)
        {
            if (ValueType == DiscountValueTypes.Percent)
            {
                // A 100 percent discount returns 0 directly. Otherwise Value 15 on priceNet 200
                // gives 200 * 85 / 100 = 170.
                if (Value == 100)
                {
                    return 0;
                }
                return priceNet * (100 - Value) / 100;
            }
            else if (ValueType == DiscountValueTypes.Price)
            {
                // The discount value is itself the final price, whatever priceNet was.
                return Value;
            }
            else if (ValueType == DiscountValueTypes.Value)
            {
                // Clamps at zero: 30 off a price of 20 gives 0, not -10.
                if (Value > priceNet)
                {
                    return 0;
                }
                return priceNet - Value;
            }
            else if (ValueType == DiscountValueTypes.Threshold)
            {
                foreach (var t in Thresholds)
                {
                    // A band matches when Floor <= amount and either amount < Ceil or Ceil is
                    // CEIL_MAX (-1, no upper limit). With Floor 10 and Ceil 50, amount 49.9
                    // matches but 50 does not.
                    if (t.Ceil > amount || t.Ceil == DiscountThreshold.CEIL_MAX)
                    {
                        if (t.Floor <= amount)
                        {
                            if (t.ValueType == DiscountValueTypes.Percent)
                            {
                                if (t.Value == 100)
                                {
                                    return 0;
                                }
                                return priceNet * (100 - t.Value) / 100;
                            }
                            else if (t.ValueType == DiscountValueTypes.Price)
                            {
                                return t.Value;
                            }
                            else if (t.ValueType == DiscountValueTypes.Value)
                            {
                                if (t.Value > priceNet)
                                {
                                    return 0;
                                }
                                return priceNet - t.Value;
                            }
                            else
                            {
                                // Throws for a band whose ValueType is Threshold or any other
                                // value not handled above.
                                throw new Exception("Usupported type of Threshold Value Type: " + t.ValueType.ToString());
                            }
                        }
                    }
                }
                // No band matched, so the price is returned undiscounted.
                return priceNet;
            }
            else
            {
                throw new Exception("Usupported type of Value Type: " + ValueType.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the net price from the discounted one. oldPriceNet is returned where the
        /// discounted value carries no trace of the original: a 100 percent discount, which would
        /// divide by zero, and a fixed Price.
        /// </summary>
        internal object CalculatePriceNet(decimal amount, decimal priceNetDiscounted, decimal oldPriceNet)
        {
            if (ValueType == DiscountValueTypes.Percent)
            {
                if (Value == 100)
                {
                    return oldPriceNet;
                }
                // Undoes the percent: Value 20 and priceNetDiscounted 80 give 80 / 0.8 = 100.
                return priceNetDiscounted / ((100 - Value) / 100);
            }
            else if (ValueType == DiscountValueTypes.Price)
            {
                return oldPriceNet;
            }
            else if (ValueType == DiscountValueTypes.Value)
            {
                // Adds the subtracted sum back, e.g. 70 + 30 = 100.
                return priceNetDiscounted + Value;
            }
            else if (ValueType == DiscountValueTypes.Threshold)
            {
                // Band choice uses the same rule and order as CalculatePriceDiscounted, so the
                // same amount selects the same band in both directions.
                foreach (var t in Thresholds)
                {
                    if (t.Ceil > amount || t.Ceil == DiscountThreshold.CEIL_MAX)
                    {
                        if (t.Floor <= amount)
                        {
                            if (t.ValueType == DiscountValueTypes.Percent)
                            {
                                if (t.Value == 100)
                                {
                                    return oldPriceNet;
                                }
                                return priceNetDiscounted / ((100 - t.Value) / 100);
                            }
                            else if (t.ValueType == DiscountValueTypes.Price)
                            {
                                return oldPriceNet;
                            }
                            else if (t.ValueType == DiscountValueTypes.Value)
                            {
                                return priceNetDiscounted + t.Value;
                            }
                            else
                            {
                                throw new Exception("Usupported type of Threshold Value Type: " + t.ValueType.ToString());
                            }
                        }
                    }
                }
                // No band matched, so the discounted price already equals the net price.
                return priceNetDiscounted;
            }
            else
            {
                throw new Exception("Usupported type of Value Type: " + ValueType.ToString());
            }
        }
    }
}
