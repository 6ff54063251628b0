using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v3_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2019/09/27/09271/")]
    public class JPKPodmiot1
    {
        private TIdentyfikatorOsobyNiefizycznej1 identyfikatorPodmiotuField;
        private TAdresPolski1 adresPodmiotuField;

        public TIdentyfikatorOsobyNiefizycznej1 IdentyfikatorPodmiotu
        {
            get { return this.identyfikatorPodmiotuField; }
            set { this.identyfikatorPodmiotuField = value; }
        }

        public TAdresPolski1 AdresPodmiotu
        {
            get { return this.adresPodmiotuField; }
            set { this.adresPodmiotuField = value; }
        }
    }
}
