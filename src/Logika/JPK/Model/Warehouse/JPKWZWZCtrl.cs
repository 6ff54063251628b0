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
    public class JPKWZWZCtrl
    {
        private string liczbaWZField;
        private decimal sumaWZField;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaWZ
        {
            get { return this.liczbaWZField; }
            set { this.liczbaWZField = value; }
        }

        public decimal SumaWZ
        {
            get { return this.sumaWZField; }
            set { this.sumaWZField = value; }
        }
    }
}
