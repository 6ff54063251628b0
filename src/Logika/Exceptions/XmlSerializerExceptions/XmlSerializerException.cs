/*
 * Base for the serializer exceptions; one constructor copies the inner exception's message, and
 * the other takes its own message.
 */
using System;

namespace magazyn.Logika.Exceptions.XmlSerializerExceptions
{
  public class XmlSerializerException : Exception
  {
    public XmlSerializerException(Exception ex) : base(ex.Message, ex)
    {
    }

    public XmlSerializerException(string msg, Exception ex) : base(msg, ex)
    {
    }
  }
}
