using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Vat.Base;

namespace magazyn.Logika.JPK.Model.Vat.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public class TPodmiotDowolnyBezAdresuOsobaNiefizyczna : TIdentyfikatorOsobyNiefizycznej, ITPodmiotDowolnyBezAdresuOsobaNiefizyczna
    {
        private string emailField;
        private string telefonField;

        [XmlElement(DataType = "token")]
        public string Email
        {
            get { return this.emailField; }
            set { this.emailField = value; }
        }

        [XmlElement(DataType = "token")]
        public string Telefon
        {
            get { return this.telefonField; }
            set { this.telefonField = value; }
        }
    }
}
