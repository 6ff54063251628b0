using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Prices;
using System;

namespace magazyn.Logika.Managers.WarehouseLocations
{
    public class PriceUtils
    {
        /// <summary>
        /// Net and gross prices from one price (net when isNet, otherwise gross) before the
        /// element's discount: the discount in percent is taken off, then the other price is
        /// computed with the VAT rate. Without a VAT rate (-1 or less) the item's default rate is
        /// used. For example 100 net, 10% discount and 23% VAT give 90 net and 110.70 gross.
        /// </summary>
        public static Price FromPrice(decimal price, bool isNet, int vatRateID, int articleID, decimal discountPercent)
        {
            if (vatRateID < 0)
                vatRateID = VatHelper.Instance.GetItemDefaultVatRateID(articleID);

            decimal discounted = Math.Round(price * (100 - discountPercent) / 100, Ustawienia.MiejscaCeny, MidpointRounding.AwayFromZero);

            if (isNet)
                return new Price(discounted, VatHelper.Instance.ToGrossByID(discounted, vatRateID));

            return new Price(VatHelper.Instance.ToNettoByID(discounted, vatRateID), discounted);
        }
    }
}
