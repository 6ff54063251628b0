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
    public class JPKDeklaracjaNaglowekKodFormularzaDekl
    {
        private string kodSystemowyField;
        private string kodPodatkuField;
        private string rodzajZobowiazaniaField;
        private string wersjaSchemyField;
        private TKodFormularzaVAT valueField;

        public JPKDeklaracjaNaglowekKodFormularzaDekl()
        {
            this.kodSystemowyField = "VAT-7 (21)";
            this.kodPodatkuField = "VAT";
            this.rodzajZobowiazaniaField = "Z";
            this.wersjaSchemyField = "1-2E";
            this.valueField = TKodFormularzaVAT.VAT7;
        }

        [XmlAttribute]
        public string kodSystemowy
        {
            get { return this.kodSystemowyField; }
            set { this.kodSystemowyField = value; }
        }

        [XmlAttribute]
        public string kodPodatku
        {
            get { return this.kodPodatkuField; }
            set { this.kodPodatkuField = value; }
        }

        [XmlAttribute]
        public string rodzajZobowiazania
        {
            get { return this.rodzajZobowiazaniaField; }
            set { this.rodzajZobowiazaniaField = value; }
        }

        [XmlAttribute]
        public string wersjaSchemy
        {
            get { return this.wersjaSchemyField; }
            set { this.wersjaSchemyField = value; }
        }

        [XmlText]
        public TKodFormularzaVAT Value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
}
