using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v1_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03095/")]
    public enum TKodFormularza
    {
        JPK_FA,
    }
}
