using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class QueryCriteriaInvoiceDetailType : QueryCriteriaInvoiceType 
    {
        [JsonProperty("amountFrom", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double AmountFrom { get; set; }
    
        [JsonProperty("amountTo", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double AmountTo { get; set; }
    
        [JsonProperty("amountType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0D, 3D)]
        public double AmountType { get; set; }
    
        [JsonProperty("currencyCodes", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public System.Collections.Generic.ICollection<CurrencyCodes> CurrencyCodes { get; set; }
    
        [JsonProperty("faP17Annotation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool FaP17Annotation { get; set; }
    
        [JsonProperty("invoiceNumber", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.StringLength(256, MinimumLength = 1)]
        public string InvoiceNumber { get; set; }
    
        [JsonProperty("invoiceTypes", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public System.Collections.Generic.ICollection<InvoiceTypes> InvoiceTypes { get; set; }
    
        [JsonProperty("invoicingDateFrom", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset InvoicingDateFrom { get; set; }
    
        [JsonProperty("invoicingDateTo", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset InvoicingDateTo { get; set; }
    
        [JsonProperty("ksefReferenceNumber", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"([1-9]((\d[1-9])|([1-9]\d))\d{7}|M\d{9}|[A-Z]{3}\d{7})-(20[2-9][0-9]|2[1-9][0-9]{2}|[3-9][0-9]{3})(0[1-9]|1[0-2])(0[1-9]|[1-2][0-9]|3[0-1])-([0-9A-F]{6})-?([0-9A-F]{6})-([0-9A-F]{2})")]
        public string KsefReferenceNumber { get; set; }
    
        [JsonProperty("subjectBy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SubjectByType SubjectBy { get; set; }
    
        [JsonProperty("subjectTo", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SubjectToType SubjectTo { get; set; }
    
    }
}
