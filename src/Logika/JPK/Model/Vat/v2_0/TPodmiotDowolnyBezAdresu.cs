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
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public class TPodmiotDowolnyBezAdresu
    {
        private object itemField;

        [XmlElement("OsobaFizyczna", typeof(TPodmiotDowolnyBezAdresuOsobaFizyczna))]
        [XmlElement("OsobaNiefizyczna", typeof(TPodmiotDowolnyBezAdresuOsobaNiefizyczna))]
        public object Item
        {
            get { return this.itemField; }
            set { this.itemField = value; }
        }
    }
}
