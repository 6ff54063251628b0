using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v2_0
{
    [GeneratedCode("xsd", "2.0.50727.42")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2019/03/21/03211/")]
    public class JPKFakturaWierszCtrl
    {
        private string liczbaWierszyFakturField;
        private decimal wartoscWierszyFakturField;

        [XmlElement(DataType="nonNegativeInteger")]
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
