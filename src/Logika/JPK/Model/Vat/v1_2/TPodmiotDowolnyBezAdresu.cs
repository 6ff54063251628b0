using magazyn.Logika.JPK.Model.Vat.Base;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.v1_2
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.42")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
	public class TPodmiotDowolnyBezAdresu
	{
		private object itemField;

		[XmlElement("OsobaFizyczna", typeof(TPodmiotDowolnyBezAdresuOsobaFizyczna))]
		[XmlElement("OsobaNiefizyczna", typeof(TPodmiotDowolnyBezAdresuOsobaNiefizyczna))]
		public object Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}
	}
}
