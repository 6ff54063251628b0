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
    [XmlRoot(Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/", IsNullable = false)]
    public class JPK : IJPK
    {
        private JPKNaglowek naglowekField;
        private JPKPodmiot1 podmiot1Field;
        private JPKDeklaracja deklaracjaField;
        private JPKEwidencja ewidencjaField;

        public JPKNaglowek Naglowek
        {
            get { return this.naglowekField; }
            set { this.naglowekField = value; }
        }

        public JPKPodmiot1 Podmiot1
        {
            get { return this.podmiot1Field; }
            set { this.podmiot1Field = value; }
        }

        public JPKDeklaracja Deklaracja
        {
            get { return this.deklaracjaField; }
            set { this.deklaracjaField = value; }
        }

        public JPKEwidencja Ewidencja
        {
            get { return this.ewidencjaField; }
            set { this.ewidencjaField = value; }
        }
    }
}
