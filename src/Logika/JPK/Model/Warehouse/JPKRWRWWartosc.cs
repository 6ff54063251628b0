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
    public class JPKRWRWWartosc
    {
        private string numerRWField;
        private DateTime dataRWField;
        private decimal wartoscRWField;
        private DateTime dataWydaniaRWField;
        private string skadRWField;
        private string dokadRWField;

        [XmlElement(DataType = "token")]
        public string NumerRW
        {
            get { return this.numerRWField; }
            set { this.numerRWField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataRW
        {
            get { return this.dataRWField; }
            set { this.dataRWField = value; }
        }

        public decimal WartoscRW
        {
            get { return this.wartoscRWField; }
            set { this.wartoscRWField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataWydaniaRW
        {
            get { return this.dataWydaniaRWField; }
            set { this.dataWydaniaRWField = value; }
        }

        [XmlElement(DataType = "token")]
        public string SkadRW
        {
            get { return this.skadRWField; }
            set { this.skadRWField = value; }
        }

        [XmlElement(DataType = "token")]
        public string DokadRW
        {
            get { return this.dokadRWField; }
            set { this.dokadRWField = value; }
        }
    }
}
