/*
 * Records a payment with "trpayment". It maps the payment-type text to a numeric type and sends
 * the amount formatted by PosUtils.ToKwota.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdPayment : PosBaseCommand
    {
        public const string Gotowka = "gotówka";
        public const string Karta = "karta";

        private decimal m_value = 0;
        private string m_paymentType = "";

        public PosCmdPayment(IFPConnection conn, string paymentType, decimal val) : base(conn, "trpayment")
        {
            m_paymentType = paymentType;
            m_value = val;
        }
       
        protected override System.Collections.Generic.Dictionary<string, string> PrepareRequestParameters()
        {
            System.Collections.Generic.Dictionary<string, string> par = base.PrepareRequestParameters();
            // The comparison ignores case, so "Gotówka" gives 0 and "KARTA" gives 2. Any other
            // text, such as "przelew", gives 6, and the text itself is then sent as "na", limited
            // to 25 characters.
            int type = 6; // 0 - gotówka, 2 - karta, 6 - ogólna
            if (String.Compare(Gotowka, m_paymentType, true) == 0)
                type = 0;
            else if(String.Compare(Karta, m_paymentType, true) == 0)
                type = 2;
            par["ty"] = type.ToString();
            par["wa"] = PosUtils.ToKwota(m_value);
            if (type == 6)
                par["na"] = PosUtils.ToString(m_paymentType, 25);
            return par;
        }

    }
}
