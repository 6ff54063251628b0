/*
 * Drops every char that XmlConvert.IsXmlChar rejects, surrogate halves included, and keeps the
 * rest in order.
 */
using System.Linq;
using System.Xml;

namespace magazyn.Commons.Utils
{
    class XmlUtils
    {
        public static string RemoveInvalidXmlChars(string text)
        {
            var validXmlChars = text.Where(ch => XmlConvert.IsXmlChar(ch)).ToArray();
            return new string(validXmlChars);
        }
    }
}
