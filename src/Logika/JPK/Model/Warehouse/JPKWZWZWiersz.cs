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
    public class JPKWZWZWiersz
    {
        private string numer2WZField;
        private string kodTowaruWZField;
        private string nazwaTowaruWZField;
        private decimal iloscWydanaWZField;
        private string jednostkaMiaryWZField;
        private decimal cenaJednWZField;
        private decimal wartoscPozycjiWZField;

        [XmlElement(DataType = "token")]
        public string Numer2WZ
        {
            get { return this.numer2WZField; }
            set { this.numer2WZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string KodTowaruWZ
        {
            get { return this.kodTowaruWZField; }
            set { this.kodTowaruWZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NazwaTowaruWZ
        {
            get { return this.nazwaTowaruWZField; }
            set { this.nazwaTowaruWZField = value; }
        }

        public decimal IloscWydanaWZ
        {
            get { return this.iloscWydanaWZField; }
            set { this.iloscWydanaWZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string JednostkaMiaryWZ
        {
            get { return this.jednostkaMiaryWZField; }
            set { this.jednostkaMiaryWZField = value; }
        }

        public decimal CenaJednWZ
        {
            get { return this.cenaJednWZField; }
            set { this.cenaJednWZField = value; }
        }

        public decimal WartoscPozycjiWZ
        {
            get { return this.wartoscPozycjiWZField; }
            set { this.wartoscPozycjiWZField = value; }
        }
    }
}
