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
    public class JPKPZPZWiersz
    {
        private string numer2PZField;
        private string kodTowaruPZField;
        private string nazwaTowaruPZField;
        private decimal iloscPrzyjetaPZField;
        private string jednostkaMiaryPZField;
        private decimal cenaJednPZField;
        private decimal wartoscPozycjiPZField;

        [XmlElement(DataType = "token")]
        public string Numer2PZ
        {
            get { return this.numer2PZField; }
            set { this.numer2PZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string KodTowaruPZ
        {
            get { return this.kodTowaruPZField; }
            set { this.kodTowaruPZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NazwaTowaruPZ
        {
            get { return this.nazwaTowaruPZField; }
            set { this.nazwaTowaruPZField = value; }
        }

        public decimal IloscPrzyjetaPZ
        {
            get { return this.iloscPrzyjetaPZField; }
            set { this.iloscPrzyjetaPZField = value; }
        }

        [XmlElement(DataType = "token")]
        public string JednostkaMiaryPZ
        {
            get { return this.jednostkaMiaryPZField; }
            set { this.jednostkaMiaryPZField = value; }
        }

        public decimal CenaJednPZ
        {
            get { return this.cenaJednPZField; }
            set { this.cenaJednPZField = value; }
        }

        public decimal WartoscPozycjiPZ
        {
            get { return this.wartoscPozycjiPZField; }
            set { this.wartoscPozycjiPZField = value; }
        }
    }
}
