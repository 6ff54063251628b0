/*
 * Models the UBL aggregate elements of the invoice as classes for XmlSerializer. Each property
 * becomes a child element named after the property, in the cac or cbc namespace set by its
 * attribute. The classes nest into a few trees. Supplier and customer both wrap the same
 * PartyType, which holds names, a PostalAddress with its Country, tax schemes and legal entities.
 * An InvoiceLine holds an Item with its tax categories and a Price with its allowances or charges,
 * and TaxTotal holds TaxSubtotals, each with a TaxCategory. A null property writes no element, and
 * an array property writes one sibling element per entry with no wrapper, so a null or empty array
 * leaves nothing in the output.
 */
using System;
using System.Xml.Serialization;

namespace magazyn.Logika.eFaktury.PEF.Model.Ubl
{
    // Common aggregate components of UBL 2.1 (cac) used by the invoice. Members follow the order
    // of each type's sequence in the schema, so the serialized document stays valid.

    /// <summary>Type of cac:PostalAddress.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class AddressType
    {
        /// <summary>
        /// No element name is given, so the property name is used, and renaming a property renames
        /// its XML element.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public StreetNameType StreetName { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public CityNameType CityName { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public PostalZoneType PostalZone { get; set; }

        /// <summary>
        /// Country is an aggregate, so it sits in cac, while the three text parts above it sit in
        /// cbc.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cac)]
        public CountryType Country { get; set; }
    }

    /// <summary>Type of cac:AllowanceCharge.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class AllowanceChargeType
    {
        /// <summary>
        /// In UBL a true ChargeIndicator marks a charge and a false one an allowance.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public ChargeIndicatorType ChargeIndicator { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public AmountType2 Amount { get; set; }

        /// <summary>
        /// BaseAmount is the amount the allowance or charge was computed from, for example Amount 5
        /// as 10 percent of BaseAmount 50. It is omitted when null.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public BaseAmountType BaseAmount { get; set; }
    }

    /// <summary>Type of cac:BillingReference.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class BillingReferenceType
    {
        /// <summary>
        /// Refers to an earlier invoice by the ID and IssueDate held in DocumentReferenceType.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cac)]
        public DocumentReferenceType InvoiceDocumentReference { get; set; }
    }

