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
    public class JPKPZPZCtrl
    {
        private string liczbaPZField;
        private decimal sumaPZField;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaPZ
        {
            get { return this.liczbaPZField; }
            set { this.liczbaPZField = value; }
        }

        public decimal SumaPZ
        {
            get { return this.sumaPZField; }
            set { this.sumaPZField = value; }
        }
    }
}
