/*
 * Builds the driver that matches a connection's protocol and can switch the printer to a mode
 * where errors come back as status instead of being printed. The by-ID overload gets its
 * connection from FiscalPrinterManager and sets that mode only until it has once succeeded for
 * that ID in this process. The connection overload sets the mode on every call. If setup fails,
 * the new driver is disposed before the exception is rethrown.
 */
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace magazyn.Logika.FiscalPrinters
{
    class FiscalPrinterFactory
	{
		/// <summary>
		/// Holds the printer IDs whose mode was set successfully; a false result leaves the map
		/// unchanged, so the next creation tries again.
		/// </summary>
		private static Dictionary<int, bool> m_ErrorHandlingMap = new Dictionary<int, bool>();
		internal static IFiscalPrinter CreatePrinter(int printerID)
		{
			IFiscalPrinter ret = CreatePrinter(FiscalPrinterManager.Instance.CreateConnection(printerID), false);
			ret.PrinterID = printerID;
			
			try
			{
				if ((!m_ErrorHandlingMap.ContainsKey(printerID)) || (!m_ErrorHandlingMap[printerID]))
				{
					if (SetPrinterErrorHandlingMode(ret))
						m_ErrorHandlingMap[printerID] = true;
				}
			}
			catch
			{
				ret.Dispose();
				throw;
			}


			return ret;
		}

		internal static IFiscalPrinter CreatePrinter(IFPConnection conn)
		{
			return CreatePrinter(conn, true);
		}

		internal static IFiscalPrinter CreatePrinter(IFPConnection conn, bool setUpErrorHandlingMode)
		{
			IFiscalPrinter ret;
			if (conn.Protocol == FiscalPrinterProtocols.Posnet)
				ret = new PosnetFiscalPrinter(conn);
			else if (conn.Protocol == FiscalPrinterProtocols.PosnetOnline)
				ret = new PosnetOnlineFiscalPrinter(conn);
			else if (conn.Protocol == FiscalPrinterProtocols.Novitus)
				ret = new NovitusFiscalPrinter(conn);
			else if (conn.Protocol == FiscalPrinterProtocols.Thermal)
				ret = new ThermalFiscalPrinter(conn);
			else
				throw new Exception("Unsupported connection protocol: " + conn.Protocol.ToString());

			ret.Protocol = conn.Protocol;

			try
			{
				if (setUpErrorHandlingMode)
					SetPrinterErrorHandlingMode(ret);
			}
			catch
			{
				ret.Dispose();
				throw;
			}

			return ret;
		}

		/// <summary>
		/// Sends nothing when the connection test fails. A timeout becomes
		/// ThmNotPCConnectionException, and any other error is logged and gives false.
		/// </summary>
		private static bool SetPrinterErrorHandlingMode(IFiscalPrinter printer)
		{
			if (!printer.TestConnection())
				return false;
			try
			{
				return printer.SetErrorHandlingMode(ErrorHandlingModes.DontPrintErrorAndReturnStatus);
			}
			catch (TimeoutException)
			{
				throw new ThmNotPCConnectionException();
			}
			catch (Exception ex)
			{
				Trace.TraceWarning("Nie udało się ustawić trybu obsługi błędów: " + ex.Message);
				return false;
			}
		}
	}
}
