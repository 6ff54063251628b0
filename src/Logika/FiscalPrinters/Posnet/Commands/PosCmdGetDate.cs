/*
 * Reads the printer clock with "rtcget" and parses the "da" reply parameter into Date. Date stays
 * at DateTime.MinValue until a reply has been parsed.
 */
using System;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    class PosCmdGetDate : PosBaseCommand
    {
        DateTime m_date = DateTime.MinValue;

        const string ParamDate = "da";
        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        public PosCmdGetDate(IFPConnection conn)
            : base(conn, "rtcget")
        {
            
        }

        protected override void ParsePosResponse(PosResponse response)
        {
            // If "da" is missing, or DateTime.TryParse rejects it under the current culture, the
            // command raises PosException with the raw reply bytes. Any ';' and ',' are turned
            // into spaces first, so date and time parts joined by them are read as one text.
            if (!response.Parameters.ContainsKey(ParamDate))
                throw new PosException("No output parameter: da", response.RawBytes);

            // parsowanie daty

            if (!DateTime.TryParse(response.Parameters[ParamDate].Replace(';', ' ').Replace(',', ' '),
                out m_date))
            {
                throw new PosException("Date parsing error: " + response.Parameters[ParamDate], response.RawBytes);
            }
        }
    }
}
