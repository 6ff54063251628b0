/*
 * Reads VAT rates with "vatget". Every reply parameter is treated as a rate keyed by its name and
 * is parsed with PosUtils.ToDec into VatMap.
 */
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;
using System.Diagnostics;
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdVatGet : PosBaseCommand
    {
        private Dictionary<string, decimal> m_vatMap;

        public Dictionary<string, decimal> VatMap
        {
            get { return m_vatMap; }
            set { m_vatMap = value; }
        }

        public PosCmdVatGet(IFPConnection conn)
            : base(conn, "vatget")
        {
           
        }

        protected override void  ParsePosResponse(Messages.PosResponse response)
        {
            // VatMap is rebuilt on each parse. If one value fails to parse, PosException is
            // thrown, and VatMap then holds only the rates parsed before it.
            m_vatMap = new Dictionary<string, decimal>();

            foreach (string key in response.Parameters.Keys)
            {
                string value = response.Parameters[key];
                Trace.TraceInformation("Pobrano stawkę VAT: " + key + " = " + value);
                decimal dec = decimal.MinusOne;
                if (!PosUtils.ToDec(value, out dec))
                {
                    throw new PosException("VAT rate parsing error: " + value);
                }
                m_vatMap[key] = dec;
            }
        }
    }
}
