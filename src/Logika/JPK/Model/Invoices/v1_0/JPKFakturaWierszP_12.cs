using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v1_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03095/")]
    public enum JPKFakturaWierszP_12
    {
        [XmlEnum("23")]
        Item23,

        [XmlEnum("22")]
        Item22,

        [XmlEnum("8")]
        Item8,

        [XmlEnum("7")]
        Item7,

        [XmlEnum("5")]
        Item5,

        [XmlEnum("4")]
        Item4,

        [XmlEnum("3")]
        Item3,

        [XmlEnum("0")]
        Item0,

        zw,
    }
}
