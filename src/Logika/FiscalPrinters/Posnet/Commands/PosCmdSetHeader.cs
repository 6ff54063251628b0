/*
 * Sets the receipt header with "hdrset", sending the stored Header text as "tx". Header is
 * protected, so subclasses can replace the text before Execute builds the parameters.
 */
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdSetHeader : PosBaseCommand
    {
        private string m_header;
        protected string Header
        {
            get { return m_header; }
            set { m_header = value; }
        }
        public PosCmdSetHeader(IFPConnection conn, string header)
            : base(conn, "hdrset")
        {
            m_header = header;
        }

        protected override System.Collections.Generic.Dictionary<string, string> PrepareRequestParameters()
        {
            Dictionary<string, string> par = base.PrepareRequestParameters();
            // Add is safe because the base returns a fresh dictionary. A subclass that wants a
            // different "tx" must overwrite it afterwards with the indexer.
            par.Add("tx", m_header);
            return par;
        }
    }
}
