using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(Namespace = "http://jpk.mf.gov.pl/wzor/2019/03/21/03211/")]
    public enum TKodFormularza
    {
        JPK_FA,
    }
}
