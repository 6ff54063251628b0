namespace magazyn.Logika.JPK.Model.Invoices.v2_0 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2019/03/21/03211/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://jpk.mf.gov.pl/wzor/2019/03/21/03211/", IsNullable=false)]
    public partial class JPK : magazyn.Logika.JPK.Model.Interfaces.IJPK {
        
        private JPKNaglowek naglowekField;
        
        private JPKPodmiot1 podmiot1Field;
        
        private JPKFaktura[] fakturaField;
        
        private JPKFakturaCtrl fakturaCtrlField;
        
        private JPKStawkiPodatku stawkiPodatkuField;
        
        private JPKFakturaWiersz[] fakturaWierszField;
        
        private JPKFakturaWierszCtrl fakturaWierszCtrlField;

        public JPKNaglowek Naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }
        
        public JPKPodmiot1 Podmiot1 {
            get {
                return this.podmiot1Field;
            }
            set {
                this.podmiot1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Faktura")]
        public JPKFaktura[] Faktura {
            get {
                return this.fakturaField;
            }
            set {
                this.fakturaField = value;
            }
        }
        
        public JPKFakturaCtrl FakturaCtrl {
            get {
                return this.fakturaCtrlField;
            }
            set {
                this.fakturaCtrlField = value;
            }
        }
        
        public JPKStawkiPodatku StawkiPodatku {
            get {
                return this.stawkiPodatkuField;
            }
            set {
                this.stawkiPodatkuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FakturaWiersz")]
        public JPKFakturaWiersz[] FakturaWiersz {
            get {
                return this.fakturaWierszField;
            }
            set {
                this.fakturaWierszField = value;
            }
        }
        
        public JPKFakturaWierszCtrl FakturaWierszCtrl {
            get {
                return this.fakturaWierszCtrlField;
            }
            set {
                this.fakturaWierszCtrlField = value;
            }
        }
    }
}
