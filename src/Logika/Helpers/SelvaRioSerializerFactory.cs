/*
 * Creates an XmlSerializer for a type, logging each attempt, and turns any construction failure
 * into one of three XmlSerializer exception types chosen from the error message.
 */
using magazyn.Logika.Exceptions;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace magazyn.Logika.Helpers
{
    public class SelvaRioSerializerFactory
    {
        public static XmlSerializer Create(Type type)
        {
            try
            {
                Trace.TraceInformation("Creating XML SERIALIZER for type: " + type.Name);
                return new XmlSerializer(type);
            }
            catch (Exception ex)
            {
                // Checked in order, so "CS2001" wins over ".dll"; anything else becomes the
                // general XmlSerializerException, and each wraps the original exception.
                if (ex.Message.Contains("CS2001"))
                    throw new Exceptions.XmlSerializerExceptions.XmlSerializerNoCsFileException(ex);
                if (ex.Message.Contains(".dll"))
                    throw new Exceptions.XmlSerializerExceptions.XmlSerializerBlockedByAntivirException(ex);
                throw new Exceptions.XmlSerializerExceptions.XmlSerializerException(ex);
            }         
        }
    }
}
