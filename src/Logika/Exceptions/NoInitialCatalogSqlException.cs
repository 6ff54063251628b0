/*
 * Plain exception that wraps an inner exception together with a caller-supplied message.
 */
using System;

namespace magazyn.Logika.Exceptions
{
	internal class NoInitialCatalogSqlException : System.Exception
	{
		public NoInitialCatalogSqlException(string msg, Exception ex) : base(msg, ex)
		{
			
		}
	}
}
