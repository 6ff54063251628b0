using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public class JPKDeklaracjaPozycjeSzczegolowe
    {
        private string p_10Field;
        private string p_11Field;
        private string p_12Field;
        private string p_13Field;
        private string p_14Field;
        private string p_15Field;
        private string p_16Field;
        private string p_17Field;
        private string p_18Field;
        private string p_19Field;
        private string p_20Field;
        private string p_21Field;
        private string p_22Field;
        private string p_23Field;
        private string p_24Field;
        private string p_25Field;
        private string p_26Field;
        private string p_27Field;
        private string p_28Field;
        private string p_29Field;
        private string p_30Field;
        private string p_31Field;
        private string p_32Field;
        private string p_33Field;
        private string p_34Field;
        private string p_35Field;
        private string p_36Field;
        private string p_37Field;
        private string p_38Field;
        private string p_39Field;
        private string p_40Field;
        private string p_41Field;
        private string p_42Field;
        private string p_43Field;
        private string p_44Field;
        private string p_45Field;
        private string p_46Field;
        private string p_47Field;
        private string p_48Field;
        private string p_49Field;
        private string p_50Field;
        private string p_51Field;
        private string p_52Field;
        private string p_53Field;
        private string p_54Field;
        private sbyte p_57Field;
        private bool p_57FieldSpecified;
        private sbyte p_58Field;
        private bool p_58FieldSpecified;
        private sbyte p_59Field;
        private bool p_59FieldSpecified;
        private string p_60Field;
        private string p_61Field;
        private string p_62Field;
        private sbyte p_63Field;
        private bool p_63FieldSpecified;
        private sbyte p_64Field;
        private bool p_64FieldSpecified;
        private sbyte p_65Field;
        private bool p_65FieldSpecified;
        private sbyte p_66Field;
        private bool p_66FieldSpecified;
        private sbyte p_67Field;
        private bool p_67FieldSpecified;
        private string p_68Field;
        private string p_69Field;
        private string p_ORDZUField;
        private sbyte itemField;
        private bool itemFieldSpecified;
        private ItemChoiceType itemElementNameField;

        [XmlElement(DataType = "integer")]
        public string P_10
        {
            get { return this.p_10Field; }
            set { this.p_10Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_11
        {
            get { return this.p_11Field; }
            set { this.p_11Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_12
        {
            get { return this.p_12Field; }
            set { this.p_12Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_13
        {
            get { return this.p_13Field; }
            set { this.p_13Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_14
        {
            get { return this.p_14Field; }
            set { this.p_14Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_15
        {
            get { return this.p_15Field; }
            set { this.p_15Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_16
        {
            get { return this.p_16Field; }
            set { this.p_16Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_17
        {
            get { return this.p_17Field; }
            set { this.p_17Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_18
        {
            get { return this.p_18Field; }
            set { this.p_18Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_19
        {
            get { return this.p_19Field; }
            set { this.p_19Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_20
        {
            get { return this.p_20Field; }
            set { this.p_20Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_21
        {
            get { return this.p_21Field; }
            set { this.p_21Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_22
        {
            get { return this.p_22Field; }
            set { this.p_22Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_23
        {
            get { return this.p_23Field; }
            set { this.p_23Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_24
        {
            get { return this.p_24Field; }
            set { this.p_24Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_25
        {
            get { return this.p_25Field; }
            set { this.p_25Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_26
        {
            get { return this.p_26Field; }
            set { this.p_26Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_27
        {
            get { return this.p_27Field; }
            set { this.p_27Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_28
        {
            get { return this.p_28Field; }
            set { this.p_28Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_29
        {
            get { return this.p_29Field; }
            set { this.p_29Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_30
        {
            get { return this.p_30Field; }
            set { this.p_30Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_31
        {
            get { return this.p_31Field; }
            set { this.p_31Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_32
        {
            get { return this.p_32Field; }
            set { this.p_32Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_33
        {
            get { return this.p_33Field; }
            set { this.p_33Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_34
        {
            get { return this.p_34Field; }
            set { this.p_34Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_35
        {
            get { return this.p_35Field; }
            set { this.p_35Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_36
        {
            get { return this.p_36Field; }
            set { this.p_36Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_37
        {
            get { return this.p_37Field; }
            set { this.p_37Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_38
        {
            get { return this.p_38Field; }
            set { this.p_38Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_39
        {
            get { return this.p_39Field; }
            set { this.p_39Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_40
        {
            get { return this.p_40Field; }
            set { this.p_40Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_41
        {
            get { return this.p_41Field; }
            set { this.p_41Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_42
        {
            get { return this.p_42Field; }
            set { this.p_42Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_43
        {
            get { return this.p_43Field; }
            set { this.p_43Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_44
        {
            get { return this.p_44Field; }
            set { this.p_44Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_45
        {
            get { return this.p_45Field; }
            set { this.p_45Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_46
        {
            get { return this.p_46Field; }
            set { this.p_46Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_47
        {
            get { return this.p_47Field; }
            set { this.p_47Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_48
        {
            get { return this.p_48Field; }
            set { this.p_48Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_49
        {
            get { return this.p_49Field; }
            set { this.p_49Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_50
        {
            get { return this.p_50Field; }
            set { this.p_50Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_51
        {
            get { return this.p_51Field; }
            set { this.p_51Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_52
        {
            get { return this.p_52Field; }
            set { this.p_52Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_53
        {
            get { return this.p_53Field; }
            set { this.p_53Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_54
        {
            get { return this.p_54Field; }
            set { this.p_54Field = value; }
        }

        [XmlElement("P_540", typeof(sbyte))]
        [XmlElement("P_55", typeof(sbyte))]
        [XmlElement("P_56", typeof(sbyte))]
        [XmlElement("P_560", typeof(sbyte))]
        [XmlChoiceIdentifier("ItemElementName")]
        public sbyte Item
        {
            get { return this.itemField; }
            set { this.itemField = value; }
        }

        [XmlIgnore]
        public bool ItemSpecified
        {
            get { return this.itemFieldSpecified; }
            set { this.itemFieldSpecified = value; }
        }

        [XmlIgnore]
        public ItemChoiceType ItemElementName
        {
            get { return this.itemElementNameField; }
            set { this.itemElementNameField = value; }
        }


        public sbyte P_57
        {
            get { return this.p_57Field; }
            set { this.p_57Field = value; }
        }

        [XmlIgnore]
        public bool P_57Specified
        {
            get { return this.p_57FieldSpecified; }
            set { this.p_57FieldSpecified = value; }
        }

        public sbyte P_58
        {
            get { return this.p_58Field; }
            set { this.p_58Field = value; }
        }

        [XmlIgnore]
        public bool P_58Specified
        {
            get { return this.p_58FieldSpecified; }
            set { this.p_58FieldSpecified = value; }
        }

        public sbyte P_59
        {
            get { return this.p_59Field; }
            set { this.p_59Field = value; }
        }

        [XmlIgnore]
        public bool P_59Specified
        {
            get { return this.p_59FieldSpecified; }
            set { this.p_59FieldSpecified = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_60
        {
            get { return this.p_60Field; }
            set { this.p_60Field = value; }
        }

        [XmlElement(DataType = "token")]
        public string P_61
        {
            get { return this.p_61Field; }
            set { this.p_61Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_62
        {
            get { return this.p_62Field; }
            set { this.p_62Field = value; }
        }

        public sbyte P_63
        {
            get { return this.p_63Field; }
            set { this.p_63Field = value; }
        }

        [XmlIgnore]
        public bool P_63Specified
        {
            get { return this.p_63FieldSpecified; }
            set { this.p_63FieldSpecified = value; }
        }

        public sbyte P_64
        {
            get { return this.p_64Field; }
            set { this.p_64Field = value; }
        }

        [XmlIgnore]
        public bool P_64Specified
        {
            get { return this.p_64FieldSpecified; }
            set { this.p_64FieldSpecified = value; }
        }

        public sbyte P_65
        {
            get { return this.p_65Field; }
            set { this.p_65Field = value; }
        }

        [XmlIgnore]
        public bool P_65Specified
        {
            get { return this.p_65FieldSpecified; }
            set { this.p_65FieldSpecified = value; }
        }

        public sbyte P_66
        {
            get { return this.p_66Field; }
            set { this.p_66Field = value; }
        }

        [XmlIgnore]
        public bool P_66Specified
        {
            get { return this.p_66FieldSpecified; }
            set { this.p_66FieldSpecified = value; }
        }

        public sbyte P_67
        {
            get { return this.p_67Field; }
            set { this.p_67Field = value; }
        }

        [XmlIgnore]
        public bool P_67Specified
        {
            get { return this.p_67FieldSpecified; }
            set { this.p_67FieldSpecified = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_68
        {
            get { return this.p_68Field; }
            set { this.p_68Field = value; }
        }

        [XmlElement(DataType = "integer")]
        public string P_69
        {
            get { return this.p_69Field; }
            set { this.p_69Field = value; }
        }

        [XmlElement(DataType = "token")]
        public string P_ORDZU
        {
            get { return this.p_ORDZUField; }
            set { this.p_ORDZUField = value; }
        }
    }
}
