/*
 * Closes a transaction with "trend", sending the gross total formatted by PosUtils.ToKwota as
 * "to".
 */
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdTransactionEnd : PosBaseCommand
    {
        decimal m_grossValue = 0;
        bool m_paid = false;

        public bool Paid
        {
            get { return m_paid; }
            set { m_paid = value; }
        }
     
        public PosCmdTransactionEnd(IFPConnection conn, decimal grossValue)
            : base(conn, "trend")
        {
            m_grossValue = grossValue;
        }

        public bool FooterWillBePrinted = false;

        protected override System.Collections.Generic.Dictionary<string, string> PrepareRequestParameters()
        {
            Dictionary<string, string> par = base.PrepareRequestParameters();
            par["to"] = PosUtils.ToKwota(m_grossValue);
            // When Paid is set, the same gross amount is also sent as "fp". When
            // FooterWillBePrinted is set, "fe" is sent as "0". Both flags must be set before
            // Execute, because the parameters are built there.
            if (m_paid)
                par["fp"] = PosUtils.ToKwota(m_grossValue);
            if (FooterWillBePrinted)
                par["fe"] = "0";
            return par;
        }
    }

}
