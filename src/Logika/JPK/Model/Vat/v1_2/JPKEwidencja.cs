using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.v1_2
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
    public class JPKEwidencja
    {
        private JPKEwidencjaSprzedazWiersz[] sprzedazWierszField;
        private JPKEwidencjaSprzedazCtrl sprzedazCtrlField;
        private JPKEwidencjaZakupWiersz[] zakupWierszField;
        private JPKEwidencjaZakupCtrl zakupCtrlField;

        [XmlElement("SprzedazWiersz")]
        public JPKEwidencjaSprzedazWiersz[] SprzedazWiersz
        {
            get { return this.sprzedazWierszField; }
            set { this.sprzedazWierszField = value; }
        }

        public JPKEwidencjaSprzedazCtrl SprzedazCtrl
        {
            get { return this.sprzedazCtrlField; }
            set { this.sprzedazCtrlField = value; }
        }

        [XmlElement("ZakupWiersz")]
        public JPKEwidencjaZakupWiersz[] ZakupWiersz
        {
            get { return this.zakupWierszField; }
            set { this.zakupWierszField = value; }
        }

        public JPKEwidencjaZakupCtrl ZakupCtrl
        {
            get { return this.zakupCtrlField; }
            set { this.zakupCtrlField = value; }
        }
    }
}
