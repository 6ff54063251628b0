/*
 * Reads the receipt header text with "hdrget" and stores the "tx" reply parameter in Header.
 */
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdGetHeader : PosBaseCommand
    {
        private string m_header;

        public string Header
        {
            get { return m_header; }
            set { m_header = value; }
        }

        public PosCmdGetHeader(IFPConnection conn)
            : base(conn, "hdrget")
        {

        }

        protected override void ParsePosResponse(PosResponse response)
        {
            // A reply without "tx" throws PosException here; unlike the other Posnet parsers, this
            // one attaches no raw bytes.
            if (!response.Parameters.ContainsKey("tx"))
                throw new PosException("No TX parameter");

            m_header = response.Parameters["tx"];
        }
       
    }
}
