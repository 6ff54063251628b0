using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.v1_2
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
    public class JPKEwidencjaSprzedazCtrl
    {
        private string liczbaWierszySprzedazyField;
        private decimal podatekNaleznyField;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaWierszySprzedazy
        {
            get { return this.liczbaWierszySprzedazyField; }
            set { this.liczbaWierszySprzedazyField = value; }
        }

        public decimal PodatekNalezny
        {
            get { return this.podatekNaleznyField; }
            set { this.podatekNaleznyField = value; }
        }
    }
}
