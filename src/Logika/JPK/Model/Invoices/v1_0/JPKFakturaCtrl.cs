using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v1_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03095/")]
    public class JPKFakturaCtrl
    {
        private string liczbaFakturField;
        private decimal wartoscFakturField;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaFaktur
        {
            get { return this.liczbaFakturField; }
            set { this.liczbaFakturField = value; }
        }

        public decimal WartoscFaktur
        {
            get { return this.wartoscFakturField; }
            set { this.wartoscFakturField = value; }
        }
    }
}
