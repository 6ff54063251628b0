using System;
using System.Xml.Serialization;

namespace magazyn.Logika.eFaktury.PEF.Model.Ubl
{
    // Common basic components of UBL 2.1 (cbc) used by the invoice; each is the element's type,
    // named after the element (a number is added where the name is taken by a data type).

    /// <summary>cbc:AccountingCost</summary>
    [Serializable]
    [XmlType("AccountingCostType", Namespace = UblNamespaces.Cbc)]
    public class AccountingCostType : TextType
    {
    }

    /// <summary>cbc:Amount</summary>
    [Serializable]
    [XmlType("AmountType", Namespace = UblNamespaces.Cbc)]
    public class AmountType2 : AmountType
    {
    }

    /// <summary>cbc:BaseAmount</summary>
    [Serializable]
    [XmlType("BaseAmountType", Namespace = UblNamespaces.Cbc)]
    public class BaseAmountType : AmountType
    {
    }

    /// <summary>cbc:BaseQuantity</summary>
    [Serializable]
    [XmlType("BaseQuantityType", Namespace = UblNamespaces.Cbc)]
    public class BaseQuantityType : QuantityType
    {
    }

    /// <summary>cbc:BuyerReference</summary>
    [Serializable]
    [XmlType("BuyerReferenceType", Namespace = UblNamespaces.Cbc)]
    public class BuyerReferenceType : TextType
    {
    }

    /// <summary>cbc:ChargeIndicator</summary>
    [Serializable]
    [XmlType("ChargeIndicatorType", Namespace = UblNamespaces.Cbc)]
    public class ChargeIndicatorType : IndicatorType
    {
    }

    /// <summary>cbc:CityName</summary>
    [Serializable]
    [XmlType("CityNameType", Namespace = UblNamespaces.Cbc)]
    public class CityNameType : NameType
    {
    }

    /// <summary>cbc:CompanyID</summary>
    [Serializable]
    [XmlType("CompanyIDType", Namespace = UblNamespaces.Cbc)]
    public class CompanyIDType : IdentifierType
    {
    }

    /// <summary>cbc:CustomizationID</summary>
    [Serializable]
    [XmlType("CustomizationIDType", Namespace = UblNamespaces.Cbc)]
    public class CustomizationIDType : IdentifierType
    {
    }

    /// <summary>cbc:DocumentCurrencyCode</summary>
    [Serializable]
    [XmlType("DocumentCurrencyCodeType", Namespace = UblNamespaces.Cbc)]
    public class DocumentCurrencyCodeType : CodeType
    {
    }

    /// <summary>cbc:DueDate</summary>
    [Serializable]
    [XmlType("DueDateType", Namespace = UblNamespaces.Cbc)]
    public class DueDateType : DateType
    {
    }

    /// <summary>cbc:EndpointID</summary>
    [Serializable]
    [XmlType("EndpointIDType", Namespace = UblNamespaces.Cbc)]
    public class EndpointIDType : IdentifierType
    {
    }

    /// <summary>cbc:ID</summary>
    [Serializable]
    [XmlType("IDType", Namespace = UblNamespaces.Cbc)]
    public class IDType : IdentifierType
    {
    }

    /// <summary>cbc:IdentificationCode</summary>
    [Serializable]
    [XmlType("IdentificationCodeType", Namespace = UblNamespaces.Cbc)]
    public class IdentificationCodeType : CodeType
    {
    }

    /// <summary>cbc:InvoiceTypeCode</summary>
    [Serializable]
    [XmlType("InvoiceTypeCodeType", Namespace = UblNamespaces.Cbc)]
    public class InvoiceTypeCodeType : CodeType
    {
    }

    /// <summary>cbc:InvoicedQuantity</summary>
    [Serializable]
    [XmlType("InvoicedQuantityType", Namespace = UblNamespaces.Cbc)]
    public class InvoicedQuantityType : QuantityType
    {
    }

    /// <summary>cbc:IssueDate</summary>
    [Serializable]
    [XmlType("IssueDateType", Namespace = UblNamespaces.Cbc)]
    public class IssueDateType : DateType
    {
    }

