using System;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Interfaces;

namespace magazyn.Logika.JPK.Model.Invoices.v3_0
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2019/09/27/09271/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://jpk.mf.gov.pl/wzor/2019/09/27/09271/", IsNullable=false)]
    public class JPK : IJPK
    {
        
        private JPKNaglowek naglowekField;
        
        private JPKPodmiot1 podmiot1Field;
        
        private JPKFaktura[] fakturaField;
        
        private JPKFakturaCtrl fakturaCtrlField;
        
        private JPKFakturaWiersz[] fakturaWierszField;
        
        private JPKFakturaWierszCtrl fakturaWierszCtrlField;
        
        private JPKZamowienie[] zamowienieField;
        
        private JPKZamowienieCtrl zamowienieCtrlField;
        
        public JPKNaglowek Naglowek
        {
            get
            {
                return this.naglowekField;
            }
            set
            {
                this.naglowekField = value;
            }
        }
        
        public JPKPodmiot1 Podmiot1
        {
            get
            {
                return this.podmiot1Field;
            }
            set
            {
                this.podmiot1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Faktura")]
        public JPKFaktura[] Faktura
        {
            get
            {
                return this.fakturaField;
            }
            set
            {
                this.fakturaField = value;
            }
        }
        
        public JPKFakturaCtrl FakturaCtrl
        {
            get
            {
                return this.fakturaCtrlField;
            }
            set
            {
                this.fakturaCtrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FakturaWiersz")]
        public JPKFakturaWiersz[] FakturaWiersz
        {
            get
            {
                return this.fakturaWierszField;
            }
            set
            {
                this.fakturaWierszField = value;
            }
        }
        
        public JPKFakturaWierszCtrl FakturaWierszCtrl
        {
            get
            {
                return this.fakturaWierszCtrlField;
            }
            set
            {
                this.fakturaWierszCtrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Zamowienie")]
        public JPKZamowienie[] Zamowienie
        {
            get
            {
                return this.zamowienieField;
            }
            set
            {
                this.zamowienieField = value;
            }
        }
        
        public JPKZamowienieCtrl ZamowienieCtrl
        {
            get
            {
                return this.zamowienieCtrlField;
            }
            set
            {
                this.zamowienieCtrlField = value;
            }
        }
    }
}
