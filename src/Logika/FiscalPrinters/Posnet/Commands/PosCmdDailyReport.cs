/*
 * Requests the daily report with "dailyrep" for a given day. The date is sent as the "da"
 * parameter, formatted by PosUtils.ToDateString.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdDailyReport : PosBaseCommand
    {
        /// <summary>
        /// The constructor always replaces this initial value with its date argument.
        /// </summary>
        private DateTime m_date = DateTime.Now;

        public PosCmdDailyReport(IFPConnection conn, DateTime date)
            : base(conn, "dailyrep")
        {
            m_date = date;
        }
                
        protected override System.Collections.Generic.Dictionary<string, string> PrepareRequestParameters()
        {
            Dictionary<string, string> par = base.PrepareRequestParameters();
            par.Add("da", PosUtils.ToDateString(m_date));
            return par;
        }

    }
}
