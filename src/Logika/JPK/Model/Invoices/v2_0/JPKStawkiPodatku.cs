namespace magazyn.Logika.JPK.Model.Invoices.v2_0 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2019/03/21/03211/")]
    public partial class JPKStawkiPodatku {
        
        private decimal stawka1Field;
        
        private decimal stawka2Field;
        
        private decimal stawka3Field;
        
        private decimal stawka4Field;
        
        private decimal stawka5Field;

        public JPKStawkiPodatku() {
            this.stawka1Field = 0.23M;
            this.stawka2Field = 0.08M;
            this.stawka3Field = 0.05M;
            this.stawka4Field = 0.00M;
            this.stawka5Field = 0.00M;
        }

        public decimal Stawka1 {
            get {
                return this.stawka1Field;
            }
            set {
                this.stawka1Field = value;
            }
        }
        
        public decimal Stawka2 {
            get {
                return this.stawka2Field;
            }
            set {
                this.stawka2Field = value;
            }
        }
        
        public decimal Stawka3 {
            get {
                return this.stawka3Field;
            }
            set {
                this.stawka3Field = value;
            }
        }
        
        public decimal Stawka4 {
            get {
                return this.stawka4Field;
            }
            set {
                this.stawka4Field = value;
            }
        }
        
        public decimal Stawka5 {
            get {
                return this.stawka5Field;
            }
            set {
                this.stawka5Field = value;
            }
        }
    }
}
