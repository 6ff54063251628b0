namespace magazyn.Logika.JPK.Model.Invoices.v2_0 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2019/03/21/03211/")]
    public partial class JPKFaktura : magazyn.Logika.JPK.Model.Interfaces.IJPKFakturaOld, magazyn.Logika.JPK.Model.Interfaces.IJPKFaktura {
        
        private System.DateTime p_1Field;
        
        private string p_2AField;
        
        private string p_3AField;
        
        private string p_3BField;
        
        private string p_3CField;
        
        private string p_3DField;
        
        private magazyn.Logika.JPK.Model.Enums.v2_0.MSCountryCode_Type p_4AField;
        
        private bool p_4AFieldSpecified;
        
        private string p_4BField;
        
        private magazyn.Logika.JPK.Model.Enums.v2_0.MSCountryCode_Type p_5AField;
        
        private bool p_5AFieldSpecified;
        
        private string p_5BField;
        
        private System.DateTime p_6Field;
        
        private bool p_6FieldSpecified;
        
        private decimal p_13_1Field;
        
        private decimal p_14_1Field;
        
        private decimal p_13_2Field;
        
        private decimal p_14_2Field;
        
        private decimal p_13_3Field;
        
        private decimal p_14_3Field;
        
        private decimal p_13_4Field;
        
        private decimal p_14_4Field;
        
        private decimal p_13_5Field;
        
        private decimal p_14_5Field;
        
        private decimal p_13_6Field;
        
        private bool p_13_6FieldSpecified;
        
        private decimal p_13_7Field;
        
        private bool p_13_7FieldSpecified;
        
        private decimal p_15Field;
        
        private bool p_16Field;
        
        private bool p_17Field;
        
        private bool p_18Field;
        
        private bool p_19Field;
        
        private string p_19AField;
        
        private string p_19BField;
        
        private string p_19CField;
        
        private bool p_20Field;
        
        private string p_20AField;
        
        private string p_20BField;
        
        private bool p_21Field;
        
        private string p_21AField;
        
        private string p_21BField;
        
        private string p_21CField;
        
        private System.DateTime p_22AField;
        
        private string p_22BField;
        
        private string p_22CField;
        
        private bool p_23Field;
        
        private bool p_106E_2Field;
        
        private bool p_106E_3Field;
        
        private string p_106E_3AField;
        
        private JPKFakturaRodzajFaktury rodzajFakturyField;
        
        private string przyczynaKorektyField;
        
        private string nrFaKorygowanejField;
        
        private string okresFaKorygowanejField;
        
        private decimal zALZaplataField;
        
        private decimal zALPodatekField;
        
        private string typField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime P_1 {
            get {
                return this.p_1Field;
            }
            set {
                this.p_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_2A {
            get {
                return this.p_2AField;
            }
            set {
                this.p_2AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_3A {
            get {
                return this.p_3AField;
            }
            set {
                this.p_3AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_3B {
            get {
                return this.p_3BField;
            }
            set {
                this.p_3BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_3C {
            get {
                return this.p_3CField;
            }
            set {
                this.p_3CField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_3D {
            get {
                return this.p_3DField;
            }
            set {
                this.p_3DField = value;
            }
        }
        
        public magazyn.Logika.JPK.Model.Enums.v2_0.MSCountryCode_Type P_4A {
            get {
                return this.p_4AField;
            }
            set {
                this.p_4AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_4ASpecified {
            get {
                return this.p_4AFieldSpecified;
            }
            set {
                this.p_4AFieldSpecified = value;
            }
        }
        
        public string P_4B {
            get {
                return this.p_4BField;
            }
            set {
                this.p_4BField = value;
            }
        }
        
        public magazyn.Logika.JPK.Model.Enums.v2_0.MSCountryCode_Type P_5A {
            get {
                return this.p_5AField;
            }
            set {
                this.p_5AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_5ASpecified {
            get {
                return this.p_5AFieldSpecified;
            }
            set {
                this.p_5AFieldSpecified = value;
            }
        }
        
        public string P_5B {
            get {
                return this.p_5BField;
            }
            set {
                this.p_5BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime P_6 {
            get {
                return this.p_6Field;
            }
            set {
                this.p_6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_6Specified {
            get {
                return this.p_6FieldSpecified;
            }
            set {
                this.p_6FieldSpecified = value;
            }
        }
        
        public decimal P_13_1 {
            get {
                return this.p_13_1Field;
            }
            set {
                this.p_13_1Field = value;
            }
        }
        
        public decimal P_14_1 {
            get {
                return this.p_14_1Field;
            }
            set {
                this.p_14_1Field = value;
            }
        }
        
        public decimal P_13_2 {
            get {
                return this.p_13_2Field;
            }
            set {
                this.p_13_2Field = value;
            }
        }
        
        public decimal P_14_2 {
            get {
                return this.p_14_2Field;
            }
            set {
                this.p_14_2Field = value;
            }
        }
        
        public decimal P_13_3 {
            get {
                return this.p_13_3Field;
            }
            set {
                this.p_13_3Field = value;
            }
        }
        
        public decimal P_14_3 {
            get {
                return this.p_14_3Field;
            }
            set {
                this.p_14_3Field = value;
            }
        }
        
        public decimal P_13_4 {
            get {
                return this.p_13_4Field;
            }
            set {
                this.p_13_4Field = value;
            }
        }
        
        public decimal P_14_4 {
            get {
                return this.p_14_4Field;
            }
            set {
                this.p_14_4Field = value;
            }
        }
        
        public decimal P_13_5 {
            get {
                return this.p_13_5Field;
            }
            set {
                this.p_13_5Field = value;
            }
        }
        
        public decimal P_14_5 {
            get {
                return this.p_14_5Field;
            }
            set {
                this.p_14_5Field = value;
            }
        }
        
        public decimal P_13_6 {
            get {
                return this.p_13_6Field;
            }
            set {
                this.p_13_6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_6Specified {
            get {
                return this.p_13_6FieldSpecified;
            }
            set {
                this.p_13_6FieldSpecified = value;
            }
        }
        
        public decimal P_13_7 {
            get {
                return this.p_13_7Field;
            }
            set {
                this.p_13_7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_7Specified {
            get {
                return this.p_13_7FieldSpecified;
            }
            set {
                this.p_13_7FieldSpecified = value;
            }
        }
        
        public decimal P_15 {
            get {
                return this.p_15Field;
            }
            set {
                this.p_15Field = value;
            }
        }
        
        public bool P_16 {
            get {
                return this.p_16Field;
            }
            set {
                this.p_16Field = value;
            }
        }
        
        public bool P_17 {
            get {
                return this.p_17Field;
            }
            set {
                this.p_17Field = value;
            }
        }
        
        public bool P_18 {
            get {
                return this.p_18Field;
            }
            set {
                this.p_18Field = value;
            }
        }
        
        public bool P_19 {
            get {
                return this.p_19Field;
            }
            set {
                this.p_19Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        [System.ComponentModel.DefaultValueAttribute("false")]
        public string P_19A {
            get {
                return this.p_19AField;
            }
            set {
                this.p_19AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        [System.ComponentModel.DefaultValueAttribute("false")]
        public string P_19B {
            get {
                return this.p_19BField;
            }
            set {
                this.p_19BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        [System.ComponentModel.DefaultValueAttribute("false")]
        public string P_19C {
            get {
                return this.p_19CField;
            }
            set {
                this.p_19CField = value;
            }
        }
        
        public bool P_20 {
            get {
                return this.p_20Field;
            }
            set {
                this.p_20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_20A {
            get {
                return this.p_20AField;
            }
            set {
                this.p_20AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_20B {
            get {
                return this.p_20BField;
            }
            set {
                this.p_20BField = value;
            }
        }
        
        public bool P_21 {
            get {
                return this.p_21Field;
            }
            set {
                this.p_21Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        [System.ComponentModel.DefaultValueAttribute("false")]
        public string P_21A {
            get {
                return this.p_21AField;
            }
            set {
                this.p_21AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        [System.ComponentModel.DefaultValueAttribute("false")]
        public string P_21B {
            get {
                return this.p_21BField;
            }
            set {
                this.p_21BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        [System.ComponentModel.DefaultValueAttribute("false")]
        public string P_21C {
            get {
                return this.p_21CField;
            }
            set {
                this.p_21CField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime P_22A {
            get {
                return this.p_22AField;
            }
            set {
                this.p_22AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_22B {
            get {
                return this.p_22BField;
            }
            set {
                this.p_22BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_22C {
            get {
                return this.p_22CField;
            }
            set {
                this.p_22CField = value;
            }
        }
        
        public bool P_23 {
            get {
                return this.p_23Field;
            }
            set {
                this.p_23Field = value;
            }
        }
        
        public bool P_106E_2 {
            get {
                return this.p_106E_2Field;
            }
            set {
                this.p_106E_2Field = value;
            }
        }
        
        public bool P_106E_3 {
            get {
                return this.p_106E_3Field;
            }
            set {
                this.p_106E_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        [System.ComponentModel.DefaultValueAttribute("false")]
        public string P_106E_3A {
            get {
                return this.p_106E_3AField;
            }
            set {
                this.p_106E_3AField = value;
            }
        }
        
        public JPKFakturaRodzajFaktury RodzajFaktury {
            get {
                return this.rodzajFakturyField;
            }
            set {
                this.rodzajFakturyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PrzyczynaKorekty {
            get {
                return this.przyczynaKorektyField;
            }
            set {
                this.przyczynaKorektyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NrFaKorygowanej {
            get {
                return this.nrFaKorygowanejField;
            }
            set {
                this.nrFaKorygowanejField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string OkresFaKorygowanej {
            get {
                return this.okresFaKorygowanejField;
            }
            set {
                this.okresFaKorygowanejField = value;
            }
        }
        
        public decimal ZALZaplata {
            get {
                return this.zALZaplataField;
            }
            set {
                this.zALZaplataField = value;
            }
        }
        
        public decimal ZALPodatek {
            get {
                return this.zALPodatekField;
            }
            set {
                this.zALPodatekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string typ {
            get {
                return this.typField;
            }
            set {
                this.typField = value;
            }
        }

        public JPKFaktura()
        {
            p_16Field = false;
            p_17Field = false;
            p_18Field = false;
            p_19Field = false;
            p_19AField = "false";
            p_19BField = "false";
            p_19CField = "false";
            p_20Field = false;
            p_21Field = false;
            p_21AField = "false";
            p_21BField = "false";
            p_21CField = "false";
            p_23Field = false;
            p_106E_2Field = false;
            p_106E_3Field = false;
            p_106E_3AField = "false";
            typField = "G";
        }
    }
}
