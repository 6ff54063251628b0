/*
 * Reads the printer's PC configuration with "pccfgget" and turns its "cp" code-page number into an
 * Encoding. Callers can then use the Encoding property, for example, as the connection's printer
 * encoding.
 */
using System.Text;
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using System.Diagnostics;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdGetPcConfig : PosBaseCommand
    {
        private Encoding m_encoding;

        public Encoding Encoding
        {
            get { return m_encoding; }
            set { m_encoding = value; }
        }

        public PosCmdGetPcConfig(IFPConnection conn)
            : base(conn, "pccfgget")
        {

        }

        protected override void ParsePosResponse(PosResponse response)
        {
            // kodowanie
            string strEnc = response.Parameters["cp"];
            // "0" selects Windows code page 1250, "1" selects ISO-8859-2 and "2" selects IBM437.
            // Any other value, including empty, falls back to UTF-8 with a trace warning. A
            // missing "cp" key has already thrown KeyNotFoundException by this point.
            if (strEnc == "0")
                m_encoding = Encoding.GetEncoding(1250);
            else if (strEnc == "1")
                m_encoding = Encoding.GetEncoding("iso-8859-2");
            else if (strEnc == "2")
                m_encoding = Encoding.GetEncoding("IBM437");
            else
            {
                Trace.TraceWarning("Nieznane kodowanie zwrócone przez drukarkę: " + strEnc + ". Przyjmuję UTF8");
                m_encoding = Encoding.UTF8;
            }
        }
    }
}
