using System;

namespace magazyn.Logika.Modules
{
	/// <summary>
	/// Wyjątek używany do zgłaszania niewłaściwej próby użycia nieaktywnego modułu.
	/// </summary>
	public class ModuleException : Exception
	{
		private ModuleCodes m_code;

		/// <summary>
		/// Kod modułu, którego problem dotyczy.
		/// </summary>
		public ModuleCodes Code
		{
			set { m_code = value; }
			get { return m_code; }
		}

		/// <summary>
		/// Raised when a module that is not active is used; Code names that module.
		/// </summary>
		public ModuleException(ModuleCodes code) : base(T.R("Nieaktywny moduł"))
		{
			m_code = code;
		}
	}
}
