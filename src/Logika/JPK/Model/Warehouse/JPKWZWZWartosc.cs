using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Warehouse
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03093/")]
    public class JPKWZWZWartosc
    {
        private string numerWZField;
        private DateTime dataWZField;
        private decimal wartoscWZField;
        private DateTime dataWydaniaWZField;
        private string odbiorcaWZField;
        private string numerFaWZField;
        private DateTime dataFaWZField;
        private bool dataFaWZFieldSpecified;

        [XmlElement(DataType = "token")]
        public string NumerWZ
        {
            get { return this.numerWZField; }
            set { this.numerWZField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataWZ
        {
            get { return this.dataWZField; }
            set { this.dataWZField = value; }
        }

        public decimal WartoscWZ
        {
            get { return this.wartoscWZField; }
            set { this.wartoscWZField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataWydaniaWZ
        {
            get { return this.dataWydaniaWZField; }
            set { this.dataWydaniaWZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string OdbiorcaWZ
        {
            get { return this.odbiorcaWZField; }
            set { this.odbiorcaWZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NumerFaWZ
        {
            get { return this.numerFaWZField; }
            set { this.numerFaWZField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataFaWZ
        {
            get { return this.dataFaWZField; }
            set { this.dataFaWZField = value; }
        }

        [XmlIgnore]
        public bool DataFaWZSpecified
        {
            get { return this.dataFaWZFieldSpecified; }
            set { this.dataFaWZFieldSpecified = value; }
        }
    }
}