    /// <summary>Type of cac:Country.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class CountryType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IdentificationCodeType IdentificationCode { get; set; }
    }

    /// <summary>Type of cac:AccountingCustomerParty.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class CustomerPartyType
    {
        /// <summary>
        /// Uses the same PartyType as the supplier side, so a change to PartyType reshapes both
        /// parties.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cac)]
        public PartyType Party { get; set; }
    }

    /// <summary>Type of cac:InvoiceDocumentReference.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class DocumentReferenceType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IDType ID { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IssueDateType IssueDate { get; set; }
    }

    /// <summary>Type of cac:PayeeFinancialAccount.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class FinancialAccountType
    {
        /// <summary>
        /// Here ID is the payee's account identifier, written as cbc:ID inside
        /// cac:PayeeFinancialAccount.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IDType ID { get; set; }
    }

    /// <summary>Type of cac:InvoiceLine.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class InvoiceLineType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IDType ID { get; set; }

        /// <summary>
        /// A named XmlElement on an array: each note becomes its own cbc:Note element directly
        /// inside the line.
        /// </summary>
        [XmlElement("Note", Namespace = UblNamespaces.Cbc)]
        public NoteType[] Note { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public InvoicedQuantityType InvoicedQuantity { get; set; }

        /// <summary>
        /// Net amount of the line. Nothing here derives it from quantity and price, so whoever
        /// fills the line keeps them consistent: 3 units at 2.50 with BaseQuantity 1 give 7.50.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public LineExtensionAmountType LineExtensionAmount { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public ItemType Item { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public PriceType Price { get; set; }
    }

    /// <summary>Type of cac:SellersItemIdentification.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class ItemIdentificationType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IDType ID { get; set; }
    }

    /// <summary>Type of cac:AdditionalItemProperty.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class ItemPropertyType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public NameType1 Name { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public ValueType Value { get; set; }
    }

    /// <summary>Type of cac:Item.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class ItemType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public NameType1 Name { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public ItemIdentificationType SellersItemIdentification { get; set; }

        /// <summary>
        /// Written as repeated cac:ClassifiedTaxCategory elements, one per array entry; TaxSubtotal
        /// uses the same TaxCategoryType.
        /// </summary>
        [XmlElement("ClassifiedTaxCategory", Namespace = UblNamespaces.Cac)]
        public TaxCategoryType[] ClassifiedTaxCategory { get; set; }

        /// <summary>
        /// Each entry pairs a Name with a Value from ItemPropertyType.
        /// </summary>
        [XmlElement("AdditionalItemProperty", Namespace = UblNamespaces.Cac)]
        public ItemPropertyType[] AdditionalItemProperty { get; set; }
    }

    /// <summary>Type of cac:LegalMonetaryTotal.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class MonetaryTotalType
    {
        /// <summary>
        /// The totals are stored exactly as set. Under UBL, PayableAmount is TaxInclusiveAmount
        /// less PrepaidAmount, so 123.00 inclusive with 23.00 prepaid leaves 100.00 payable.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public LineExtensionAmountType LineExtensionAmount { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public TaxExclusiveAmountType TaxExclusiveAmount { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public TaxInclusiveAmountType TaxInclusiveAmount { get; set; }

        /// <summary>
        /// PrepaidAmount may stay null and is then left out of the document.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public PrepaidAmountType PrepaidAmount { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public PayableAmountType PayableAmount { get; set; }
    }

    /// <summary>Type of cac:PartyLegalEntity.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class PartyLegalEntityType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public RegistrationNameType RegistrationName { get; set; }

        /// <summary>
        /// CompanyID uses the same class as in PartyTaxSchemeType: here it holds the legal
        /// registration number, there the tax identifier paired with a TaxScheme.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public CompanyIDType CompanyID { get; set; }
    }

    /// <summary>Type of cac:PartyName.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class PartyNameType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public NameType1 Name { get; set; }
    }

    /// <summary>Type of cac:PartyTaxScheme.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class PartyTaxSchemeType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public CompanyIDType CompanyID { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public TaxSchemeType TaxScheme { get; set; }
    }

    /// <summary>Type of cac:Party.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class PartyType
    {
        /// <summary>
        /// Electronic address of the party; left out when null.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public EndpointIDType EndpointID { get; set; }

        /// <summary>
        /// This array and the two below each repeat their element once per entry, so a party may
        /// carry several names, tax schemes or legal entities.
        /// </summary>
        [XmlElement("PartyName", Namespace = UblNamespaces.Cac)]
        public PartyNameType[] PartyName { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public AddressType PostalAddress { get; set; }

        [XmlElement("PartyTaxScheme", Namespace = UblNamespaces.Cac)]
        public PartyTaxSchemeType[] PartyTaxScheme { get; set; }

        [XmlElement("PartyLegalEntity", Namespace = UblNamespaces.Cac)]
        public PartyLegalEntityType[] PartyLegalEntity { get; set; }
    }

    /// <summary>Type of cac:PaymentMeans.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class PaymentMeansType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public PaymentMeansCodeType PaymentMeansCode { get; set; }

        /// <summary>
        /// The account the payment goes to; it may stay null when the payment means needs no
        /// account.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cac)]
        public FinancialAccountType PayeeFinancialAccount { get; set; }
    }

    /// <summary>Type of cac:Price.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class PriceType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public PriceAmountType PriceAmount { get; set; }

        /// <summary>
        /// When BaseQuantity is set, the price applies per that quantity: PriceAmount 10 with
        /// BaseQuantity 5 means 2 per unit.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public BaseQuantityType BaseQuantity { get; set; }

        /// <summary>
        /// Allowances or charges on the price itself, each written as a separate
        /// cac:AllowanceCharge element.
        /// </summary>
        [XmlElement("AllowanceCharge", Namespace = UblNamespaces.Cac)]
        public AllowanceChargeType[] AllowanceCharge { get; set; }
    }

    /// <summary>Type of cac:AccountingSupplierParty.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class SupplierPartyType
    {
        [XmlElement(Namespace = UblNamespaces.Cac)]
        public PartyType Party { get; set; }
    }

    /// <summary>Type of cac:TaxCategory.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class TaxCategoryType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IDType ID { get; set; }

        /// <summary>
        /// Percent holds the rate as a number of percent, for example 23 rather than 0.23.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public PercentType1 Percent { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public TaxSchemeType TaxScheme { get; set; }
    }

    /// <summary>Type of cac:TaxScheme.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class TaxSchemeType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IDType ID { get; set; }
    }

    /// <summary>Type of cac:TaxSubtotal.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class TaxSubtotalType
    {
        /// <summary>
        /// TaxAmount is expected to equal TaxableAmount times the category's Percent, so 100.00 at
        /// 23 percent gives 23.00. This class only holds both values.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public TaxableAmountType TaxableAmount { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public TaxAmountType TaxAmount { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public TaxCategoryType TaxCategory { get; set; }
    }

    /// <summary>Type of cac:TaxTotal.</summary>
    [Serializable]
    [XmlType(Namespace = UblNamespaces.Cac)]
    public class TaxTotalType
    {
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public TaxAmountType TaxAmount { get; set; }

        /// <summary>
        /// One TaxSubtotal element per rate; the total TaxAmount above should equal their sum, so
        /// subtotals of 23.00 and 8.00 give 31.00.
        /// </summary>
        [XmlElement("TaxSubtotal", Namespace = UblNamespaces.Cac)]
        public TaxSubtotalType[] TaxSubtotal { get; set; }
    }
}
