using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Vat.Base;

namespace magazyn.Logika.JPK.Model.Vat.v1_2
{
    /// <remarks/>
    [XmlType(AnonymousType = true,
        Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    public class JPKPodmiot1 : TPodmiotDowolnyBezAdresu, IJPKPodmiot1
    {
        private string rolaField;

        /// <remarks/>
        public JPKPodmiot1()
        {
            this.rolaField = "Podatnik";
        }

        /// <remarks/>
        [XmlAttribute]
        public string rola
        {
            get => this.rolaField;
            set => this.rolaField = value;
        }
    }
}
