using System.Runtime.Serialization;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    /// <summary>
    /// Rodzaje uprawnień, które są możliwe do nadania w grupie
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum CredentialsRoleResponseGrantedForInstitutionTypeRoleType
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"invoice_read")]
        Invoice_read = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"invoice_write")]
        Invoice_write = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"payment_confirmation_write")]
        Payment_confirmation_write = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"self_invoicing")]
        Self_invoicing = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"tax_representative")]
        Tax_representative = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"court_bailiff")]
        Court_bailiff = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"enforcement_authority")]
        Enforcement_authority = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"local_government_unit")]
        Local_government_unit = 7,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"local_government_sub_unit")]
        Local_government_sub_unit = 8,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"vat_group_unit")]
        Vat_group_unit = 9,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"vat_group_sub_unit")]
        Vat_group_sub_unit = 10,
    }
}
