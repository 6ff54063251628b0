using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class QueryCriteriaInvoiceRangeType : QueryCriteriaInvoiceType
    {
        [JsonProperty("invoicingDateFrom", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset InvoicingDateFrom { get; set; }

        [JsonProperty("invoicingDateTo", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset InvoicingDateTo { get; set; }
    }
}
