using System.Runtime.Serialization;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum CredentialsRoleResponseStandardDetailsTypeRoleType
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"owner")]
        Owner = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"introspection")]
        Introspection = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"invoice_read")]
        Invoice_read = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"invoice_write")]
        Invoice_write = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"payment_confirmation_write")]
        Payment_confirmation_write = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"credentials_read")]
        Credentials_read = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"credentials_manage")]
        Credentials_manage = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"self_invoicing")]
        Self_invoicing = 7,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"tax_representative")]
        Tax_representative = 8,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"enforcement_operations")]
        Enforcement_operations = 9,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"court_bailiff")]
        Court_bailiff = 10,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"enforcement_authority")]
        Enforcement_authority = 11,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"subunit_manage")]
        Subunit_manage = 12,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"local_government_unit")]
        Local_government_unit = 13,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"local_government_sub_unit")]
        Local_government_sub_unit = 14,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"vat_group_unit")]
        Vat_group_unit = 15,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"vat_group_sub_unit")]
        Vat_group_sub_unit = 16,
    }
}
