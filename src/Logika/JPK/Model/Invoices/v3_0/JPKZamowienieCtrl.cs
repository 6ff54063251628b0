using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v3_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2019/09/27/09271/")]
    public class JPKZamowienieCtrl
    {
        private string liczbaZamowienField;
        private decimal wartoscZamowienField;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaZamowien
        {
            get { return this.liczbaZamowienField; }
            set { this.liczbaZamowienField = value; }
        }

        public decimal WartoscZamowien
        {
            get { return this.wartoscZamowienField; }
            set { this.wartoscZamowienField = value; }
        }
    }
}
