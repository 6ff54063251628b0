using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v1_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03095/")]
    public class JPKPodmiot1
    {
        private TIdentyfikatorOsobyNiefizycznej identyfikatorPodmiotuField;
        private TAdresPolski adresPodmiotuField;

        public TIdentyfikatorOsobyNiefizycznej IdentyfikatorPodmiotu
        {
            get { return this.identyfikatorPodmiotuField; }
            set { this.identyfikatorPodmiotuField = value; }
        }

        public TAdresPolski AdresPodmiotu
        {
            get { return this.adresPodmiotuField; }
            set { this.adresPodmiotuField = value; }
        }
    }
}
