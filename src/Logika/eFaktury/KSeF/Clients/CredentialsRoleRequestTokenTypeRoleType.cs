using System.Runtime.Serialization;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    /// <summary>
    /// Rodzaje uprawnień, które mogą być nadane tokenowi KSeF.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum CredentialsRoleRequestTokenTypeRoleType
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"invoice_read")]
        Invoice_read = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"invoice_write")]
        Invoice_write = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"payment_confirmation_write")]
        Payment_confirmation_write = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"credentials_read")]
        Credentials_read = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"credentials_manage")]
        Credentials_manage = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"enforcement_operations")]
        Enforcement_operations = 5,
    }
}
