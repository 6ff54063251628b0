using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Enums.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2013/05/23/eD/KodyCECHKRAJOW/")]
    public enum currCode_Type
    {
        AED,

        AFN,

        ALL,

        AMD,

        ANG,

        AOA,

        ARS,

        AUD,

        AWG,

        AZN,

        BAM,

        BBD,

        BDT,

        BGN,

        BHD,

        BIF,

        BMD,

        BND,

        BOB,

        BOV,

        BRL,

        BSD,

        BTN,

        BWP,

        BYN,

        BYR,

        BZD,

        CAD,

        CDF,

        CHE,

        CHF,

        CHW,

        CLF,

        CLP,

        CNY,

        COP,

        COU,

        CRC,

        CUC,

        CUP,

        CVE,

        CZK,

        DJF,

        DKK,

        DOP,

        DZD,

        EGP,

        ERN,

        ETB,

        EUR,

        FJD,

        FKP,

        GBP,

        GEL,

        GHS,

        GIP,

        GMD,

        GNF,

        GTQ,

        GYD,

        HKD,

        HNL,

        HRK,

        HTG,

        HUF,

        IDR,

        ILS,

        INR,

        IQD,

        IRR,

        ISK,

        JMD,

        JOD,

        JPY,

        KES,

        KGS,

        KHR,

        KMF,

        KPW,

        KRW,

        KWD,

        KYD,

        KZT,

        LAK,

        LBP,

        LKR,

        LRD,

        LSL,

        LTL,

        LVL,

        LYD,

        MAD,

        MDL,

        MGA,

        MKD,

        MMK,

        MNT,

        MOP,

        MRO,

        MRU,

        MUR,

        MVR,

        MWK,

        MXN,

        MXV,

        MYR,

        MZN,

        NAD,

        NGN,

        NIO,

        NOK,

        NPR,

        NZD,

        OMR,

        PAB,

        PEN,

        PGK,

        PHP,

        PKR,

        PLN,

        PYG,

        QAR,

        RON,

        RSD,

        RUB,

        RWF,

        SAR,

        SBD,

        SCR,

        SDG,

        SEK,

        SGD,

        SHP,

        SLE,

        SLL,

        SOS,

        SRD,

        SSP,

        STD,

        STN,

        SVC,

        SYP,

        SZL,

        THB,

        TJS,

        TMT,

        TND,

        TOP,

        TRY,

        TTD,

        TWD,

        TZS,

        UAH,

        UGX,

        USD,

        USN,

        UYI,

        UYU,

        UYW,

        UZS,

        VED,

        VEF,

        VES,

        VND,

        VUV,

        WST,

        XAF,

        XAG,

        XAU,

        XBA,

        XBB,

        XBC,

        XBD,

        XCD,

        XDR,

        XOF,

        XPD,

        XPF,

        XPT,

        XSU,

        XUA,

        XXX,

        YER,

        ZAR,

        ZMW,

        ZWL,
    }
}
