/*
 * Sets VAT rates with "vatset". Each map entry is sent under its own key as a Polish-culture "N2"
 * number, and an optional "da" date is added.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    class PosCmdVatSet : PosBaseCommand
    {
        DateTime m_date = DateTime.MinValue;
        Dictionary<string, decimal> m_vatMap;
        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        public PosCmdVatSet(IFPConnection conn, Dictionary<string, decimal> map)
            : base(conn, "vatset")
        {
            m_vatMap = map;
        }

    
        protected override Dictionary<string, string> PrepareRequestParameters()
        {
            Dictionary<string, string> par = base.PrepareRequestParameters();

            foreach (string it in m_vatMap.Keys)
            {
                // For example, 23m becomes "23,00" and 8.5m becomes "8,50".
                string strVal = m_vatMap[it].ToString("N2", new System.Globalization.CultureInfo("pl-PL"));
                par.Add(it, strVal);
            }

            // "da" is sent only when Date has been changed from MinValue. If the map already holds
            // a "da" key, this Add throws ArgumentException.
            if (m_date != DateTime.MinValue)
                par.Add("da", m_date.ToString("yyyy-MM-dd"));


            return par;
        }
    }
}
