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
    public class JPKRWRWCtrl
    {
        private string liczbaRWField;
        private decimal sumaRWField;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaRW
        {
            get { return this.liczbaRWField; }
            set { this.liczbaRWField = value; }
        }

        public decimal SumaRW
        {
            get { return this.sumaRWField; }
            set { this.sumaRWField = value; }
        }
    }
}
