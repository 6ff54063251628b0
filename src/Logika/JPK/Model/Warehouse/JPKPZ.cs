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
    public class JPKPZ
    {
        private JPKPZPZWartosc[] pZWartoscField;
        private JPKPZPZWiersz[] pZWierszField;
        private JPKPZPZCtrl pZCtrlField;

        [XmlElement("PZWartosc")]
        public JPKPZPZWartosc[] PZWartosc
        {
            get { return this.pZWartoscField; }
            set { this.pZWartoscField = value; }
        }

        [XmlElement("PZWiersz")]
        public JPKPZPZWiersz[] PZWiersz
        {
            get { return this.pZWierszField; }
            set { this.pZWierszField = value; }
        }

        public JPKPZPZCtrl PZCtrl
        {
            get { return this.pZCtrlField; }
            set { this.pZCtrlField = value; }
        }
    }
}
