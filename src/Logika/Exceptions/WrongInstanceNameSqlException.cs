/*
 * Plain exception with a caller-supplied message and no inner exception.
 */
using System;

namespace magazyn.Logika.Exceptions
{
	public class WrongInstanceNameSqlException : System.Exception
	{
		public WrongInstanceNameSqlException(string msg) 
      : base(msg)
		{
		}
	}
}
