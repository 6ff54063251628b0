using System;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v4_0
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2022/02/17/02171/")]
    public class JPKFakturaCtrl
    {
        
        private string liczbaFakturField;
        
        private decimal wartoscFakturField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string LiczbaFaktur
        {
            get
            {
                return this.liczbaFakturField;
            }
            set
            {
                this.liczbaFakturField = value;
            }
        }
        
        public decimal WartoscFaktur
        {
            get
            {
                return this.wartoscFakturField;
            }
            set
            {
                this.wartoscFakturField = value;
            }
        }
    }

}
