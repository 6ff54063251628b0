using System;

namespace magazyn.Logika.Exceptions
{
	/// <summary>
	/// Dla List z ISettings 
	/// </summary>
	public class SettingsValueNullException : Exception
	{
		/// <summary>
		/// The text passed in becomes the message.
		/// </summary>
		public SettingsValueNullException(String val)
			: base(val)
		{
		}
	}//end of exception
}
