using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Enums.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2013/05/23/eD/KodyCECHKRAJOW/")]
    public enum MSCountryCode_Type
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

        GB,
    }
}
