/*
 * XmlSerializerException subtype that reuses the wrapped exception's message and keeps that
 * exception as its inner exception.
 */
using System;

namespace magazyn.Logika.Exceptions.XmlSerializerExceptions
{
	public class XmlSerializerBlockedByAntivirException : XmlSerializerException
	{
		public XmlSerializerBlockedByAntivirException(Exception ex) :
			base(ex.Message, ex)
		{}
	}
}
