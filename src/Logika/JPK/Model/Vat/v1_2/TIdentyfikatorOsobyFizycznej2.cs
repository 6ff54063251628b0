using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.v1_2
{
    /// <remarks/>
    [XmlType(AnonymousType = false,
        Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/")]
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    public class TIdentyfikatorOsobyFizycznej2
    {
        private string nIPField;
        private string imiePierwszeField;
        private string nazwiskoField;
        private DateTime dataUrodzeniaField;

        /// <remarks/>
        public string NIP
        {
            get => this.nIPField;
            set => this.nIPField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "token")]
        public string ImiePierwsze
        {
            get => this.imiePierwszeField;
            set => this.imiePierwszeField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "token")]
        public string Nazwisko
        {
            get => this.nazwiskoField;
            set => this.nazwiskoField = value;
        }

        /// <remarks/>
        [XmlElement(DataType = "date")]
        public DateTime DataUrodzenia
        {
            get => this.dataUrodzeniaField;
            set => this.dataUrodzeniaField = value;
        }
    }
}
