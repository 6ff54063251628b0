using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Vat.Base;
using magazyn.Logika.JPK.Model.Vat.Commons;

namespace magazyn.Logika.JPK.Model.Vat.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public class JPKEwidencjaZakupWiersz : IJPKEwidencjaZakupWiersz
    {
        private string lpZakupuField;
        private string kodKrajuNadaniaTINField;
        private string nrDostawcyField;
        private string nazwaDostawcyField;
        private string dowodZakupuField;
        private DateTime dataZakupuField;
        private DateTime dataWplywuField;
        private bool dataWplywuFieldSpecified;
        private TDowoduZakupu dokumentZakupuField;
        private bool dokumentZakupuFieldSpecified;
        private sbyte iMPField;
        private bool iMPFieldSpecified;
        private decimal k_40Field;
        private decimal k_41Field;
        private decimal k_42Field;
        private decimal k_43Field;
        private decimal k_44Field;
        private bool k_44FieldSpecified;
        private decimal k_45Field;
        private bool k_45FieldSpecified;
        private decimal k_46Field;
        private bool k_46FieldSpecified;
        private decimal k_47Field;
        private bool k_47FieldSpecified;
        private decimal zakupVAT_MarzaField;
        private bool zakupVAT_MarzaFieldSpecified;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LpZakupu
        {
            get { return this.lpZakupuField; }
            set { this.lpZakupuField = value; }
        }

        public string KodKrajuNadaniaTIN
        {
            get { return this.kodKrajuNadaniaTINField; }
            set { this.kodKrajuNadaniaTINField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NrDostawcy
        {
            get { return this.nrDostawcyField; }
            set { this.nrDostawcyField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NazwaDostawcy
        {
            get { return this.nazwaDostawcyField; }
            set { this.nazwaDostawcyField = value; }
        }

        [XmlElement(DataType = "token")]
        public string DowodZakupu
        {
            get { return this.dowodZakupuField; }
            set { this.dowodZakupuField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataZakupu
        {
            get { return this.dataZakupuField; }
            set { this.dataZakupuField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataWplywu
        {
            get { return this.dataWplywuField; }
            set { this.dataWplywuField = value; }
        }

        [XmlIgnore]
        public bool DataWplywuSpecified
        {
            get { return this.dataWplywuFieldSpecified; }
            set { this.dataWplywuFieldSpecified = value; }
        }

        public TDowoduZakupu DokumentZakupu
        {
            get { return this.dokumentZakupuField; }
            set { this.dokumentZakupuField = value; }
        }

        [XmlIgnore]
        public bool DokumentZakupuSpecified
        {
            get { return this.dokumentZakupuFieldSpecified; }
            set { this.dokumentZakupuFieldSpecified = value; }
        }

        public sbyte IMP
        {
            get { return this.iMPField; }
            set { this.iMPField = value; }
        }

        [XmlIgnore]
        public bool IMPSpecified
        {
            get { return this.iMPFieldSpecified; }
            set { this.iMPFieldSpecified = value; }
        }

        public decimal K_40
        {
            get { return this.k_40Field; }
            set { this.k_40Field = value; }
        }

        public decimal K_41
        {
            get { return this.k_41Field; }
            set { this.k_41Field = value; }
        }

        public decimal K_42
        {
            get { return this.k_42Field; }
            set { this.k_42Field = value; }
        }

        public decimal K_43
        {
            get { return this.k_43Field; }
            set { this.k_43Field = value; }
        }

        public decimal K_44
        {
            get { return this.k_44Field; }
            set { this.k_44Field = value; }
        }

        [XmlIgnore]
        public bool K_44Specified
        {
            get { return this.k_44FieldSpecified; }
            set { this.k_44FieldSpecified = value; }
        }

        public decimal K_45
        {
            get { return this.k_45Field; }
            set { this.k_45Field = value; }
        }

        [XmlIgnore]
        public bool K_45Specified
        {
            get { return this.k_45FieldSpecified; }
            set { this.k_45FieldSpecified = value; }
        }

        public decimal K_46
        {
            get { return this.k_46Field; }
            set { this.k_46Field = value; }
        }

        [XmlIgnore]
        public bool K_46Specified
        {
            get { return this.k_46FieldSpecified; }
            set { this.k_46FieldSpecified = value; }
        }

        public decimal K_47
        {
            get { return this.k_47Field; }
            set { this.k_47Field = value; }
        }

        [XmlIgnore]
        public bool K_47Specified
        {
            get { return this.k_47FieldSpecified; }
            set { this.k_47FieldSpecified = value; }
        }

        public decimal ZakupVAT_Marza
        {
            get { return this.zakupVAT_MarzaField; }
            set { this.zakupVAT_MarzaField = value; }
        }

        [XmlIgnore]
        public bool ZakupVAT_MarzaSpecified
        {
            get { return this.zakupVAT_MarzaFieldSpecified; }
            set { this.zakupVAT_MarzaFieldSpecified = value; }
        }
    }
}
