namespace magazyn.Logika.JPK.Model.Invoices.v3_0
{
    using magazyn.Logika.JPK.Model.Enums.v2_0;


    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2019/09/27/09271/")]
    public class JPKFakturaWiersz : magazyn.Logika.JPK.Model.Interfaces.IJPKFakturaWiersz
    {

        private string p_2BField;

        private string p_7Field;

        private string p_8AField;

        private decimal p_8BField;

        private bool p_8BFieldSpecified;

        private decimal p_9AField;

        private bool p_9AFieldSpecified;

        private decimal p_9BField;

        private bool p_9BFieldSpecified;

        private decimal p_10Field;

        private bool p_10FieldSpecified;

        private decimal p_11Field;

        private bool p_11FieldSpecified;

        private decimal p_11AField;

        private bool p_11AFieldSpecified;

        private JPKFakturaWierszP_12 p_12Field;

        private bool p_12FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string P_2B
        {
            get
            {
                return this.p_2BField;
            }
            set
            {
                this.p_2BField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string P_7
        {
            get
            {
                return this.p_7Field;
            }
            set
            {
                this.p_7Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string P_8A
        {
            get
            {
                return this.p_8AField;
            }
            set
            {
                this.p_8AField = value;
            }
        }

        public decimal P_8B
        {
            get
            {
                return this.p_8BField;
            }
            set
            {
                this.p_8BField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_8BSpecified
        {
            get
            {
                return this.p_8BFieldSpecified;
            }
            set
            {
                this.p_8BFieldSpecified = value;
            }
        }

        public decimal P_9A
        {
            get
            {
                return this.p_9AField;
            }
            set
            {
                this.p_9AField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_9ASpecified
        {
            get
            {
                return this.p_9AFieldSpecified;
            }
            set
            {
                this.p_9AFieldSpecified = value;
            }
        }

        public decimal P_9B
        {
            get
            {
                return this.p_9BField;
            }
            set
            {
                this.p_9BField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_9BSpecified
        {
            get
            {
                return this.p_9BFieldSpecified;
            }
            set
            {
                this.p_9BFieldSpecified = value;
            }
        }

        public decimal P_10
        {
            get
            {
                return this.p_10Field;
            }
            set
            {
                this.p_10Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_10Specified
        {
            get
            {
                return this.p_10FieldSpecified;
            }
            set
            {
                this.p_10FieldSpecified = value;
            }
        }

        public decimal P_11
        {
            get
            {
                return this.p_11Field;
            }
            set
            {
                this.p_11Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_11Specified
        {
            get
            {
                return this.p_11FieldSpecified;
            }
            set
            {
                this.p_11FieldSpecified = value;
            }
        }

        public decimal P_11A
        {
            get
            {
                return this.p_11AField;
            }
            set
            {
                this.p_11AField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_11ASpecified
        {
            get
            {
                return this.p_11AFieldSpecified;
            }
            set
            {
                this.p_11AFieldSpecified = value;
            }
        }

        public JPKFakturaWierszP_12 P_12
        {
            get
            {
                return this.p_12Field;
            }
            set
            {
                this.p_12Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_12Specified
        {
            get
            {
                return this.p_12FieldSpecified;
            }
            set
            {
                this.p_12FieldSpecified = value;
            }
        }
    }
}
