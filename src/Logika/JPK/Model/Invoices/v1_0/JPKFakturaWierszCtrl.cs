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
    public class JPKFakturaWierszCtrl
    {
        private string liczbaWierszyFakturField;
        private decimal wartoscWierszyFakturField;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaWierszyFaktur
        {
            get { return this.liczbaWierszyFakturField; }
            set { this.liczbaWierszyFakturField = value; }
        }

        public decimal WartoscWierszyFaktur
        {
            get { return this.wartoscWierszyFakturField; }
            set { this.wartoscWierszyFakturField = value; }
        }
    }
}
