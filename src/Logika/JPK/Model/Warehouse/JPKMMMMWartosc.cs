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
    public class JPKMMMMWartosc
    {
        private string numerMMField;
        private DateTime dataMMField;
        private decimal wartoscMMField;
        private DateTime dataWydaniaMMField;
        private string skadMMField;
        private string dokadMMField;

        [XmlElement(DataType = "token")]
        public string NumerMM
        {
            get { return this.numerMMField; }
            set { this.numerMMField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataMM
        {
            get { return this.dataMMField; }
            set { this.dataMMField = value; }
        }

        public decimal WartoscMM
        {
            get { return this.wartoscMMField; }
            set { this.wartoscMMField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataWydaniaMM
        {
            get { return this.dataWydaniaMMField; }
            set { this.dataWydaniaMMField = value; }
        }

        [XmlElement(DataType = "token")]
        public string SkadMM
        {
            get { return this.skadMMField; }
            set { this.skadMMField = value; }
        }

        [XmlElement(DataType = "token")]
        public string DokadMM
        {
            get { return this.dokadMMField; }
            set { this.dokadMMField = value; }
        }
    }
}
