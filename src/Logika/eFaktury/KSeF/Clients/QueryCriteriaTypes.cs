using Newtonsoft.Json;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    /// <summary>
    /// Criteria of an invoice query (KSeF query API); "type" tells the server which of the three
    /// kinds it is.
    /// </summary>
    public abstract class QueryCriteriaInvoiceType
    {
        /// <summary>
        /// Side of the invoice the querying subject is on: subject1 (seller), subject2 (buyer),
        /// subject3 or subjectAuthorized.
        /// </summary>
        [JsonProperty("subjectType", Required = Required.Always)]
        public string SubjectType { get; set; }

        [JsonProperty("type", Required = Required.Always)]
        public string Type
        {
            get
            {
                if (this is QueryCriteriaInvoiceDetailType) return "detail";
                if (this is QueryCriteriaInvoiceIncrementalType) return "incremental";
                return "range";
            }
        }
    }

    /// <summary>
    /// Seller of the searched invoices.
    /// </summary>
    public class SubjectByType
    {
        [JsonProperty("issuedByIdentifier", Required = Required.Always)]
        public SubjectIdentifierByCompanyType IssuedByIdentifier { get; set; }
    }

    /// <summary>
    /// Buyer of the searched invoices.
    /// </summary>
    public class SubjectToType
    {
        [JsonProperty("issuedToIdentifier", Required = Required.Always)]
        public SubjectIdentifierByCompanyType IssuedToIdentifier { get; set; }
    }

    /// <summary>
    /// Kinds of invoice a query may be limited to.
    /// </summary>
    public enum InvoiceTypes
    {
        VAT, KOR, ZAL, ROZ, UPR, KOR_ZAL, KOR_ROZ
    }

    /// <summary>
    /// Currency codes (ISO 4217) a query may be limited to.
    /// </summary>
    public enum CurrencyCodes
    {
        AED, AFN, ALL, AMD, ANG, AOA, ARS, AUD, AWG, AZN, BAM, BBD,
        BDT, BGN, BHD, BIF, BMD, BND, BOB, BOV, BRL, BSD, BTN, BWP,
        BYN, BZD, CAD, CDF, CHE, CHF, CHW, CLF, CLP, CNY, COP, COU,
        CRC, CUC, CUP, CVE, CZK, DJF, DKK, DOP, DZD, EGP, ERN, ETB,
        EUR, FJD, FKP, GBP, GEL, GGP, GHS, GIP, GMD, GNF, GTQ, GYD,
        HKD, HNL, HRK, HTG, HUF, IDR, ILS, IMP, INR, IQD, IRR, ISK,
        JEP, JMD, JOD, JPY, KES, KGS, KHR, KMF, KPW, KRW, KWD, KYD,
        KZT, LAK, LBP, LKR, LRD, LSL, LYD, MAD, MDL, MGA, MKD, MMK,
        MNT, MOP, MRU, MUR, MVR, MWK, MXN, MXV, MYR, MZN, NAD, NGN,
        NIO, NOK, NPR, NZD, OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG,
        QAR, RON, RSD, RUB, RWF, SAR, SBD, SCR, SDG, SEK, SGD, SHP,
        SLL, SOS, SRD, SSP, STN, SVC, SYP, SZL, THB, TJS, TMT, TND,
        TOP, TRY, TTD, TWD, TZS, UAH, UGX, USD, USN, UYI, UYU, UYW,
        UZS, VES, VND, VUV, WST, XAF, XAG, XAU, XBA, XBB, XBC, XBD,
        XCD, XDR, XOF, XPD, XPF, XPT, XSU, XUA, XXX, YER, ZAR, ZMW,
        ZWL
    }
}
