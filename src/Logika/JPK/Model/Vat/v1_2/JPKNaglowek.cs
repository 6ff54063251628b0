using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.v1_2
{
    /// <remarks/>
    [XmlType(AnonymousType = true,
        Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    public class JPKNaglowek : TNaglowek
    {
    }
}
