/*
 * Base for fiscal printer drivers that holds the connection and buyer tax number, and disposes the
 * connection only once.
 */
using System;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;

namespace magazyn.Logika.FiscalPrinters
{
	public class FiscalPrinterBase : IDisposable
	{
		private IFPConnection m_connection;
		private string m_buyerNIP;

		public IFPConnection Connection
		{
			get { return m_connection; }
			set { m_connection = value; }
		}

		public string BuyerNIP
		{
			get { return m_buyerNIP; }
			set { m_buyerNIP = value; }
		}

		public FiscalPrinterBase(IFPConnection conn)
		{
			m_connection = conn;
		}

		
		/// <summary>
		/// Command methods call this first; it throws FPException when no connection is set,
		/// including after Dispose.
		/// </summary>
		protected void CheckConn()
		{
			if (m_connection == null)
				throw new FPException("Connection not initialized!");
		}


		public void Dispose()
		{
			if (m_connection != null)
			{
				m_connection.Dispose();
				m_connection = null;
			}
		}
		/// <summary>
		/// Appends a space and a letter: vatIndex 0 gives 'A', and 2 gives 'C'.
		/// </summary>
		protected string InjectVatLetter(string itemName, int vatIndex)
		{
			return (itemName = itemName + " " + ((char)('A' + vatIndex)));
		}
	}
}
