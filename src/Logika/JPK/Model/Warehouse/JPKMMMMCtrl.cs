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
    public class JPKMMMMCtrl
    {
        private string liczbaMMField;
        private decimal sumaMMField;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaMM
        {
            get { return this.liczbaMMField; }
            set { this.liczbaMMField = value; }
        }

        public decimal SumaMM
        {
            get { return this.sumaMMField; }
            set { this.sumaMMField = value; }
        }
    }
}
