using System.Runtime.Serialization;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    /// <summary>
    /// Rodzaj nadawanej uprawnienia
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum CredentialsRoleRequestStandardDescribedTypeRoleType
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"introspection")]
        Introspection = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"invoice_read")]
        Invoice_read = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"invoice_write")]
        Invoice_write = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"payment_confirmation_write")]
        Payment_confirmation_write = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"credentials_read")]
        Credentials_read = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"credentials_manage")]
        Credentials_manage = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"self_invoicing")]
        Self_invoicing = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"tax_representative")]
        Tax_representative = 7,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"enforcement_operations")]
        Enforcement_operations = 8,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"subunit_manage")]
        Subunit_manage = 9,
    }
}
