/*
 * Describes the root of a UBL 2.1 invoice as an object graph for XmlSerializer: the class maps to
 * the Invoice element in the invoice namespace. Each property becomes one child element, with
 * basic values in the cbc namespace and aggregates in the cac namespace. A property left null is
 * left out of the written XML, so only the parts that are filled in appear in the document.
 */
using System;
using System.Xml.Serialization;

namespace magazyn.Logika.eFaktury.PEF.Model.Ubl
{
    /// <summary>
    /// UBL 2.1 Invoice document (root element Invoice), with the elements the program writes and
    /// reads, in the order of the schema's sequence.
    /// </summary>
    [Serializable]
    [XmlType("InvoiceType", Namespace = UblNamespaces.Invoice)]
    [XmlRoot("Invoice", Namespace = UblNamespaces.Invoice, IsNullable = false)]
    public class UblInvoice
    {
        /// <summary>
        /// The serializer writes these properties in the order they are declared, so moving a
        /// property changes where its element appears in the output.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public CustomizationIDType CustomizationID { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public ProfileIDType ProfileID { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IDType ID { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public IssueDateType IssueDate { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public DueDateType DueDate { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public InvoiceTypeCodeType InvoiceTypeCode { get; set; }

        /// <summary>
        /// An array marked with XmlElement is written as repeated Note elements with no wrapper
        /// element; an empty or null array writes no Note at all. The other array properties below
        /// work the same way.
        /// </summary>
        [XmlElement("Note", Namespace = UblNamespaces.Cbc)]
        public NoteType[] Note { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public TaxPointDateType TaxPointDate { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public DocumentCurrencyCodeType DocumentCurrencyCode { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public TaxCurrencyCodeType TaxCurrencyCode { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public AccountingCostType AccountingCost { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cbc)]
        public BuyerReferenceType BuyerReference { get; set; }

        [XmlElement("BillingReference", Namespace = UblNamespaces.Cac)]
        public BillingReferenceType[] BillingReference { get; set; }

        /// <summary>
        /// Supplier and customer are single aggregates in the cac namespace, unlike the basic
        /// values above them.
        /// </summary>
        [XmlElement(Namespace = UblNamespaces.Cac)]
        public SupplierPartyType AccountingSupplierParty { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public CustomerPartyType AccountingCustomerParty { get; set; }

        [XmlElement("PaymentMeans", Namespace = UblNamespaces.Cac)]
        public PaymentMeansType[] PaymentMeans { get; set; }

        [XmlElement("AllowanceCharge", Namespace = UblNamespaces.Cac)]
        public AllowanceChargeType[] AllowanceCharge { get; set; }

        [XmlElement("TaxTotal", Namespace = UblNamespaces.Cac)]
        public TaxTotalType[] TaxTotal { get; set; }

        [XmlElement(Namespace = UblNamespaces.Cac)]
        public MonetaryTotalType LegalMonetaryTotal { get; set; }

        [XmlElement("InvoiceLine", Namespace = UblNamespaces.Cac)]
        public InvoiceLineType[] InvoiceLine { get; set; }
    }
}
