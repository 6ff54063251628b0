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
    public class JPKRW
    {
        private JPKRWRWWartosc[] rWWartoscField;
        private JPKRWRWWiersz[] rWWierszField;
        private JPKRWRWCtrl rWCtrlField;

        [XmlElement("RWWartosc")]
        public JPKRWRWWartosc[] RWWartosc
        {
            get { return this.rWWartoscField; }
            set { this.rWWartoscField = value; }
        }

        [XmlElement("RWWiersz")]
        public JPKRWRWWiersz[] RWWiersz
        {
            get { return this.rWWierszField; }
            set { this.rWWierszField = value; }
        }

        public JPKRWRWCtrl RWCtrl
        {
            get { return this.rWCtrlField; }
            set { this.rWCtrlField = value; }
        }
    }
}
