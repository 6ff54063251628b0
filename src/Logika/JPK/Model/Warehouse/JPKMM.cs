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
    public class JPKMM
    {
        private JPKMMMMWartosc[] mMWartoscField;
        private JPKMMMMWiersz[] mMWierszField;
        private JPKMMMMCtrl mMCtrlField;

        [XmlElement("MMWartosc")]
        public JPKMMMMWartosc[] MMWartosc
        {
            get { return this.mMWartoscField; }
            set { this.mMWartoscField = value; }
        }

        [XmlElement("MMWiersz")]
        public JPKMMMMWiersz[] MMWiersz
        {
            get { return this.mMWierszField; }
            set { this.mMWierszField = value; }
        }

        public JPKMMMMCtrl MMCtrl
        {
            get { return this.mMCtrlField; }
            set { this.mMCtrlField = value; }
        }
    }
}
