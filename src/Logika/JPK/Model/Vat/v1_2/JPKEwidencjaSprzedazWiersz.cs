using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Vat.Base;
using magazyn.Logika.JPK.Model.Vat.Commons;

namespace magazyn.Logika.JPK.Model.Vat.v1_2
{
    /// <remarks/>
    [XmlType(AnonymousType = true,
        Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    public class JPKEwidencjaSprzedazWiersz :
        IJPKEwidencjaSprzedazWiersz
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
        private sbyte swField;
        private bool swFieldSpecified;
        private sbyte eeField;
        private bool eeFieldSpecified;
        private sbyte tpField;
        private bool tpFieldSpecified;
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
        private sbyte mPPField;
        private bool mPPFieldSpecified;
        private sbyte korektaPodstawyOpodtField;
        private bool korektaPodstawyOpodtFieldSpecified;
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

        /// <remarks/>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LpSprzedazy
        {
            get => this.lpSprzedazyField;
            set => this.lpSprzedazyField = value;
        }

        /// <remarks/>
        public string KodKrajuNadaniaTIN
        {
            get => this.kodKrajuNadaniaTINField;
            set => this.kodKrajuNadaniaTINField = value;
        }

        /// <remarks/>
        public string NrKontrahenta
        {
            get => this.nrKontrahentaField;
            set => this.nrKontrahentaField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "token")]
        public string NazwaKontrahenta
        {
            get => this.nazwaKontrahentaField;
            set => this.nazwaKontrahentaField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "token")]
        public string DowodSprzedazy
        {
            get => this.dowodSprzedazyField;
            set => this.dowodSprzedazyField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "date")]
        public DateTime DataWystawienia
        {
            get => this.dataWystawieniaField;
            set => this.dataWystawieniaField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "date")]
        public DateTime DataSprzedazy
        {
            get => this.dataSprzedazyField;
            set => this.dataSprzedazyField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool DataSprzedazySpecified
        {
            get => this.dataSprzedazyFieldSpecified;
            set => this.dataSprzedazyFieldSpecified = value;
        }

        /// <remarks/>
        public TDowoduSprzedazy TypDokumentu
        {
            get => this.typDokumentuField;
            set => this.typDokumentuField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool TypDokumentuSpecified
        {
            get => this.typDokumentuFieldSpecified;
            set => this.typDokumentuFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_01
        {
            get => this.gTU_01Field;
            set => this.gTU_01Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_01Specified
        {
            get => this.gTU_01FieldSpecified;
            set => this.gTU_01FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_02
        {
            get => this.gTU_02Field;
            set => this.gTU_02Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_02Specified
        {
            get => this.gTU_02FieldSpecified;
            set => this.gTU_02FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_03
        {
            get => this.gTU_03Field;
            set => this.gTU_03Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_03Specified
        {
            get => this.gTU_03FieldSpecified;
            set => this.gTU_03FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_04
        {
            get => this.gTU_04Field;
            set => this.gTU_04Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_04Specified
        {
            get => this.gTU_04FieldSpecified;
            set => this.gTU_04FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_05
        {
            get => this.gTU_05Field;
            set => this.gTU_05Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_05Specified
        {
            get => this.gTU_05FieldSpecified;
            set => this.gTU_05FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_06
        {
            get => this.gTU_06Field;
            set => this.gTU_06Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_06Specified
        {
            get => this.gTU_06FieldSpecified;
            set => this.gTU_06FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_07
        {
            get => this.gTU_07Field;
            set => this.gTU_07Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_07Specified
        {
            get => this.gTU_07FieldSpecified;
            set => this.gTU_07FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_08
        {
            get => this.gTU_08Field;
            set => this.gTU_08Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_08Specified
        {
            get => this.gTU_08FieldSpecified;
            set => this.gTU_08FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_09
        {
            get => this.gTU_09Field;
            set => this.gTU_09Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_09Specified
        {
            get => this.gTU_09FieldSpecified;
            set => this.gTU_09FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_10
        {
            get => this.gTU_10Field;
            set => this.gTU_10Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_10Specified
        {
            get => this.gTU_10FieldSpecified;
            set => this.gTU_10FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_11
        {
            get => this.gTU_11Field;
            set => this.gTU_11Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_11Specified
        {
            get => this.gTU_11FieldSpecified;
            set => this.gTU_11FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_12
        {
            get => this.gTU_12Field;
            set => this.gTU_12Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_12Specified
        {
            get => this.gTU_12FieldSpecified;
            set => this.gTU_12FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte GTU_13
        {
            get => this.gTU_13Field;
            set => this.gTU_13Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool GTU_13Specified
        {
            get => this.gTU_13FieldSpecified;
            set => this.gTU_13FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte SW
        {
            get => this.swField;
            set => this.swField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool SWSpecified
        {
            get => this.swFieldSpecified;
            set => this.swFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte EE
        {
            get => this.eeField;
            set => this.eeField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool EESpecified
        {
            get => this.eeFieldSpecified;
            set => this.eeFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte TP
        {
            get => this.tpField;
            set => this.tpField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool TPSpecified
        {
            get => this.tpFieldSpecified;
            set => this.tpFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte TT_WNT
        {
            get => this.tT_WNTField;
            set => this.tT_WNTField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool TT_WNTSpecified
        {
            get => this.tT_WNTFieldSpecified;
            set => this.tT_WNTFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte TT_D
        {
            get => this.tT_DField;
            set => this.tT_DField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool TT_DSpecified
        {
            get => this.tT_DFieldSpecified;
            set => this.tT_DFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte MR_T
        {
            get => this.mR_TField;
            set => this.mR_TField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool MR_TSpecified
        {
            get => this.mR_TFieldSpecified;
            set => this.mR_TFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte MR_UZ
        {
            get => this.mR_UZField;
            set => this.mR_UZField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool MR_UZSpecified
        {
            get => this.mR_UZFieldSpecified;
            set => this.mR_UZFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte I_42
        {
            get => this.i_42Field;
            set => this.i_42Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool I_42Specified
        {
            get => this.i_42FieldSpecified;
            set => this.i_42FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte I_63
        {
            get => this.i_63Field;
            set => this.i_63Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool I_63Specified
        {
            get => this.i_63FieldSpecified;
            set => this.i_63FieldSpecified = value;
        }

        /// <remarks/>
        public sbyte B_SPV
        {
            get => this.b_SPVField;
            set => this.b_SPVField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool B_SPVSpecified
        {
            get => this.b_SPVFieldSpecified;
            set => this.b_SPVFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte B_SPV_DOSTAWA
        {
            get => this.b_SPV_DOSTAWAField;
            set => this.b_SPV_DOSTAWAField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool B_SPV_DOSTAWASpecified
        {
            get => this.b_SPV_DOSTAWAFieldSpecified;
            set => this.b_SPV_DOSTAWAFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte B_MPV_PROWIZJA
        {
            get => this.b_MPV_PROWIZJAField;
            set => this.b_MPV_PROWIZJAField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool B_MPV_PROWIZJASpecified
        {
            get => this.b_MPV_PROWIZJAFieldSpecified;
            set => this.b_MPV_PROWIZJAFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte MPP
        {
            get => this.mPPField;
            set => this.mPPField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool MPPSpecified
        {
            get => this.mPPFieldSpecified;
            set => this.mPPFieldSpecified = value;
        }

        /// <remarks/>
        public sbyte KorektaPodstawyOpodt
        {
            get => this.korektaPodstawyOpodtField;
            set => this.korektaPodstawyOpodtField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool KorektaPodstawyOpodtSpecified
        {
            get => this.korektaPodstawyOpodtFieldSpecified;
            set => this.korektaPodstawyOpodtFieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_10
        {
            get => this.k_10Field;
            set => this.k_10Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_10Specified
        {
            get => this.k_10FieldSpecified;
            set => this.k_10FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_11
        {
            get => this.k_11Field;
            set => this.k_11Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_11Specified
        {
            get => this.k_11FieldSpecified;
            set => this.k_11FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_12
        {
            get => this.k_12Field;
            set => this.k_12Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_12Specified
        {
            get => this.k_12FieldSpecified;
            set => this.k_12FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_13
        {
            get => this.k_13Field;
            set => this.k_13Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_13Specified
        {
            get => this.k_13FieldSpecified;
            set => this.k_13FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_14
        {
            get => this.k_14Field;
            set => this.k_14Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_14Specified
        {
            get => this.k_14FieldSpecified;
            set => this.k_14FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_15
        {
            get => this.k_15Field;
            set => this.k_15Field = value;
        }

        /// <remarks/>
        public decimal K_16
        {
            get => this.k_16Field;
            set => this.k_16Field = value;
        }

        /// <remarks/>
        public decimal K_17
        {
            get => this.k_17Field;
            set => this.k_17Field = value;
        }

        /// <remarks/>
        public decimal K_18
        {
            get => this.k_18Field;
            set => this.k_18Field = value;
        }

        /// <remarks/>
        public decimal K_19
        {
            get => this.k_19Field;
            set => this.k_19Field = value;
        }

        /// <remarks/>
        public decimal K_20
        {
            get => this.k_20Field;
            set => this.k_20Field = value;
        }

        /// <remarks/>
        public decimal K_21
        {
            get => this.k_21Field;
            set => this.k_21Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_21Specified
        {
            get => this.k_21FieldSpecified;
            set => this.k_21FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_22
        {
            get => this.k_22Field;
            set => this.k_22Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_22Specified
        {
            get => this.k_22FieldSpecified;
            set => this.k_22FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_23
        {
            get => this.k_23Field;
            set => this.k_23Field = value;
        }

        /// <remarks/>
        public decimal K_24
        {
            get => this.k_24Field;
            set => this.k_24Field = value;
        }

        /// <remarks/>
        public decimal K_25
        {
            get => this.k_25Field;
            set => this.k_25Field = value;
        }

        /// <remarks/>
        public decimal K_26
        {
            get => this.k_26Field;
            set => this.k_26Field = value;
        }

        /// <remarks/>
        public decimal K_27
        {
            get => this.k_27Field;
            set => this.k_27Field = value;
        }

        /// <remarks/>
        public decimal K_28
        {
            get => this.k_28Field;
            set => this.k_28Field = value;
        }

        /// <remarks/>
        public decimal K_29
        {
            get => this.k_29Field;
            set => this.k_29Field = value;
        }

        /// <remarks/>
        public decimal K_30
        {
            get => this.k_30Field;
            set => this.k_30Field = value;
        }

        /// <remarks/>
        public decimal K_31
        {
            get => this.k_31Field;
            set => this.k_31Field = value;
        }

        /// <remarks/>
        public decimal K_32
        {
            get => this.k_32Field;
            set => this.k_32Field = value;
        }

        /// <remarks/>
        public decimal K_33
        {
            get => this.k_33Field;
            set => this.k_33Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_33Specified
        {
            get => this.k_33FieldSpecified;
            set => this.k_33FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_34
        {
            get => this.k_34Field;
            set => this.k_34Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_34Specified
        {
            get => this.k_34FieldSpecified;
            set => this.k_34FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_35
        {
            get => this.k_35Field;
            set => this.k_35Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_35Specified
        {
            get => this.k_35FieldSpecified;
            set => this.k_35FieldSpecified = value;
        }

        /// <remarks/>
        public decimal K_36
        {
            get => this.k_36Field;
            set => this.k_36Field = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool K_36Specified
        {
            get => this.k_36FieldSpecified;
            set => this.k_36FieldSpecified = value;
        }

        /// <remarks/>
        public decimal SprzedazVAT_Marza
        {
            get => this.sprzedazVAT_MarzaField;
            set => this.sprzedazVAT_MarzaField = value;
        }

        /// <remarks/>
        [XmlIgnore]
        public bool SprzedazVAT_MarzaSpecified
        {
            get => this.sprzedazVAT_MarzaFieldSpecified;
            set => this.sprzedazVAT_MarzaFieldSpecified = value;
        }
    }
}
