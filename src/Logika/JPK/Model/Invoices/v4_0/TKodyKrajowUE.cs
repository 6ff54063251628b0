using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v4_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/KodyKrajow/")]
    public enum TKodyKrajowUE
    {
        AT,

        BE,

        BG,

        CY,

        CZ,

        DK,

        EE,

        FI,

        FR,

        DE,

        EL,

        HR,

        HU,

        IE,

        IT,

        LV,

        LT,

        LU,

        MT,

        NL,

        PL,

        PT,

        RO,

        SK,

        SI,

        ES,

        SE,

        XI,
    }
}
