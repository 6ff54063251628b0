/*
 * Adds one sale line with "trline": name, VAT index, price, quantity and unit, plus an optional
 * discount. The values are formatted through the PosUtils and Str helpers.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Commons.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdTransactionLine : PosBaseCommand
    {
        string m_itemName;
        int m_vatIndex;
        decimal m_price;
        decimal m_amount;
        string m_unit;
        decimal m_discount;
        string m_discountName;        

        public PosCmdTransactionLine(IFPConnection conn, string item, int vatInx, decimal price, decimal amount, string unit, decimal discount, string discountName) : base(conn, "trline")
        {
            m_itemName = item;
            m_vatIndex = vatInx;
            m_price = price;
            m_amount = amount;
            m_unit = unit;
            m_discount = discount;
            m_discountName = discountName;
        }
        protected override System.Collections.Generic.Dictionary<string, string> PrepareRequestParameters()
        {
            //weryfikacja opisana w standardzie komunikacji z drukarkami fiskalnymi POSNET
            if (m_price > 99999999.00m)
                throw new Exception("Przekroczona maksymalna wartość pola CENA");
            // Both limit checks run before any parameter is built. For example, price 1000000 with
            // amount 100 gives 100000000, which exceeds 99999999.00 and throws.
            if (m_price * m_amount > 99999999.00m)
                throw new Exception("Przekroczona maksymalna wartość pola WARTOŚĆ");

            Dictionary<string, string> par = base.PrepareRequestParameters();

            // Names are cut to 56 characters unless Ustawienia.FiscalItemLengthLimit is positive,
            // in which case that setting is the limit; zero or a negative setting keeps 56.
            int itemLenLimit = 56;
            if (Ustawienia.FiscalItemLengthLimit > 0)
                itemLenLimit = Ustawienia.FiscalItemLengthLimit;
            // Tabs in the item name are replaced with spaces before the name is formatted.
            string s = this.m_itemName.Replace('\t',' ');
            par["na"] = PosUtils.ToString(s, itemLenLimit);
            par["vt"] = m_vatIndex.ToString();
            par["pr"] = PosUtils.ToKwota(m_price);
            // The quantity is formatted with the number of decimal places taken from
            // Ustawienia.MiejscaIlosci.
            par["il"] = PosUtils.ToNum(m_amount, Ustawienia.MiejscaIlosci);
            par["jm"] = Str.TrimLength(this.m_unit, 4);
            // A zero discount sends no discount keys. A negative discount adds "rd" = "0" and
            // still sends its value as "rw". The discount name "rn" is sent only when it is
            // non-empty, limited to 25 characters.
            if (m_discount != 0)
            {
                if (m_discount < 0)
                    par["rd"] = "0";

                par["rw"] = PosUtils.ToKwota(m_discount);

                if (!String.IsNullOrEmpty(m_discountName))
                    par["rn"] = PosUtils.ToString(m_discountName, 25);
            }
            return par;
        }

    }
}
