/*
 * Subtype that copies the wrapped exception's message and keeps that exception as its inner
 * exception.
 */
using System;

namespace magazyn.Logika.Exceptions.XmlSerializerExceptions
{
  public class XmlSerializerNoCsFileException : XmlSerializerException
  {
    public XmlSerializerNoCsFileException(Exception ex) : base(ex.Message, ex)
    {
    }
  }
}
