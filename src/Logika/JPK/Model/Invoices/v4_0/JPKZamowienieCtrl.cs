using System;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v4_0
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2022/02/17/02171/")]
    public class JPKZamowienieCtrl
    {
        
        private string liczbaZamowienField;
        
        private decimal wartoscZamowienField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string LiczbaZamowien
        {
            get
            {
                return this.liczbaZamowienField;
            }
            set
            {
                this.liczbaZamowienField = value;
            }
        }
        
        public decimal WartoscZamowien
        {
            get
            {
                return this.wartoscZamowienField;
            }
            set
            {
                this.wartoscZamowienField = value;
            }
        }
    }

}
