using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2021/06/08/eD/DefinicjeTypy/")]
    public class TIdentyfikatorOsobyNiefizycznej
    {
        private string nIPField;
        private string pelnaNazwaField;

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
    }
}
