/*
 * Online variant of the printer driver. Its connection test also requires an online state and a
 * known date, it builds the header from the firm's own contractor record, it reads the bill
 * counter with a non-throwing command, and it refuses to print bill copies.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.FiscalPrinters.Posnet.Commands;
using magazyn.Commons.Utils;

namespace magazyn.Logika.FiscalPrinters
{
	public class PosnetOnlineFiscalPrinter
		: PosnetFiscalPrinter
	{
		public PosnetOnlineFiscalPrinter(IFPConnection conn)
			: base(conn)
		{ }

		public override bool TestConnection()
		{
			CheckConn();

			var cmd = new PosCmdSID(Connection);
			cmd.Execute();

			//drukarka nie połączono z internetem
			if (!cmd.IsOnline)
				return false;

			//data sprzedaży nie może być nieokreślona (wiąże się to z kiepskim połączeniem internetowym)
			if (GetDate() == db.ERROR_DATE)
				return false;

			return true;
		}
		
		public override void SetHeader(string header)
		{
			CheckConn();
			Model.Contractor c = ContractorDAO.Instance.GetFirm();
			// The header text comes from the firm record, not from the header argument, and the
			// city fills two of the fields.
			var cmd = new PosOnlCmdSetHeader(Connection, c.Name, c.City, c.StreetAddr, c.Code, c.City);
			cmd.Execute();
		}

		public override int GetBillCounter()
		{
			CheckConn();
			var cmd = new PosOnlCmdCounterStatus(Connection);
			// ExecuteSafe reports failure through its result; the caller then gets -1, meaning the
			// counter is unknown.
			if (cmd.ExecuteSafe())
				return cmd.BillCounter;
			Trace.TraceWarning("Nie udało się pobrać numeru ostatio wydrukowanego paragonu: " + cmd.LastException);
			return -1;
		}

		public override void PrintLatestBillCopy()
		{
			throw new Exception("Aktualna wersja drukarki nie obsługuje drukowania kopii paragonów.");
		}

	}
}
