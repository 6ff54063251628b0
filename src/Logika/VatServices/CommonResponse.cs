namespace magazyn.Logika.VatServices
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CommonResponse 
    {
        [Newtonsoft.Json.JsonProperty("actionSucceed", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ActionSucceed { get; set; }

        [Newtonsoft.Json.JsonProperty("errorWrappers", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ErrorWrappers ErrorWrappers { get; set; }
    }


}
