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
    [XmlType(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public class TNaglowekKodFormularza
    {
        private string kodSystemowyField;
        private string wersjaSchemyField;
        private TKodFormularza valueField;

        public TNaglowekKodFormularza()
        {
            this.kodSystemowyField = "JPK_V7M (2)";
            this.wersjaSchemyField = "1-0E";
        }

        [XmlAttribute]
        public string kodSystemowy
        {
            get { return this.kodSystemowyField; }
            set { this.kodSystemowyField = value; }
        }

        [XmlAttribute]
        public string wersjaSchemy
        {
            get { return this.wersjaSchemyField; }
            set { this.wersjaSchemyField = value; }
        }

        [XmlText]
        public TKodFormularza Value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
}
