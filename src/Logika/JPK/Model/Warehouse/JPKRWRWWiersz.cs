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
    public class JPKRWRWWiersz
    {
        private string numer2RWField;
        private string kodTowaruRWField;
        private string nazwaTowaruRWField;
        private decimal iloscWydanaRWField;
        private string jednostkaMiaryRWField;
        private decimal cenaJednRWField;
        private decimal wartoscPozycjiRWField;

        [XmlElement(DataType = "token")]
        public string Numer2RW
        {
            get { return this.numer2RWField; }
            set { this.numer2RWField = value; }
        }

        [XmlElement(DataType = "token")]
        public string KodTowaruRW
        {
            get { return this.kodTowaruRWField; }
            set { this.kodTowaruRWField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NazwaTowaruRW
        {
            get { return this.nazwaTowaruRWField; }
            set { this.nazwaTowaruRWField = value; }
        }

        public decimal IloscWydanaRW
        {
            get { return this.iloscWydanaRWField; }
            set { this.iloscWydanaRWField = value; }
        }

        [XmlElement(DataType = "token")]
        public string JednostkaMiaryRW
        {
            get { return this.jednostkaMiaryRWField; }
            set { this.jednostkaMiaryRWField = value; }
        }

        public decimal CenaJednRW
        {
            get { return this.cenaJednRWField; }
            set { this.cenaJednRWField = value; }
        }

        public decimal WartoscPozycjiRW
        {
            get { return this.wartoscPozycjiRWField; }
            set { this.wartoscPozycjiRWField = value; }
        }
    }
}
