using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Enums.v1_0;

namespace magazyn.Logika.JPK.Model.Warehouse
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/")]
    public class TAdresPolski
    {
        private TKodKraju kodKrajuField;
        private string wojewodztwoField;
        private string powiatField;
        private string gminaField;
        private string ulicaField;
        private string nrDomuField;
        private string nrLokaluField;
        private string miejscowoscField;
        private string kodPocztowyField;
        private string pocztaField;

        public TAdresPolski()
        {
            this.kodKrajuField = TKodKraju.PL;
        }

        public TKodKraju KodKraju
        {
            get { return this.kodKrajuField; }
            set { this.kodKrajuField = value; }
        }

        [XmlElement(DataType = "token")]
        public string Wojewodztwo
        {
            get { return this.wojewodztwoField; }
            set { this.wojewodztwoField = value; }
        }

        [XmlElement(DataType = "token")]
        public string Powiat
        {
            get { return this.powiatField; }
            set { this.powiatField = value; }
        }

        [XmlElement(DataType = "token")]
        public string Gmina
        {
            get { return this.gminaField; }
            set { this.gminaField = value; }
        }

        [XmlElement(DataType = "token")]
        public string Ulica
        {
            get { return this.ulicaField; }
            set { this.ulicaField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NrDomu
        {
            get { return this.nrDomuField; }
            set { this.nrDomuField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NrLokalu
        {
            get { return this.nrLokaluField; }
            set { this.nrLokaluField = value; }
        }

        [XmlElement(DataType = "token")]
        public string Miejscowosc
        {
            get { return this.miejscowoscField; }
            set { this.miejscowoscField = value; }
        }

        [XmlElement(DataType = "token")]
        public string KodPocztowy
        {
            get { return this.kodPocztowyField; }
            set { this.kodPocztowyField = value; }
        }

        [XmlElement(DataType = "token")]
        public string Poczta
        {
            get { return this.pocztaField; }
            set { this.pocztaField = value; }
        }
    }
}
