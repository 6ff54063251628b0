/*
 * Queries the printer's counters with "scnt" and keeps the "bn" reply parameter as BillCounter.
 * BillCounter stays at -1 until a reply has been parsed.
 */
using System;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    class PosCmdCounterStatus : PosBaseCommand
    {
        private int m_billCounter = -1;

        public int BillCounter
        {
            get { return m_billCounter; }
            set { m_billCounter = value; }
        }

        public PosCmdCounterStatus(IFPConnection conn)
            : base(conn, "scnt")
        {
        }

        protected override void ParsePosResponse(PosResponse response)
        {
            // A missing "bn" key throws KeyNotFoundException, and a non-numeric value throws
            // FormatException from Int32.Parse.
            string strVal = response.Parameters["bn"];
            m_billCounter = Int32.Parse(strVal);
        }
    }
}
