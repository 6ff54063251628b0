/*
 * Represents a stock item with its prices, flags, stock limits and rental data, plus a small
 * ItemGroup record. The net and gross price properties read the single stored PurchasePrice or
 * DefaultSellPrice. They convert it through VatHelper depending on Ustawienia.UseVat and
 * Ustawienia.PricesMode, which says whether stored prices are net or gross. CalculateSellPrice and
 * GetPurchasePrice add currency handling: either a per-currency price from the dictionaries, or
 * the default-currency price recalculated by CurrencyHelper with a given rate. Many IDs and limits
 * use -1 for unset.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;

namespace magazyn.Logika.Model.Items
{
    /// <summary>
    /// Plain record of a group with its ID and its parent's ID.
    /// </summary>
    class ItemGroup
    {
        public string Name { get; set; }
        public int ID { get; set; }
        public int ParentID { get; set; }
    }

    public class Article
    {
        int m_id;
        string m_name;
        string m_barcode;
        int m_warehouseID;
        int m_unitID;
        /// <summary>
        /// -1 marks unset links and limits in the fields below. For example, m_defaultVatRate -1
        /// makes the price properties use VatHelper's default VAT rate.
        /// </summary>
        int m_groupID = -1;
        int m_containerID = -1;
        int m_supplierID = -1;
        int m_defaultVatRate = -1;
        /// <summary>
        /// m_purchasePrice and m_defaultSellPrice hold one price each, read as net or gross
        /// according to Ustawienia.PricesMode.
        /// </summary>
        decimal m_purchasePrice;
        decimal m_initialPrice;
        decimal m_defaultSellPrice;
        decimal m_margin;
        decimal m_minSellPrice;
        decimal m_initialAmount;
        bool m_isService;
        bool m_isProduct;
        bool m_isArchive;
        bool m_allowBlocking;
        bool m_useSerialNumbers;
        decimal m_minStock = -1;
        decimal m_maxStock = -1;
        decimal m_rentPriceNet = -1;
        decimal m_rentPriceGross = -1;
        int m_rentUnitID = -1;
        decimal m_rentDepositNet = -1;
        decimal m_rentDepositGross = -1;

        public int ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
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

        public string Barcode
        {
            get
            {
                return m_barcode;
            }
            set
            {
                m_barcode = value;
            }
        }

        public int WarehouseID
        {
            get
            {
                return m_warehouseID;
            }
            set
            {
                m_warehouseID = value;
            }
        }

        public int UnitID
        {
            get
            {
                return m_unitID;
            }
            set
            {
                m_unitID = value;
            }
        }

        public int GroupID
        {
            get
            {
                return m_groupID;
            }
            set
            {
                m_groupID = value;
            }
        }

        public int ContainerID
        {
            get
            {
                return m_containerID;
            }
            set
            {
                m_containerID = value;
            }
        }

        public int SupplierID
        {
            get
            {
                return m_supplierID;
            }
            set
            {
                m_supplierID = value;
            }
        }

        public decimal PurchasePrice
        {
            get
            {
                return m_purchasePrice;
            }
            set
            {
                m_purchasePrice = value;
            }
        }

        /// <summary>
        /// With VAT off, the stored price is returned unchanged, for net and gross alike.
        /// </summary>
        public decimal PurchasePriceNet
        {
            get
            {
                if (Ustawienia.UseVat == false)
                {
                    return PurchasePrice;
                }
                var vat = m_defaultVatRate;
                if (vat == -1)
                {
                    vat = VatHelper.Instance.GetDefaultVatRateID();
                }

                // In net mode the stored price already is net. In gross mode it is converted with
                // the item's VAT rate ID, or the default one.
                if (Ustawienia.PricesMode == PricesModes.Netto)
                {
                    return PurchasePrice;
                }
                else
                {
                    return VatHelper.Instance.ToNettoByID(PurchasePrice, vat);
                }
            }
        }

        /// <summary>
        /// Mirror of PurchasePriceNet: returns the stored price in gross mode and converts it
        /// otherwise.
        /// </summary>
        public decimal PurchasePriceGross
        {
            get
            {
                if (Ustawienia.UseVat == false)
                {
                    return PurchasePrice;
                }
                var vat = m_defaultVatRate;
                if (vat == -1)
                {
                    vat = VatHelper.Instance.GetDefaultVatRateID();
                }

                if (Ustawienia.PricesMode == PricesModes.Brutto)
                {
                    return PurchasePrice;
                }
                else
                {
                    return VatHelper.Instance.ToGrossByID(PurchasePrice, vat);
                }
            }
        }

        public decimal InitialPrice
        {
            get
            {
                return m_initialPrice;
            }
            set
            {
                m_initialPrice = value;
            }
        }

        public decimal DefaultSellPrice
        {
            get
            {
                return m_defaultSellPrice;
            }
            set
            {
                m_defaultSellPrice = value;
            }
        }

        /// <summary>
        /// Keyed by currency ID. A sell price listed here is taken as is by CalculateSellPrice,
        /// with no rate conversion. CurrencyToPurchasePrice replaces the recalculated purchase
        /// price in GetPurchasePrice for non-default currencies.
        /// </summary>
        public Dictionary<int, decimal> CurrencyToSellPrice { get; set; } = new Dictionary<int, decimal>();
        public Dictionary<int, decimal> CurrencyToPurchasePrice { get; set; } = new Dictionary<int, decimal>();

        /// <summary>
        /// Same net/gross rule as the purchase price properties, applied to DefaultSellPrice.
        /// </summary>
        public decimal SellPriceNet
        {
            get
            {
                if (Ustawienia.UseVat == false)
                {
                    return DefaultSellPrice;
                }

                var vat = m_defaultVatRate;
                if (vat == -1)
                {
                    vat = VatHelper.Instance.GetDefaultVatRateID();
                }

                if (Ustawienia.PricesMode == PricesModes.Netto)
                {
                    return DefaultSellPrice;
                }
                else
                {
                    return VatHelper.Instance.ToNettoByID(DefaultSellPrice, vat);
                }
            }
        }

        public decimal SellPriceGross
        {
            get
            {
                if (Ustawienia.UseVat == false)
                {
                    return DefaultSellPrice;
                }
                var vat = m_defaultVatRate;
                if (vat == -1)
                {
                    vat = VatHelper.Instance.GetDefaultVatRateID();
                }

                if (Ustawienia.PricesMode == PricesModes.Brutto)
                {
                    return DefaultSellPrice;
                }
                else
                {
                    return VatHelper.Instance.ToGrossByID(DefaultSellPrice, vat);
                }
            }
        }

        public int DefaultVatRate
        {
            get
            {
                return m_defaultVatRate;
            }
            set
            {
                m_defaultVatRate = value;
            }
        }

        public decimal Margin
        {
            get
            {
                return m_margin;
            }
            set
            {
                m_margin = value;
            }
        }

        public decimal MinSellPrice
        {
            get
            {
                return m_minSellPrice;
            }
            set
            {
                m_minSellPrice = value;
            }
        }

        public decimal InitialAmount
        {
            get
            {
                return m_initialAmount;
            }
            set
            {
                m_initialAmount = value;
            }
        }

        public bool IsService
        {
            get
            {
                return m_isService;
            }
            set
            {
                m_isService = value;
            }
        }

        public bool IsProduct
        {
            get
            {
                return m_isProduct;
            }
            set
            {
                m_isProduct = value;
            }
        }

        public bool IsArchive
        {
            get
            {
                return m_isArchive;
            }
            set
            {
                m_isArchive = value;
            }
        }

        public bool AllowBlocking
        {
            get
            {
                return m_allowBlocking;
            }
            set
            {
                m_allowBlocking = value;
            }
        }

        public bool UseSerialNumbers
        {
            get
            {
                return m_useSerialNumbers;
            }
            set
            {
                m_useSerialNumbers = value;
            }
        }

        public decimal MinStock
        {
            get
            {
                return m_minStock;
            }
            set
            {
                m_minStock = value;
            }
        }

        public decimal MaxStock
        {
            get
            {
                return m_maxStock;
            }
            set
            {
                m_maxStock = value;
            }
        }

        public decimal RentPriceNet
        {
            get
            {
                return m_rentPriceNet;
            }
            set
            {
                m_rentPriceNet = value;
            }
        }

        public decimal RentPriceGross
        {
            get
            {
                return m_rentPriceGross;
            }
            set
            {
                m_rentPriceGross = value;
            }
        }

        public int RentUnitID
        {
            get
            {
                return m_rentUnitID;
            }
            set
            {
                m_rentUnitID = value;
            }
        }

        public decimal RentDepositNet
        {
            get
            {
                return m_rentDepositNet;
            }
            set
            {
                m_rentDepositNet = value;
            }
        }

        public decimal RentDepositGross
        {
            get
            {
                return m_rentDepositGross;
            }
            set
            {
                m_rentDepositGross = value;
            }
        }

        /// <summary>
        /// Prices a single unit.
        /// </summary>
        public decimal CalculateSellPrice(DateTime date, int currencyID, int currencyRateID)
        {
            return CalculateSellPrice(date, 1, currencyID, currencyRateID);
        }

        public decimal CalculateSellPrice(DateTime date, decimal amount, int currencyID, Currencies.CurrencyRate currencyRate)
        {
            // A null rate becomes -1, which skips currency recalculation.
            return CalculateSellPrice(date, amount, currencyID, currencyRate == null ? -1 : currencyRate.ID);
        }

        public decimal CalculateSellPrice(DateTime date, decimal amount, int currencyID, int currencyRateID)
        {
            // A zero amount is priced as one unit, so the average-price lookup never receives 0.
            if (amount == 0)
            {
                amount = 1;
            }

            bool recalculate = true;
            decimal sellPrice;
            // With Ustawienia.CenaJakoMarza set, goods (not services) are priced from the average
            // given by GetAverageFiloLifoPrice for this date and amount, plus the margin percent.
            // An average of 50 with margin 20 gives 50 * 1.2 = 60. This branch comes first, so a
            // per-currency price is not used for such goods.
            if (Ustawienia.CenaJakoMarza && !IsService)
            {
                sellPrice = ArticlesHelper.Instance.GetAverageFiloLifoPrice(m_id, date, amount) * (1 + m_margin / 100);
            }
            else if (CurrencyToSellPrice.ContainsKey(currencyID))
            {
                // An explicit price for this currency is final, so the recalculation below is
                // skipped.
                sellPrice = CurrencyToSellPrice[currencyID];
                recalculate = false;
            }
            else
            {
                sellPrice = m_defaultSellPrice;
            }

            // Margin-based and default prices are in the default currency. They are converted to
            // currencyID when a rate ID is given; with -1 they come back unconverted.
            if (recalculate && currencyRateID != -1)
            {
                sellPrice = CurrencyHelper.Recalculate(sellPrice, Ustawienia.DefaultCurrency.ID, currencyID, currencyRateID);
            }

            return sellPrice;
        }

        /// <summary>
        /// Gives "Name [Barcode]", or only the name when the barcode is null or empty.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(m_barcode))
            {
                return m_name;
            }
            else
            {
                return m_name + " [" + m_barcode + "]";
            }
        }

        /// <summary>
        /// Builds the purchase price in the requested currency and net/gross type. First the stored
        /// price is converted from the default currency with the rate. Next, a per-currency price
        /// replaces it if one exists for a non-default currency. Last, it is converted between net
        /// and gross only when type differs from Ustawienia.PricesMode.
        /// </summary>
        public decimal GetPurchasePrice(int currencyID, Currencies.CurrencyRate currencyRate, PricesModes type)
        {
            decimal purchasePrice = PurchasePrice;
            if (currencyRate != null)
            {
                purchasePrice = CurrencyHelper.Recalculate(purchasePrice, Ustawienia.DefaultCurrency.ID, currencyID, currencyRate);
            }

            var vat = m_defaultVatRate;
            if (vat == -1)
            {
                vat = VatHelper.Instance.GetDefaultVatRateID();
            }

            // A listed price for a non-default currency wins over the rate conversion above. For
            // the default currency the dictionary is never consulted.
            if (Ustawienia.DefaultCurrency.ID != currencyID && CurrencyToPurchasePrice.ContainsKey(currencyID))
            {
                purchasePrice = CurrencyToPurchasePrice[currencyID];
            }

            // The per-currency or converted price is treated as being in the stored mode, so it
            // passes through the same VAT conversion.
            if (type == PricesModes.Netto && Ustawienia.PricesMode == PricesModes.Brutto)
            {
                purchasePrice = VatHelper.Instance.ToNettoByIDAcc(purchasePrice, vat);
            }
            else if (type == PricesModes.Brutto && Ustawienia.PricesMode == PricesModes.Netto)
            {
                purchasePrice = VatHelper.Instance.ToGrossByIDAcc(purchasePrice, vat);
            }

            return purchasePrice;
        }

        public decimal GetPurchasePrice(int currencyID, int currencyRateID)
        {
            // Loads the rate through CurrencyDAO, then prices in the current
            // Ustawienia.PricesMode.
            return GetPurchasePrice(currencyID, CurrencyDAO.Instance.GetRateDetailed(currencyRateID));
        }

        public decimal GetPurchasePrice(int currencyID, Currencies.CurrencyRate currencyRate)
        {
            return GetPurchasePrice(currencyID, currencyRate, Ustawienia.PricesMode);
        }
    }
}
