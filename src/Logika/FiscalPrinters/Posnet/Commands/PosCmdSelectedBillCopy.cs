using System;
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdSelectedBillCopy : PosBaseCommand
    {
        int m_docNr = -1;
        DateTime m_billDate;

        public PosCmdSelectedBillCopy(IFPConnection conn, DateTime billDate, int docNr) : base(conn, "ecprndoc")
        {
            m_docNr = docNr;
            m_billDate = billDate;
        }

		protected override System.Collections.Generic.Dictionary<string, string> PrepareRequestParameters()
		{
			Dictionary<string, string> par = base.PrepareRequestParameters();
			System.Diagnostics.Trace.TraceInformation("Dzień dzisiejszy: " + DateTime.Now.ToShortDateString());
			System.Diagnostics.Trace.TraceInformation("Dzień wydruku: " + m_billDate.ToShortDateString());
			// Comparing short date strings means only the calendar day counts. A bill from today
			// sends "sd"=0, and any other day sends 1.
			if (DateTime.Now.ToShortDateString() == m_billDate.ToShortDateString())
				par["sd"] = 0.ToString();
			else
				par["sd"] = 1.ToString();

			par["ty"] = 0.ToString(); //0 sprzedaż 1 kopia
			// "fn" and "tn" both get the same document number.
			par["fn"] = m_docNr.ToString();
			par["tn"] = m_docNr.ToString();
			// przesunięcie dat na 1h przed i po ponieważ najwyrazniej kasa fiskalna na każdy dzień ustawia godzine paragonu na 12lub 13 za jego pomocą rozwiązanie tego problemu. No bo komu sie chce wypisywac date paragonu do kazdego paragonu.
			par["fd"] = m_billDate.AddHours(-1).ToString("yyyy-MM-dd HH:mm");
			par["td"] = m_billDate.AddHours(1).ToString("yyyy-MM-dd HH:mm");
			return par;
		}


    }
}
