using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Vat.Base;
using magazyn.Logika.JPK.Model.Vat.Commons;

namespace magazyn.Logika.JPK.Model.Vat.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public class JPKEwidencjaSprzedazWiersz : IJPKEwidencjaSprzedazWiersz
    {
        private string lpSprzedazyField;
        private string kodKrajuNadaniaTINField;
        private string nrKontrahentaField;
        private string nazwaKontrahentaField;
        private string dowodSprzedazyField;
        private DateTime dataWystawieniaField;
        private DateTime dataSprzedazyField;
        private bool dataSprzedazyFieldSpecified;
        private TDowoduSprzedazy typDokumentuField;
        private bool typDokumentuFieldSpecified;
        private sbyte gTU_01Field;
        private bool gTU_01FieldSpecified;
        private sbyte gTU_02Field;
        private bool gTU_02FieldSpecified;
        private sbyte gTU_03Field;
        private bool gTU_03FieldSpecified;
        private sbyte gTU_04Field;
        private bool gTU_04FieldSpecified;
        private sbyte gTU_05Field;
        private bool gTU_05FieldSpecified;
        private sbyte gTU_06Field;
        private bool gTU_06FieldSpecified;
        private sbyte gTU_07Field;
        private bool gTU_07FieldSpecified;
        private sbyte gTU_08Field;
        private bool gTU_08FieldSpecified;
        private sbyte gTU_09Field;
        private bool gTU_09FieldSpecified;
        private sbyte gTU_10Field;
        private bool gTU_10FieldSpecified;
        private sbyte gTU_11Field;
        private bool gTU_11FieldSpecified;
        private sbyte gTU_12Field;
        private bool gTU_12FieldSpecified;
        private sbyte gTU_13Field;
        private bool gTU_13FieldSpecified;
        private sbyte wSTO_EEField;
        private bool wSTO_EEFieldSpecified;
        private sbyte iEDField;
        private bool iEDFieldSpecified;
        private sbyte tPField;
        private bool tPFieldSpecified;
        private sbyte tT_WNTField;
        private bool tT_WNTFieldSpecified;
        private sbyte tT_DField;
        private bool tT_DFieldSpecified;
        private sbyte mR_TField;
        private bool mR_TFieldSpecified;
        private sbyte mR_UZField;
        private bool mR_UZFieldSpecified;
        private sbyte i_42Field;
        private bool i_42FieldSpecified;
        private sbyte i_63Field;
        private bool i_63FieldSpecified;
        private sbyte b_SPVField;
        private bool b_SPVFieldSpecified;
        private sbyte b_SPV_DOSTAWAField;
        private bool b_SPV_DOSTAWAFieldSpecified;
        private sbyte b_MPV_PROWIZJAField;
        private bool b_MPV_PROWIZJAFieldSpecified;
        private sbyte korektaPodstawyOpodtField;
        private bool korektaPodstawyOpodtFieldSpecified;

        private DateTime itemField;
        private bool itemFieldSpecified;
        private ItemChoiceType1 itemElementNameField;
        private decimal k_10Field;
        private bool k_10FieldSpecified;
        private decimal k_11Field;
        private bool k_11FieldSpecified;
        private decimal k_12Field;
        private bool k_12FieldSpecified;
        private decimal k_13Field;
        private bool k_13FieldSpecified;
        private decimal k_14Field;
        private bool k_14FieldSpecified;
        private decimal k_15Field;
        private decimal k_16Field;
        private decimal k_17Field;
        private decimal k_18Field;
        private decimal k_19Field;
        private decimal k_20Field;
        private decimal k_21Field;
        private bool k_21FieldSpecified;
        private decimal k_22Field;
        private bool k_22FieldSpecified;
        private decimal k_23Field;
        private decimal k_24Field;
        private decimal k_25Field;
        private decimal k_26Field;
        private decimal k_27Field;
        private decimal k_28Field;
        private decimal k_29Field;
        private decimal k_30Field;
        private decimal k_31Field;
        private decimal k_32Field;
        private decimal k_33Field;
        private bool k_33FieldSpecified;
        private decimal k_34Field;
        private bool k_34FieldSpecified;
        private decimal k_35Field;
        private bool k_35FieldSpecified;
        private decimal k_36Field;
        private bool k_36FieldSpecified;
        private decimal sprzedazVAT_MarzaField;
        private bool sprzedazVAT_MarzaFieldSpecified;
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LpSprzedazy
        {
            get { return this.lpSprzedazyField; }
            set { this.lpSprzedazyField = value; }
        }

        public string KodKrajuNadaniaTIN
        {
            get { return this.kodKrajuNadaniaTINField; }
            set { this.kodKrajuNadaniaTINField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NrKontrahenta
        {
            get { return this.nrKontrahentaField; }
            set { this.nrKontrahentaField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NazwaKontrahenta
        {
            get { return this.nazwaKontrahentaField; }
            set { this.nazwaKontrahentaField = value; }
        }

        [XmlElement(DataType = "token")]
        public string DowodSprzedazy
        {
            get { return this.dowodSprzedazyField; }
            set { this.dowodSprzedazyField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataWystawienia
        {
            get { return this.dataWystawieniaField; }
            set { this.dataWystawieniaField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataSprzedazy
        {
            get { return this.dataSprzedazyField; }
            set { this.dataSprzedazyField = value; }
        }

        [XmlIgnore]
        public bool DataSprzedazySpecified
        {
            get { return this.dataSprzedazyFieldSpecified; }
            set { this.dataSprzedazyFieldSpecified = value; }
        }

        public TDowoduSprzedazy TypDokumentu
        {
            get { return this.typDokumentuField; }
            set { this.typDokumentuField = value; }
        }

        [XmlIgnore]
        public bool TypDokumentuSpecified
        {
            get { return this.typDokumentuFieldSpecified; }
            set { this.typDokumentuFieldSpecified = value; }
        }

        public sbyte GTU_01
        {
            get { return this.gTU_01Field; }
            set { this.gTU_01Field = value; }
        }

        [XmlIgnore]
        public bool GTU_01Specified
        {
            get { return this.gTU_01FieldSpecified; }
            set { this.gTU_01FieldSpecified = value; }
        }

        public sbyte GTU_02
        {
            get { return this.gTU_02Field; }
            set { this.gTU_02Field = value; }
        }

        [XmlIgnore]
        public bool GTU_02Specified
        {
            get { return this.gTU_02FieldSpecified; }
            set { this.gTU_02FieldSpecified = value; }
        }

        public sbyte GTU_03
        {
            get { return this.gTU_03Field; }
            set { this.gTU_03Field = value; }
        }

        [XmlIgnore]
        public bool GTU_03Specified
        {
            get { return this.gTU_03FieldSpecified; }
            set { this.gTU_03FieldSpecified = value; }
        }

        public sbyte GTU_04
        {
            get { return this.gTU_04Field; }
            set { this.gTU_04Field = value; }
        }

        [XmlIgnore]
        public bool GTU_04Specified
        {
            get { return this.gTU_04FieldSpecified; }
            set { this.gTU_04FieldSpecified = value; }
        }

        public sbyte GTU_05
        {
            get { return this.gTU_05Field; }
            set { this.gTU_05Field = value; }
        }

        [XmlIgnore]
        public bool GTU_05Specified
        {
            get { return this.gTU_05FieldSpecified; }
            set { this.gTU_05FieldSpecified = value; }
        }

        public sbyte GTU_06
        {
            get { return this.gTU_06Field; }
            set { this.gTU_06Field = value; }
        }

        [XmlIgnore]
        public bool GTU_06Specified
        {
            get { return this.gTU_06FieldSpecified; }
            set { this.gTU_06FieldSpecified = value; }
        }

        public sbyte GTU_07
        {
            get { return this.gTU_07Field; }
            set { this.gTU_07Field = value; }
        }

        [XmlIgnore]
        public bool GTU_07Specified
        {
            get { return this.gTU_07FieldSpecified; }
            set { this.gTU_07FieldSpecified = value; }
        }

        public sbyte GTU_08
        {
            get { return this.gTU_08Field; }
            set { this.gTU_08Field = value; }
        }

        [XmlIgnore]
        public bool GTU_08Specified
        {
            get { return this.gTU_08FieldSpecified; }
            set { this.gTU_08FieldSpecified = value; }
        }

        public sbyte GTU_09
        {
            get { return this.gTU_09Field; }
            set { this.gTU_09Field = value; }
        }

        [XmlIgnore]
        public bool GTU_09Specified
        {
            get { return this.gTU_09FieldSpecified; }
            set { this.gTU_09FieldSpecified = value; }
        }

        public sbyte GTU_10
        {
            get { return this.gTU_10Field; }
            set { this.gTU_10Field = value; }
        }

        [XmlIgnore]
        public bool GTU_10Specified
        {
            get { return this.gTU_10FieldSpecified; }
            set { this.gTU_10FieldSpecified = value; }
        }

        public sbyte GTU_11
        {
            get { return this.gTU_11Field; }
            set { this.gTU_11Field = value; }
        }

        [XmlIgnore]
        public bool GTU_11Specified
        {
            get { return this.gTU_11FieldSpecified; }
            set { this.gTU_11FieldSpecified = value; }
        }

        public sbyte GTU_12
        {
            get { return this.gTU_12Field; }
            set { this.gTU_12Field = value; }
        }

        [XmlIgnore]
        public bool GTU_12Specified
        {
            get { return this.gTU_12FieldSpecified; }
            set { this.gTU_12FieldSpecified = value; }
        }

        public sbyte GTU_13
        {
            get { return this.gTU_13Field; }
            set { this.gTU_13Field = value; }
        }

        [XmlIgnore]
        public bool GTU_13Specified
        {
            get { return this.gTU_13FieldSpecified; }
            set { this.gTU_13FieldSpecified = value; }
        }

        public sbyte WSTO_EE
        {
            get { return this.wSTO_EEField; }
            set { this.wSTO_EEField = value; }
        }

        [XmlIgnore]
        public bool WSTO_EESpecified
        {
            get { return this.wSTO_EEFieldSpecified; }
            set { this.wSTO_EEFieldSpecified = value; }
        }

        public sbyte IED
        {
            get { return this.iEDField; }
            set { this.iEDField = value; }
        }

        [XmlIgnore]
        public bool IEDSpecified
        {
            get { return this.iEDFieldSpecified; }
            set { this.iEDFieldSpecified = value; }
        }

        public sbyte TP
        {
            get { return this.tPField; }
            set { this.tPField = value; }
        }

        [XmlIgnore]
        public bool TPSpecified
        {
            get { return this.tPFieldSpecified; }
            set { this.tPFieldSpecified = value; }
        }

        public sbyte TT_WNT
        {
            get { return this.tT_WNTField; }
            set { this.tT_WNTField = value; }
        }

        [XmlIgnore]
        public bool TT_WNTSpecified
        {
            get { return this.tT_WNTFieldSpecified; }
            set { this.tT_WNTFieldSpecified = value; }
        }

        public sbyte TT_D
        {
            get { return this.tT_DField; }
            set { this.tT_DField = value; }
        }

        [XmlIgnore]
        public bool TT_DSpecified
        {
            get { return this.tT_DFieldSpecified; }
            set { this.tT_DFieldSpecified = value; }
        }

        public sbyte MR_T
        {
            get { return this.mR_TField; }
            set { this.mR_TField = value; }
        }

        [XmlIgnore]
        public bool MR_TSpecified
        {
            get { return this.mR_TFieldSpecified; }
            set { this.mR_TFieldSpecified = value; }
        }

        public sbyte MR_UZ
        {
            get { return this.mR_UZField; }
            set { this.mR_UZField = value; }
        }

        [XmlIgnore]
        public bool MR_UZSpecified
        {
            get { return this.mR_UZFieldSpecified; }
            set { this.mR_UZFieldSpecified = value; }
        }

        public sbyte I_42
        {
            get { return this.i_42Field; }
            set { this.i_42Field = value; }
        }

        [XmlIgnore]
        public bool I_42Specified
        {
            get { return this.i_42FieldSpecified; }
            set { this.i_42FieldSpecified = value; }
        }

        public sbyte I_63
        {
            get { return this.i_63Field; }
            set { this.i_63Field = value; }
        }

        [XmlIgnore]
        public bool I_63Specified
        {
            get { return this.i_63FieldSpecified; }
            set { this.i_63FieldSpecified = value; }
        }

        public sbyte B_SPV
        {
            get { return this.b_SPVField; }
            set { this.b_SPVField = value; }
        }

        [XmlIgnore]
        public bool B_SPVSpecified
        {
            get { return this.b_SPVFieldSpecified; }
            set { this.b_SPVFieldSpecified = value; }
        }

        public sbyte B_SPV_DOSTAWA
        {
            get { return this.b_SPV_DOSTAWAField; }
            set { this.b_SPV_DOSTAWAField = value; }
        }

        [XmlIgnore]
        public bool B_SPV_DOSTAWASpecified
        {
            get { return this.b_SPV_DOSTAWAFieldSpecified; }
            set { this.b_SPV_DOSTAWAFieldSpecified = value; }
        }

        public sbyte B_MPV_PROWIZJA
        {
            get { return this.b_MPV_PROWIZJAField; }
            set { this.b_MPV_PROWIZJAField = value; }
        }

        [XmlIgnore]
        public bool B_MPV_PROWIZJASpecified
        {
            get { return this.b_MPV_PROWIZJAFieldSpecified; }
            set { this.b_MPV_PROWIZJAFieldSpecified = value; }
        }

        public sbyte KorektaPodstawyOpodt
        {
            get { return this.korektaPodstawyOpodtField; }
            set { this.korektaPodstawyOpodtField = value; }
        }

        [XmlIgnore]
        public bool KorektaPodstawyOpodtSpecified
        {
            get { return this.korektaPodstawyOpodtFieldSpecified; }
            set { this.korektaPodstawyOpodtFieldSpecified = value; }
        }

        [XmlElement("DataZaplaty", typeof(DateTime), DataType = "date")]
        [XmlElement("TerminPlatnosci", typeof(DateTime), DataType = "date")]
        [XmlChoiceIdentifier("ItemElementName")]
        public DateTime Item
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
        public ItemChoiceType1 ItemElementName
        {
            get { return this.itemElementNameField; }
            set { this.itemElementNameField = value; }
        }


        public decimal K_10
        {
            get { return this.k_10Field; }
            set { this.k_10Field = value; }
        }

        [XmlIgnore]
        public bool K_10Specified
        {
            get { return this.k_10FieldSpecified; }
            set { this.k_10FieldSpecified = value; }
        }

        public decimal K_11
        {
            get { return this.k_11Field; }
            set { this.k_11Field = value; }
        }

        [XmlIgnore]
        public bool K_11Specified
        {
            get { return this.k_11FieldSpecified; }
            set { this.k_11FieldSpecified = value; }
        }

        public decimal K_12
        {
            get { return this.k_12Field; }
            set { this.k_12Field = value; }
        }

        [XmlIgnore]
        public bool K_12Specified
        {
            get { return this.k_12FieldSpecified; }
            set { this.k_12FieldSpecified = value; }
        }

        public decimal K_13
        {
            get { return this.k_13Field; }
            set { this.k_13Field = value; }
        }

        [XmlIgnore]
        public bool K_13Specified
        {
            get { return this.k_13FieldSpecified; }
            set { this.k_13FieldSpecified = value; }
        }

        public decimal K_14
        {
            get { return this.k_14Field; }
            set { this.k_14Field = value; }
        }

        [XmlIgnore]
        public bool K_14Specified
        {
            get { return this.k_14FieldSpecified; }
            set { this.k_14FieldSpecified = value; }
        }

        public decimal K_15
        {
            get { return this.k_15Field; }
            set { this.k_15Field = value; }
        }

        public decimal K_16
        {
            get { return this.k_16Field; }
            set { this.k_16Field = value; }
        }

        public decimal K_17
        {
            get { return this.k_17Field; }
            set { this.k_17Field = value; }
        }

        public decimal K_18
        {
            get { return this.k_18Field; }
            set { this.k_18Field = value; }
        }

        public decimal K_19
        {
            get { return this.k_19Field; }
            set { this.k_19Field = value; }
        }

        public decimal K_20
        {
            get { return this.k_20Field; }
            set { this.k_20Field = value; }
        }

        public decimal K_21
        {
            get { return this.k_21Field; }
            set { this.k_21Field = value; }
        }

        [XmlIgnore]
        public bool K_21Specified
        {
            get { return this.k_21FieldSpecified; }
            set { this.k_21FieldSpecified = value; }
        }

        public decimal K_22
        {
            get { return this.k_22Field; }
            set { this.k_22Field = value; }
        }

        [XmlIgnore]
        public bool K_22Specified
        {
            get { return this.k_22FieldSpecified; }
            set { this.k_22FieldSpecified = value; }
        }

        public decimal K_23
        {
            get { return this.k_23Field; }
            set { this.k_23Field = value; }
        }

        public decimal K_24
        {
            get { return this.k_24Field; }
            set { this.k_24Field = value; }
        }

        public decimal K_25
        {
            get { return this.k_25Field; }
            set { this.k_25Field = value; }
        }

        public decimal K_26
        {
            get { return this.k_26Field; }
            set { this.k_26Field = value; }
        }

        public decimal K_27
        {
            get { return this.k_27Field; }
            set { this.k_27Field = value; }
        }

        public decimal K_28
        {
            get { return this.k_28Field; }
            set { this.k_28Field = value; }
        }

        public decimal K_29
        {
            get { return this.k_29Field; }
            set { this.k_29Field = value; }
        }

        public decimal K_30
        {
            get { return this.k_30Field; }
            set { this.k_30Field = value; }
        }

        public decimal K_31
        {
            get { return this.k_31Field; }
            set { this.k_31Field = value; }
        }

        public decimal K_32
        {
            get { return this.k_32Field; }
            set { this.k_32Field = value; }
        }

        public decimal K_33
        {
            get { return this.k_33Field; }
            set { this.k_33Field = value; }
        }

        [XmlIgnore]
        public bool K_33Specified
        {
            get { return this.k_33FieldSpecified; }
            set { this.k_33FieldSpecified = value; }
        }

        public decimal K_34
        {
            get { return this.k_34Field; }
            set { this.k_34Field = value; }
        }

        [XmlIgnore]
        public bool K_34Specified
        {
            get { return this.k_34FieldSpecified; }
            set { this.k_34FieldSpecified = value; }
        }

        public decimal K_35
        {
            get { return this.k_35Field; }
            set { this.k_35Field = value; }
        }

        [XmlIgnore]
        public bool K_35Specified
        {
            get { return this.k_35FieldSpecified; }
            set { this.k_35FieldSpecified = value; }
        }

        public decimal K_36
        {
            get { return this.k_36Field; }
            set { this.k_36Field = value; }
        }

        [XmlIgnore]
        public bool K_36Specified
        {
            get { return this.k_36FieldSpecified; }
            set { this.k_36FieldSpecified = value; }
        }

        public decimal SprzedazVAT_Marza
        {
            get { return this.sprzedazVAT_MarzaField; }
            set { this.sprzedazVAT_MarzaField = value; }
        }

        [XmlIgnore]
        public bool SprzedazVAT_MarzaSpecified
        {
            get { return this.sprzedazVAT_MarzaFieldSpecified; }
            set { this.sprzedazVAT_MarzaFieldSpecified = value; }
        }
    }
}
