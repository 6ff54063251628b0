using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v1_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/")]
    public class TIdentyfikatorOsobyNiefizycznej
    {
        private string nIPField;
        private string pelnaNazwaField;
        private string rEGONField;

        public string NIP
        {
            get { return this.nIPField; }
            set { this.nIPField = value; }
        }

        [XmlElement(DataType = "token")]
        public string PelnaNazwa
        {
            get { return this.pelnaNazwaField; }
            set { this.pelnaNazwaField = value; }
        }

        public string REGON
        {
            get { return this.rEGONField; }
            set { this.rEGONField = value; }
        }
    }
}
