/*
 * Reports UTF-8 as its Encoding, so writers that read it, such as XmlWriter, declare utf-8 instead
 * of utf-16.
 */
using System.Text;
using System.IO;
	   
namespace magazyn.Commons.Utils { 
	class StringWriterUtf8 : StringWriter
	{
    	public override Encoding Encoding { get { return Encoding.UTF8; } }

    	public StringWriterUtf8(StringBuilder sb)
        	: base(sb)
    	{
    	}
	}
}
