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
    public class JPKWZ
    {
        private JPKWZWZWartosc[] wZWartoscField;
        private JPKWZWZWiersz[] wZWierszField;
        private JPKWZWZCtrl wZCtrlField;

        [XmlElement("WZWartosc")]
        public JPKWZWZWartosc[] WZWartosc
        {
            get { return this.wZWartoscField; }
            set { this.wZWartoscField = value; }
        }

        [XmlElement("WZWiersz")]
        public JPKWZWZWiersz[] WZWiersz
        {
            get { return this.wZWierszField; }
            set { this.wZWierszField = value; }
        }

        public JPKWZWZCtrl WZCtrl
        {
            get { return this.wZCtrlField; }
            set { this.wZCtrlField = value; }
        }
    }
}
