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
    public class JPKDeklaracjaNaglowek
    {
        private JPKDeklaracjaNaglowekKodFormularzaDekl kodFormularzaDeklField;
        private sbyte wariantFormularzaDeklField;

        public JPKDeklaracjaNaglowekKodFormularzaDekl KodFormularzaDekl
        {
            get { return this.kodFormularzaDeklField; }
            set { this.kodFormularzaDeklField = value; }
        }

        public sbyte WariantFormularzaDekl
        {
            get { return this.wariantFormularzaDeklField; }
            set { this.wariantFormularzaDeklField = value; }
        }
    }
}
