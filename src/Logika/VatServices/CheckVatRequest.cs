namespace magazyn.Logika.VatServices
{
    using System = global::System;

    /// <summary>
    /// Request of the VIES check: the member state code (e.g. "DE") and the VAT number without
    /// that prefix.
    /// </summary>
    public class CheckVatRequest
    {
        [Newtonsoft.Json.JsonProperty("countryCode", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountryCode { get; set; }

        [Newtonsoft.Json.JsonProperty("vatNumber", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VatNumber { get; set; }
    }
}
