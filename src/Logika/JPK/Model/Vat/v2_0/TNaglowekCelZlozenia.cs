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
    public class TNaglowekCelZlozenia
    {
        private string pozField;
        private sbyte valueField;

        public TNaglowekCelZlozenia()
        {
            this.pozField = "P_7";
        }

        [XmlAttribute]
        public string poz
        {
            get { return this.pozField; }
            set { this.pozField = value; }
        }

        [XmlText]
        public sbyte Value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
}
