using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Interfaces;

namespace magazyn.Logika.JPK.Model.Invoices.v4_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2022/02/17/02171/")]
    [XmlRoot(Namespace = "http://jpk.mf.gov.pl/wzor/2022/02/17/02171/", IsNullable = false)]
    public class JPK : IJPK
    {
        private JPKNaglowek naglowekField;
        private JPKPodmiot1 podmiot1Field;
        private JPKFaktura[] fakturaField;
        private JPKFakturaCtrl fakturaCtrlField;
        private JPKFakturaWiersz[] fakturaWierszField;
        private JPKFakturaWierszCtrl fakturaWierszCtrlField;
        private JPKZamowienie[] zamowienieField;
        private JPKZamowienieCtrl zamowienieCtrlField;

        public JPKNaglowek Naglowek
        {
            get { return this.naglowekField; }
            set { this.naglowekField = value; }
        }

        public JPKPodmiot1 Podmiot1
        {
            get { return this.podmiot1Field; }
            set { this.podmiot1Field = value; }
        }

        [XmlElement("Faktura")]
        public JPKFaktura[] Faktura
        {
            get { return this.fakturaField; }
            set { this.fakturaField = value; }
        }

        public JPKFakturaCtrl FakturaCtrl
        {
            get { return this.fakturaCtrlField; }
            set { this.fakturaCtrlField = value; }
        }

        [XmlElement("FakturaWiersz")]
        public JPKFakturaWiersz[] FakturaWiersz
        {
            get { return this.fakturaWierszField; }
            set { this.fakturaWierszField = value; }
        }

        public JPKFakturaWierszCtrl FakturaWierszCtrl
        {
            get { return this.fakturaWierszCtrlField; }
            set { this.fakturaWierszCtrlField = value; }
        }

        [XmlElement("Zamowienie")]
        public JPKZamowienie[] Zamowienie
        {
            get { return this.zamowienieField; }
            set { this.zamowienieField = value; }
        }

        public JPKZamowienieCtrl ZamowienieCtrl
        {
            get { return this.zamowienieCtrlField; }
            set { this.zamowienieCtrlField = value; }
        }
    }
}