    /// <summary>cbc:LineExtensionAmount</summary>
    [Serializable]
    [XmlType("LineExtensionAmountType", Namespace = UblNamespaces.Cbc)]
    public class LineExtensionAmountType : AmountType
    {
    }

    /// <summary>cbc:Name</summary>
    [Serializable]
    [XmlType("NameType", Namespace = UblNamespaces.Cbc)]
    public class NameType1 : NameType
    {
    }

    /// <summary>cbc:Note</summary>
    [Serializable]
    [XmlType("NoteType", Namespace = UblNamespaces.Cbc)]
    public class NoteType : TextType
    {
    }

    /// <summary>cbc:PayableAmount</summary>
    [Serializable]
    [XmlType("PayableAmountType", Namespace = UblNamespaces.Cbc)]
    public class PayableAmountType : AmountType
    {
    }

    /// <summary>cbc:PaymentMeansCode</summary>
    [Serializable]
    [XmlType("PaymentMeansCodeType", Namespace = UblNamespaces.Cbc)]
    public class PaymentMeansCodeType : CodeType
    {
    }

    /// <summary>cbc:Percent</summary>
    [Serializable]
    [XmlType("PercentType", Namespace = UblNamespaces.Cbc)]
    public class PercentType1 : PercentType
    {
    }

    /// <summary>cbc:PostalZone</summary>
    [Serializable]
    [XmlType("PostalZoneType", Namespace = UblNamespaces.Cbc)]
    public class PostalZoneType : TextType
    {
    }

    /// <summary>cbc:PrepaidAmount</summary>
    [Serializable]
    [XmlType("PrepaidAmountType", Namespace = UblNamespaces.Cbc)]
    public class PrepaidAmountType : AmountType
    {
    }

    /// <summary>cbc:PriceAmount</summary>
    [Serializable]
    [XmlType("PriceAmountType", Namespace = UblNamespaces.Cbc)]
    public class PriceAmountType : AmountType
    {
    }

    /// <summary>cbc:ProfileID</summary>
    [Serializable]
    [XmlType("ProfileIDType", Namespace = UblNamespaces.Cbc)]
    public class ProfileIDType : IdentifierType
    {
    }

    /// <summary>cbc:RegistrationName</summary>
    [Serializable]
    [XmlType("RegistrationNameType", Namespace = UblNamespaces.Cbc)]
    public class RegistrationNameType : NameType
    {
    }

    /// <summary>cbc:StreetName</summary>
    [Serializable]
    [XmlType("StreetNameType", Namespace = UblNamespaces.Cbc)]
    public class StreetNameType : NameType
    {
    }

    /// <summary>cbc:TaxAmount</summary>
    [Serializable]
    [XmlType("TaxAmountType", Namespace = UblNamespaces.Cbc)]
    public class TaxAmountType : AmountType
    {
    }

    /// <summary>cbc:TaxCurrencyCode</summary>
    [Serializable]
    [XmlType("TaxCurrencyCodeType", Namespace = UblNamespaces.Cbc)]
    public class TaxCurrencyCodeType : CodeType
    {
    }

    /// <summary>cbc:TaxExclusiveAmount</summary>
    [Serializable]
    [XmlType("TaxExclusiveAmountType", Namespace = UblNamespaces.Cbc)]
    public class TaxExclusiveAmountType : AmountType
    {
    }

    /// <summary>cbc:TaxInclusiveAmount</summary>
    [Serializable]
    [XmlType("TaxInclusiveAmountType", Namespace = UblNamespaces.Cbc)]
    public class TaxInclusiveAmountType : AmountType
    {
    }

    /// <summary>cbc:TaxPointDate</summary>
    [Serializable]
    [XmlType("TaxPointDateType", Namespace = UblNamespaces.Cbc)]
    public class TaxPointDateType : DateType
    {
    }

    /// <summary>cbc:TaxableAmount</summary>
    [Serializable]
    [XmlType("TaxableAmountType", Namespace = UblNamespaces.Cbc)]
    public class TaxableAmountType : AmountType
    {
    }

    /// <summary>cbc:Value</summary>
    [Serializable]
    [XmlType("ValueType", Namespace = UblNamespaces.Cbc)]
    public class ValueType : TextType
    {
    }
}
