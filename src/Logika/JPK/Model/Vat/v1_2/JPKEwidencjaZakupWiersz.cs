using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Vat.Base;
using magazyn.Logika.JPK.Model.Vat.Commons;

namespace magazyn.Logika.JPK.Model.Vat.v1_2
{
    /// <remarks/>
    [XmlType(AnonymousType = true,
        Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    public class JPKEwidencjaZakupWiersz :
        IJPKEwidencjaZakupWiersz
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
        private sbyte mPPField;
        private bool mPPFieldSpecified;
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

        /// <remarks/>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LpZakupu
        {
            get => this.lpZakupuField;
            set => this.lpZakupuField = value;
        }

        /// <remarks/>
        public string KodKrajuNadaniaTIN
        {
            get => this.kodKrajuNadaniaTINField;
            set => this.kodKrajuNadaniaTINField = value;
        }

        /// <remarks/>
        public string NrDostawcy
        {
            get => this.nrDostawcyField;
            set => this.nrDostawcyField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "token")]
        public string NazwaDostawcy
        {
            get => this.nazwaDostawcyField;
            set => this.nazwaDostawcyField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "token")]
        public string DowodZakupu
        {
            get => this.dowodZakupuField;
            set => this.dowodZakupuField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "date")]
        public DateTime DataZakupu
        {
            get => this.dataZakupuField;
            set => this.dataZakupuField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "date")]
        public DateTime DataWplywu
        {
            get => this.dataWplywuField;
            set => this.dataWplywuField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool DataWplywuSpecified
        {
            get => this.dataWplywuFieldSpecified;
            set => this.dataWplywuFieldSpecified = value;
        }

        /// <remarks/>
        public TDowoduZakupu DokumentZakupu
        {
            get => this.dokumentZakupuField;
            set => this.dokumentZakupuField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool DokumentZakupuSpecified
        {
            get => this.dokumentZakupuFieldSpecified;
            set => this.dokumentZakupuFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte MPP
        {
            get => this.mPPField;
            set => this.mPPField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool MPPSpecified
        {
            get => this.mPPFieldSpecified;
            set => this.mPPFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte IMP
        {
            get => this.iMPField;
            set => this.iMPField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool IMPSpecified
        {
            get => this.iMPFieldSpecified;
            set => this.iMPFieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_40
        {
            get => this.k_40Field;
            set => this.k_40Field = value;
        }

        /// <remarks/>
        public decimal K_41
        {
            get => this.k_41Field;
            set => this.k_41Field = value;
        }

        /// <remarks/>
        public decimal K_42
        {
            get => this.k_42Field;
            set => this.k_42Field = value;
        }

        /// <remarks/>
        public decimal K_43
        {
            get => this.k_43Field;
            set => this.k_43Field = value;
        }

        /// <remarks/>
        public decimal K_44
        {
            get => this.k_44Field;
            set => this.k_44Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_44Specified
        {
            get => this.k_44FieldSpecified;
            set => this.k_44FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_45
        {
            get => this.k_45Field;
            set => this.k_45Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_45Specified
        {
            get => this.k_45FieldSpecified;
            set => this.k_45FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_46
        {
            get => this.k_46Field;
            set => this.k_46Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_46Specified
        {
            get => this.k_46FieldSpecified;
            set => this.k_46FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_47
        {
            get => this.k_47Field;
            set => this.k_47Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_47Specified
        {
            get => this.k_47FieldSpecified;
            set => this.k_47FieldSpecified = value;
        }

        /// <remarks/>
        public decimal ZakupVAT_Marza
        {
            get => this.zakupVAT_MarzaField;
            set => this.zakupVAT_MarzaField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool ZakupVAT_MarzaSpecified
        {
            get => this.zakupVAT_MarzaFieldSpecified;
            set => this.zakupVAT_MarzaFieldSpecified = value;
        }
    }
}
