using System;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Interfaces;

namespace magazyn.Logika.JPK.Model.Invoices.v3_0
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2019/09/27/09271/")]
    public class JPKNaglowek : TNaglowek
    {
    }
}
