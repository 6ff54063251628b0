using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.Commons
{
    /// <summary>
    /// Sale document type of a JPK_V7M sale row: RO - cash register summary, WEW - internal
    /// document, FP - invoice issued for a receipt.
    /// </summary>
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
    public enum TDowoduSprzedazy
    {
        RO,
        WEW,
        FP,
    }
}
