/*
 * Sends one line with "trftrln". "id" is the numeric value of the given line type, and "na" is the
 * text cut to 40 characters by Str.TrimLength.
 */
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Commons.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdPostTransactionLine : PosBaseCommand
    {
        private int m_type;
        private string m_text;

        public PosCmdPostTransactionLine(IFPConnection conn, PostTransationLineTypes type, string text)
            : base(conn, "trftrln")
        {
            m_text = text;
            m_type = (int)type;
        }

        protected override Dictionary<string, string> PrepareRequestParameters()
        {
            Dictionary<string, string> par = base.PrepareRequestParameters();
            par["id"] = this.m_type.ToString();
            par["na"] = Str.TrimLength(this.m_text, 40);
            return par;
        }
    }
}
