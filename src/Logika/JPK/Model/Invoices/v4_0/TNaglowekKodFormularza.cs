using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v4_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2022/02/17/02171/")]
    public class TNaglowekKodFormularza
    {
        private string kodSystemowyField;
        private string wersjaSchemyField;
        private TKodFormularza valueField;

        public TNaglowekKodFormularza()
        {
            this.kodSystemowyField = "JPK_FA (4)";
            this.wersjaSchemyField = "1-0";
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
