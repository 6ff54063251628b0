/*
 * Computes the discounted net price for each discount that applies to an article, customer and
 * date, and loads the results into a combo box as DiscountItem entries, together with the None and
 * Other sentinels. BindCombo queries the discounts and RefreshCombo recomputes the prices of
 * entries already in the combo. Both call CalculateDiscountValue, round the result to
 * Ustawienia.MiejscaCeny places and sort the entries by price. Both preselect the cheapest entry
 * when SelectBestDiscount is on and the article is not on the customer's price list.
 * SelectDiscount, CalculatePriceDiscounted and CalculatePriceNet then read or set that selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Controls;

namespace magazyn.Logika.Helpers
{
    public class DiscountsHelper
    {
        #region AutoCalculating

        /// <summary>
        /// Zwraca względną wartość zmniejszenia ceny w procentach, 
        /// np. przy cenie 100 zł i rabacie 75 zł zwróci wartość "25%"
        /// </summary>
        /// <param name="newVal"></param>
        /// <param name="oldVal"></param>
        /// <returns></returns>
        public static String ToPercent(decimal newVal, decimal oldVal)
        {
            // Guards the division below. With a zero base price the reduction is reported as 0%.
            if (oldVal == decimal.Zero) return "0%";
            // Relative reduction, for example newVal 75 and oldVal 100 give (100-75)/100*100 = 25,
            // formatted with the price format and suffixed with "%".
            return ((((oldVal - newVal) / oldVal) * 100).ToString(Fmt.FormatCeny()) + "%");
        }

        /// <summary>
        /// Binduje danego comboboxa do listy wszystkich rabatów 
        /// mogących zostać pobranych przez danego klienta 
        /// w odniesieniu do produktu
        /// </summary>
        /// <param name="accountID"></param>
        /// <param name="articleID"></param>
        /// <param name="combo"></param>
        public static void BindCombo(
            ComboBox combo,
            int articleID,
            int accountID,
            DateTime date,
            decimal amount,
            decimal price)
        {
            // Overload that always puts the percentage into the labels.
            BindCombo(combo, articleID, accountID, date, amount, price, true);
        }
        public static void BindCombo(
            ComboBox combo,
            int articleID,
            int accountID,
            DateTime date,
            decimal amount,
            decimal price,
            bool includePercentInfoToLabel)
        {
            // None goes first and Other is appended after the loop, but Sort then reorders
            // everything by Value, and both sentinels have Value 0.
            List<DiscountItem> items = new List<DiscountItem>();
            items.Add(DiscountItem.None);
            DiscountItem best = null;
            foreach (var d in DAO.DiscountDAO.Instance.FindDiscounts(articleID, accountID, date))
            {
                decimal val = CalculateDiscountValue(d, amount, price);
                // Rounding is to the configured number of price decimals, midpoint away from zero,
                // so 12.345 with 2 places becomes 12.35.
                val = Decimal.Round(val, Ustawienia.MiejscaCeny,
                    MidpointRounding.AwayFromZero);
                // A threshold discount with no matching band returns -1, so the entry falls back
                // to the undiscounted price, which ToPercent shows as 0%.
                if (val == -1) val = price;
                DiscountItem item;
                if (includePercentInfoToLabel)
                    item = new DiscountItem(
                               d.Name + " - " + ToPercent(val, price).ToString(),
                               val, d);
                else
                    item = new DiscountItem(d.Name, val, d);
                items.Add(item);
                // Tracks the cheapest discounted price. The first discount is taken
                // unconditionally, and on ties the earlier one is kept.
                if (best == null ||
                   (best.Value > val && val != -1))
                    best = item;
            }
            items.Add(DiscountItem.Other);
            Sort(items);
            // ValueMember DiscountID is what lets SelectDiscount pick an entry by setting
            // SelectedValue to a discount ID.
            combo.DataSource = items;
            combo.DisplayMember = "Label";
            combo.ValueMember = "DiscountID"; //Pomocnicze, w celu rozeznania pozycji

            // For articles on the customer's price list, no discount is preselected automatically.
            if (DAO.PriceListsDAO.Instance.IsOnPriceList(accountID, articleID))
                best = null;

            if (Ustawienia.SelectBestDiscount && best != null)
                combo.SelectedItem = best;
            else
                combo.SelectedItem = DiscountItem.None;
        }

        /// <summary>
        /// Odświeża ceny rabatowe w danej zawartości danego comboboxa 
        /// na podstawie jego itemów, ale nie dodaje nowych rabatów
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="amount"></param>
        /// <param name="priceNet"></param>
        public static void RefreshCombo(
            ComboBox combo,
            int articleID,
            int accountID,
            DateTime date,
            decimal amount,
            decimal priceNet)
        {
            // The current selection is saved so it can be restored after the data source is
            // replaced.
            Object selected = combo.SelectedItem;
            combo.SelectedItem = null;
            List<DiscountItem> items = new List<DiscountItem>();
            items.Add(DiscountItem.None);

            DiscountItem best = null;
            // Reuses the existing DiscountItem objects and updates their Value and Label in place.
            // No new discounts are fetched, and the sentinels are skipped here and added back
            // afterwards.
            foreach (Object itemObj in combo.Items)
            {
                if (itemObj == DiscountItem.None) continue;
                if (itemObj == DiscountItem.Other) continue;
                // Any entry other than a DiscountItem or a sentinel aborts the refresh with an
                // exception.
                if (!(itemObj is DiscountItem))
                    throw new Exception("Usupported type of ComboBox items. Items should be DiscountItem typed");
                DiscountItem item = (DiscountItem)itemObj;

                decimal val = CalculateDiscountValue(item.Discount, amount, priceNet);
                val = Decimal.Round(val, Ustawienia.MiejscaCeny,
                    MidpointRounding.AwayFromZero);
                if (val == -1) val = priceNet;
                item.Value = val;
                // Unlike BindCombo, the label here always includes the percentage. Visible is left
                // unchanged, so a hidden item still shows an empty label.
                item.Label = item.Discount.Name + " - " + ToPercent(val, priceNet).ToString();

                items.Add(item);
                if (best == null ||
                    (best.Value > val && val != -1))
                    best = item;
            }
            items.Add(DiscountItem.Other);
            Sort(items);

            combo.DataSource = items;

            if (DAO.PriceListsDAO.Instance.IsOnPriceList(accountID, articleID))
                best = null;

            // Precedence: the best discount first; otherwise a previously selected hidden item is
            // replaced by None; otherwise the previous selection is restored.
            if (Ustawienia.SelectBestDiscount && best != null)
                combo.SelectedItem = best; 
            else if (selected != null && selected is DiscountItem && !((DiscountItem)selected).Visible)
                combo.SelectedItem = DiscountItem.None;
            else
                combo.SelectedItem = selected;
        }

        /// <summary>
        /// Oblicza faktyczną wartość rabatu
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="priceNet"></param>
        /// <returns></returns>
        public static decimal CalculateDiscountValue(Model.Discounts.Discount discount, decimal amount, decimal price)
        {
            // Returns the discounted unit price, not the amount taken off. A percent discount of
            // 15 on a price of 200 gives 200*85/100 = 170, and anything above 100% is clamped to
            // 0.
            if (discount.ValueType == Model.Discounts.DiscountValueTypes.Percent)
            {
                price = price * (100 - discount.Value) / 100;
                if (price < decimal.Zero) return decimal.Zero;
                return price;
            }
            if (discount.ValueType == Model.Discounts.DiscountValueTypes.Price)
            {
                // A fixed-price discount ignores the input price and the quantity.
                return discount.Value;
            }
            if (discount.ValueType == Model.Discounts.DiscountValueTypes.Threshold)
            {
                // Picks the first band, in list order, where Floor <= amount and amount < Ceil,
                // with a Ceil of -1 meaning no upper limit. For an amount of 10 and bands [0,5)
                // and [5,-1), the second band applies.
                foreach (Model.Discounts.DiscountThreshold threshold in discount.Thresholds)
                {
                    if (threshold.Ceil > amount ||
                        threshold.Ceil == -1)
                    {
                        if (threshold.Floor <= amount)
                        {
                            if (threshold.ValueType == Model.Discounts.DiscountValueTypes.Price)
                                return threshold.Value;
                            if (threshold.ValueType == Model.Discounts.DiscountValueTypes.Percent)
                            {
                                price = price * (100 - threshold.Value) / 100;
                                if (price < decimal.Zero) return decimal.Zero;
                                return price;
                            }
                            else if (threshold.ValueType == Model.Discounts.DiscountValueTypes.Value)
                            {
                                // An absolute reduction, clamped so the price never goes below
                                // zero.
                                price -= threshold.Value;
                                if (price < decimal.Zero) return decimal.Zero;
                                return price;
                            }
                            else throw new Exception("Usupported type of Threshold Value Type: " + threshold.ValueType.ToString());
                        }
                    }
                }
                // No band covers the amount; callers treat -1 as "use the full price".
                return -1;
            }
            if (discount.ValueType == Model.Discounts.DiscountValueTypes.Value)
            {
                price -= discount.Value;
                if (price < decimal.Zero) return decimal.Zero;
                return price;
            }
            // Any other value type is rejected with an exception.
            throw new Exception("Usupported type of Threshold Value Type: " + discount.ValueType.ToString());
        }

        /// <summary>
        /// Zaznacza daną wartość w combo, o ile istnieje i zwraca prawdę
        /// Jeżeli wartości brak, 
        /// to zwraca fałsz, wyświetla podany komunikat i zaznacza podaną wartość zastępczą
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="discountID"></param>
        /// <param name="msgIfNotPresent"></param>
        /// <param name="selectIfNotPresent"></param>
        /// <returns></returns>
        public static bool SelectDiscount(
            ComboBox combo,
            int discountID,
            String msgIfNotPresent,
            DiscountItem selectIfNotPresent)
        {

            // Only real discount entries are matched by discount ID; sentinels, nulls and foreign
            // objects are skipped.
            foreach (var i in combo.Items)
            {
                if (i == DiscountItem.None) continue;
                if (i == DiscountItem.Other) continue;
                if (i == null) continue;
                if (!(i is DiscountItem)) continue;



                if ((i as DiscountItem).Discount.ID == discountID)
                {
                    // Selects through ValueMember, which BindCombo sets to DiscountID.
                    combo.SelectedValue = discountID;
                    return true;
                }
            }

            // Not found: show the optional message, select the fallback item and return false.
            if (!String.IsNullOrEmpty(msgIfNotPresent))
                MsgBox.ShowInfo(msgIfNotPresent);            
            combo.SelectedItem = selectIfNotPresent;
            return false;
        }

        /// <summary>
        /// Zwraca cenę netto po rabacie. Jeżeli nie wybrano rabatu, zwracane jest priceNet
        /// </summary>
        /// <param name="cmbDiscounts"></param>
        /// <param name="amount"></param>
        /// <param name="priceNet"></param>
        /// <param name="defaultValue"></param>
        internal static decimal CalculatePriceDiscounted(LMComboBox cmbDiscounts, decimal amount, decimal priceNet, decimal defaultValue)
        {
            // With no DiscountItem selected (for example nothing at all), the caller's default is
            // returned.
            if (!(cmbDiscounts.SelectedItem is DiscountItem))
                return defaultValue;
            DiscountItem item = (DiscountItem)cmbDiscounts.SelectedItem;
            if (item == DiscountItem.None)
                return priceNet;
            // "Other" means a manually entered price, so the caller's default is used.
            if (item == DiscountItem.Other)
                return defaultValue;

            return item.Discount.CalculatePriceDiscounted(amount, priceNet);
        }

        /// <summary>
        /// Works in the opposite direction to CalculatePriceDiscounted, deriving the net price from
        /// the discounted one; the result is the decimal returned as object.
        /// </summary>
        internal static object CalculatePriceNet(LMComboBox cmbDiscounts, decimal amount, decimal priceNetDiscounted, decimal discountValue, decimal oldPriceNet)
        {
            if (!(cmbDiscounts.SelectedItem is DiscountItem))
                return priceNetDiscounted;
            DiscountItem item = (DiscountItem)cmbDiscounts.SelectedItem;
            if (item == DiscountItem.None)
                return priceNetDiscounted;
            if (item == DiscountItem.Other)
                return priceNetDiscounted + discountValue;

            return item.Discount.CalculatePriceNet(amount, priceNetDiscounted, oldPriceNet);
        }

        private static void Sort(List<DiscountItem> items)
        {
            // Orders by Value, ascending. List.Sort is not stable, so entries with equal values,
            // such as the two sentinels at 0, may end up in either order.
            items.Sort(delegate (DiscountItem item1, DiscountItem item2)
                       {
                           return item1.Value.CompareTo(item2.Value);
                       });
        }
        #endregion
    }
}
