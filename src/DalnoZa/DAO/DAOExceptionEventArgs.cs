using System;

namespace magazyn.DalnoZa.DAO
{
	/// <summary>
	/// Carries the exception from a DAO together with an optional message; Message stays null with
	/// the one-argument constructor.
	/// </summary>
	public class DAOExceptionEventArgs : EventArgs
	{
		#region Public fields/properties

		/// <summary>
		/// Wyjątek
		/// </summary>
		public Exception Exception
		{
			get { return m_exception; }
			set { m_exception = value; }
		}

		/// <summary>
		/// Dodatkowa informacja
		/// </summary>
		public string Message
		{
			get { return m_message; }
			set { m_message = value; }
		}

		#endregion Public fields/properties

		#region Private fields

		private Exception m_exception;
		private string m_message;

		#endregion Private fields

		#region Constructors

		/// <summary>
		/// Powoduje stworzenie nowej instancji DAOExceptionArgs
		/// </summary>
		/// <param name="ex">Wyjątek</param>
		public DAOExceptionEventArgs(Exception ex)
			: base()
		{
			m_exception = ex;
		}

		/// <summary>
		/// Powoduje stworzenie nowej instancji DAOExceptionArgs
		/// </summary>
		/// <param name="ex">Wyjątek</param>
		/// <param name="message">Dodatkowa informacja</param>
		public DAOExceptionEventArgs(Exception ex, string message)
			: base()
		{
			m_exception = ex;
			m_message = message;
		}

		#endregion Constructors
	}
}
