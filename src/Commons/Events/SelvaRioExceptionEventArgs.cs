/*
 * Event data that carries an exception and a settable Serverd flag; the constructor sets only the
 * exception, so Serverd starts false.
 */
using System;

namespace magazyn.Commons.Events
{
	public class SelvaRioExceptionEventArgs : EventArgs
	{
		System.Exception m_exception;
		public System.Exception Exception {
			get { return m_exception; }
			set { m_exception = value;}
		}
		
		bool m_serverd;
		public bool Serverd {
			get { return m_serverd; }
			set { m_serverd = value;}
		}
		
		public SelvaRioExceptionEventArgs(System.Exception ex)
		{
			m_exception = ex;
		}
	}
}
