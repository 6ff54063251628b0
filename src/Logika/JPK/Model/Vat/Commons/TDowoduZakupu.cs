using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.Commons
{
    /// <summary>
    /// Purchase document type of a JPK_V7M purchase row: MK - cash accounting invoice, VAT_RR -
    /// farmer's VAT RR invoice, WEW - internal document.
    /// </summary>
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
    public enum TDowoduZakupu
    {
        MK,
        VAT_RR,
        WEW,
    }
}
