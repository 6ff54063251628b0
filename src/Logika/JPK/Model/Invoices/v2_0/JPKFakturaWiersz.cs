using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Enums.v2_0;
using magazyn.Logika.JPK.Model.Interfaces;

namespace magazyn.Logika.JPK.Model.Invoices.v2_0
{
    [GeneratedCode("xsd", "2.0.50727.42")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2019/03/21/03211/")]
    public class JPKFakturaWiersz : IJPKFakturaWiersz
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
        private string typField;

        public JPKFakturaWiersz()
        {
            this.typField = "G";
        }

        [XmlElement(DataType="token")]
        public string P_2B
        {
            get { return this.p_2BField; }
            set { this.p_2BField = value; }
        }

        [XmlElement(DataType="token")]
        public string P_7
        {
            get { return this.p_7Field; }
            set { this.p_7Field = value; }
        }

        [XmlElement(DataType="token")]
        public string P_8A
        {
            get { return this.p_8AField; }
            set { this.p_8AField = value; }
        }

        public decimal P_8B
        {
            get { return this.p_8BField; }
            set { this.p_8BField = value; }
        }

        [XmlIgnore]
        public bool P_8BSpecified
        {
            get { return this.p_8BFieldSpecified; }
            set { this.p_8BFieldSpecified = value; }
        }

        public decimal P_9A
        {
            get { return this.p_9AField; }
            set { this.p_9AField = value; }
        }

        [XmlIgnore]
        public bool P_9ASpecified
        {
            get { return this.p_9AFieldSpecified; }
            set { this.p_9AFieldSpecified = value; }
        }

        public decimal P_9B
        {
            get { return this.p_9BField; }
            set { this.p_9BField = value; }
        }

        [XmlIgnore]
        public bool P_9BSpecified
        {
            get { return this.p_9BFieldSpecified; }
            set { this.p_9BFieldSpecified = value; }
        }

        public decimal P_10
        {
            get { return this.p_10Field; }
            set { this.p_10Field = value; }
        }

        [XmlIgnore]
        public bool P_10Specified
        {
            get { return this.p_10FieldSpecified; }
            set { this.p_10FieldSpecified = value; }
        }

        public decimal P_11
        {
            get { return this.p_11Field; }
            set { this.p_11Field = value; }
        }

        [XmlIgnore]
        public bool P_11Specified
        {
            get { return this.p_11FieldSpecified; }
            set { this.p_11FieldSpecified = value; }
        }

        public decimal P_11A
        {
            get { return this.p_11AField; }
            set { this.p_11AField = value; }
        }

        [XmlIgnore]
        public bool P_11ASpecified
        {
            get { return this.p_11AFieldSpecified; }
            set { this.p_11AFieldSpecified = value; }
        }

        public JPKFakturaWierszP_12 P_12
        {
            get { return this.p_12Field; }
            set { this.p_12Field = value; }
        }

        [XmlIgnore]
        public bool P_12Specified
        {
            get { return this.p_12FieldSpecified; }
            set { this.p_12FieldSpecified = value; }
        }

        [XmlAttribute]
        public string typ
        {
            get { return this.typField; }
            set { this.typField = value; }
        }
    }
}
