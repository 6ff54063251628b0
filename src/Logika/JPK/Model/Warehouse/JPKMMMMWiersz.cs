using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Warehouse
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03093/")]
    public class JPKMMMMWiersz
    {
        private string numer2MMField;
        private string kodTowaruMMField;
        private string nazwaTowaruMMField;
        private decimal iloscWydanaMMField;
        private string jednostkaMiaryMMField;
        private decimal cenaJednMMField;
        private decimal wartoscPozycjiMMField;

        [XmlElement(DataType = "token")]
        public string Numer2MM
        {
            get { return this.numer2MMField; }
            set { this.numer2MMField = value; }
        }

        [XmlElement(DataType = "token")]
        public string KodTowaruMM
        {
            get { return this.kodTowaruMMField; }
            set { this.kodTowaruMMField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NazwaTowaruMM
        {
            get { return this.nazwaTowaruMMField; }
            set { this.nazwaTowaruMMField = value; }
        }

        public decimal IloscWydanaMM
        {
            get { return this.iloscWydanaMMField; }
            set { this.iloscWydanaMMField = value; }
        }

        [XmlElement(DataType = "token")]
        public string JednostkaMiaryMM
        {
            get { return this.jednostkaMiaryMMField; }
            set { this.jednostkaMiaryMMField = value; }
        }

        public decimal CenaJednMM
        {
            get { return this.cenaJednMMField; }
            set { this.cenaJednMMField = value; }
        }

        public decimal WartoscPozycjiMM
        {
            get { return this.wartoscPozycjiMMField; }
            set { this.wartoscPozycjiMMField = value; }
        }
    }
}
