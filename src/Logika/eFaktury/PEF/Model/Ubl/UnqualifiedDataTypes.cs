/*
 * Gives the basic invoice values their XML shape: each class maps its Value to the element's text
 * content and exposes the attributes the invoice uses as XML attributes. NameType and PercentType
 * only inherit their content from TextType and NumericType, and are kept as separate named types
 * in the same namespace.
 */
using System;
using System.Xml.Serialization;

namespace magazyn.Logika.eFaktury.PEF.Model.Ubl
{
    // Unqualified data types of UBL 2.1 (UDT): the simple content of every basic component, with
    // the attributes the program uses.

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class AmountType
    {
        /// <summary>
        /// The attribute name is written exactly as the property is spelled, in lower case, with no
        /// namespace prefix.
        /// </summary>
        [XmlAttribute]
        public string currencyID { get; set; }

        /// <summary>
        /// XmlSerializer writes decimals in invariant form, so 1234.5 becomes "1234.5" whatever the
        /// current culture is.
        /// </summary>
        [XmlText]
        public decimal Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class QuantityType
    {
        [XmlAttribute]
        public string unitCode { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class TextType
    {
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class NameType : TextType
    {
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class IdentifierType
    {
        /// <summary>
        /// The schemeID attribute is omitted from the output when it is null.
        /// </summary>
        [XmlAttribute]
        public string schemeID { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class CodeType
    {
        [XmlAttribute]
        public string listID { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class DateType
    {
        /// <summary>
        /// DataType "date" writes only the calendar date, so the time of day of the DateTime is
        /// dropped on writing and is midnight after reading.
        /// </summary>
        [XmlText(DataType = "date")]
        public DateTime Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class IndicatorType
    {
        /// <summary>
        /// The text is written as "true" or "false".
        /// </summary>
        [XmlText]
        public bool Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class NumericType
    {
        [XmlText]
        public decimal Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2")]
    public class PercentType : NumericType
    {
    }
}
