using System.Linq;
using magazyn.Logika.FiscalPrinters.Thermal.Commands;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Novitus.Commands
{
    /// <summary>
    /// Prints a copy of a single document chosen by record number, from RAM or from the electronic
    /// journal.
    /// </summary>
    public class NovCmdPrintBillCopy : ThmBaseCommand
    {
        private bool m_ram = true;
        private int m_recordNo;
        private string m_ecUniqueNr;

        //ram==true - copy from RAM
        //ram==false - copy from EJ
        public NovCmdPrintBillCopy(IFPConnection conn, int recordNr, bool ram, string ecUniqueNr)
            : base(conn, NovCommons.CmdPrintBillCopy, true)
        {
            this.WaitForAnswer = WaitForAnswerModes.DontWaitButCheckStatus;

            m_ram = ram;
            m_recordNo = recordNr;
            m_ecUniqueNr = ecUniqueNr;
        }

        protected override string PrepareRequestBody()
        {
            // Example: record 15 taken from RAM gives "2/1/1/" then CR, "15", CR, "15", CR. The
            // same number closes both ends of the range.
            string s = "";
            s += "2" + "/" + // kopia dokumentu fiskalnego
                        "1" + "/" + // zamiennie opcja 0 -wydruk na kasie, 1 - wydruk przez WINDOWS
                        (m_ram ? "1" : "0") + "/" + // 0 - EJ album, 1 - RAM
                        '\r' + m_recordNo.ToString() + '\r' + // <OD> w przypadku wydruki kopii paragonu również podaj jego numer
                        m_recordNo.ToString() + '\r'; // DO
            return s;
        }
    }
}
