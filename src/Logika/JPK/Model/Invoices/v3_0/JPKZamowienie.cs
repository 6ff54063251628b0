namespace magazyn.Logika.JPK.Model.Invoices.v3_0 {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2019/09/27/09271/")]
    public class JPKZamowienie {
        
        private string p_2AZField;

        private decimal wartoscZamowieniaField;
        
        private JPKZamowienieZamowienieWiersz[] zamowienieWierszField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_2AZ {
            get {
                return this.p_2AZField;
            }
            set {
                this.p_2AZField = value;
            }
        }
        
        public decimal WartoscZamowienia {
            get {
                return this.wartoscZamowieniaField;
            }
            set {
                this.wartoscZamowieniaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ZamowienieWiersz")]
        public JPKZamowienieZamowienieWiersz[] ZamowienieWiersz {
            get {
                return this.zamowienieWierszField;
            }
            set {
                this.zamowienieWierszField = value;
            }
        }
    }
}
