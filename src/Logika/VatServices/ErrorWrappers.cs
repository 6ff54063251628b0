namespace magazyn.Logika.VatServices
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ErrorWrappers : System.Collections.ObjectModel.Collection<ErrorWrapper>
    {
    }


}
