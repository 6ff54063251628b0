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
    public class JPKZamowienie
    {
        
        private string p_2AZField;
        
        private decimal wartoscZamowieniaField;
        
        private JPKZamowienieZamowienieWiersz[] zamowienieWierszField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_2AZ
        {
            get
            {
                return this.p_2AZField;
            }
            set
            {
                this.p_2AZField = value;
            }
        }
        
        public decimal WartoscZamowienia
        {
            get
            {
                return this.wartoscZamowieniaField;
            }
            set
            {
                this.wartoscZamowieniaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ZamowienieWiersz")]
        public JPKZamowienieZamowienieWiersz[] ZamowienieWiersz
        {
            get
            {
                return this.zamowienieWierszField;
            }
            set
            {
                this.zamowienieWierszField = value;
            }
        }
    }

#pragma warning restore 1591
}
