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
    public class JPKPZPZWartosc
    {
        private string numerPZField;
        private DateTime dataPZField;
        private decimal wartoscPZField;
        private DateTime dataOtrzymaniaPZField;
        private string dostawcaField;
        private string numerFaPZField;
        private DateTime dataFaPZField;
        private bool dataFaPZFieldSpecified;

        [XmlElement(DataType = "token")]
        public string NumerPZ
        {
            get { return this.numerPZField; }
            set { this.numerPZField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataPZ
        {
            get { return this.dataPZField; }
            set { this.dataPZField = value; }
        }

        public decimal WartoscPZ
        {
            get { return this.wartoscPZField; }
            set { this.wartoscPZField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataOtrzymaniaPZ
        {
            get { return this.dataOtrzymaniaPZField; }
            set { this.dataOtrzymaniaPZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string Dostawca
        {
            get { return this.dostawcaField; }
            set { this.dostawcaField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NumerFaPZ
        {
            get { return this.numerFaPZField; }
            set { this.numerFaPZField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataFaPZ
        {
            get { return this.dataFaPZField; }
            set { this.dataFaPZField = value; }
        }

        [XmlIgnore]
        public bool DataFaPZSpecified
        {
            get { return this.dataFaPZFieldSpecified; }
            set { this.dataFaPZFieldSpecified = value; }
        }
    }
}
