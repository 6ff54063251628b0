/*
 * Holds one warehouse article's data as plain properties backed by private fields, and derives a
 * selling price from it. Both CalculateSellPrice overloads read the global
 * Ustawienia.CenaJakoMarza flag: when it is set, they ask the ArticlesHelper singleton for a stock
 * value at the given date and add the article's percentage margin; otherwise they return the
 * stored default sell price. ToString builds a display label from the name and the barcode.
 */
using System;
using magazyn.Logika.Helpers;

namespace magazyn.Logika.Model
{
	public class Article
	{
		private int m_id;
		public int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

        private string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

		private string m_barcode;
		public string Barcode
		{
			get { return m_barcode; }
			set { m_barcode = value; }
		}

        private int m_warehouseID;
        public int WarehouseID
        {
            get { return m_warehouseID; }
            set { m_warehouseID = value; }
        }

        private int m_unitID;
        public int UnitID
        {
            get { return m_unitID; }
            set { m_unitID = value; }
        }

        private decimal m_purchasePrice;
        public decimal PurchasePrice
        {
            get { return m_purchasePrice; }
            set { m_purchasePrice = value; }
        }

        private decimal m_initialPrice;
        public decimal InitialPrice
        {
            get { return m_initialPrice; }
            set { m_initialPrice = value; }
        }

        private decimal m_defaultSellPrice;
        public decimal DefaultSellPrice
        {
            get { return m_defaultSellPrice; }
            set { m_defaultSellPrice = value; }
        }

        /// <summary>
        /// Starts at -1 rather than 0, so an unassigned rate is distinguishable from a rate
        /// explicitly set to 0.
        /// </summary>
        private int m_defaultVatRate = -1;
        public int DefaultVatRate
        {
            get { return m_defaultVatRate; }
            set { m_defaultVatRate = value; }
        }

        private decimal m_margin;
        public decimal Margin
        {
            get { return m_margin; }
            set { m_margin = value; }
        }

        private decimal m_minSellPrice;
        public decimal MinSellPrice
        {
            get { return m_minSellPrice; }
            set { m_minSellPrice = value; }
        }

        private decimal m_initialAmount;
        public decimal InitialAmount
        {
            get { return m_initialAmount; }
            set { m_initialAmount = value; }
        }

        //metody pomocnicze
        public decimal CalculateSellPrice(DateTime date)
        {
            if (Ustawienia.CenaJakoMarza)
            {
                // Margin is a percentage on the helper's value for one unit, for example 10.00
                // with a margin of 25 gives 10.00 * 1.25 = 12.50.
                return ArticlesHelper.Instance.GetArticleValueForAmount(m_id, 1, date) * (1 + m_margin / 100);
            }
            else
            {
                // Here the date is ignored and the stored price is returned unchanged.
                return m_defaultSellPrice;
            }
        }

        public decimal CalculateSellPrice(DateTime date, decimal amount)
        {
            // A zero amount is priced as one unit, so the helper is never asked for an amount of
            // zero.
            if (amount == 0) amount = 1;

            if (Ustawienia.CenaJakoMarza)
            {
                return ArticlesHelper.Instance.GetAverageFiloLifoPrice(m_id, date, amount) * (1 + m_margin / 100);
            }
            else
            {
                return m_defaultSellPrice;
            }
        }

		public override string ToString()
		{
            // A null or empty barcode gives the bare name; otherwise "Milk" with barcode "123"
            // gives "Milk [123]".
            if (String.IsNullOrEmpty(m_barcode))
                return m_name;
            else
                return m_name + " [" + m_barcode + "]";
		}
	}
}
