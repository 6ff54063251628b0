using System;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v4_0
{
#pragma warning disable 1591
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2022/02/17/02171/")]
    public class JPKFakturaWierszCtrl
    {
        
        private string liczbaWierszyFakturField;
        
        private decimal wartoscWierszyFakturField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string LiczbaWierszyFaktur
        {
            get
            {
                return this.liczbaWierszyFakturField;
            }
            set
            {
                this.liczbaWierszyFakturField = value;
            }
        }
        
        public decimal WartoscWierszyFaktur
        {
            get
            {
                return this.wartoscWierszyFakturField;
            }
            set
            {
                this.wartoscWierszyFakturField = value;
            }
        }
    }

#pragma warning restore 1591
}
