using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class QueryCriteriaInvoiceIncrementalType : QueryCriteriaInvoiceType
    {
        [JsonProperty("acquisitionTimestampThresholdFrom", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset AcquisitionTimestampThresholdFrom { get; set; }

        [JsonProperty("acquisitionTimestampThresholdTo", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset AcquisitionTimestampThresholdTo { get; set; }
    }
}
