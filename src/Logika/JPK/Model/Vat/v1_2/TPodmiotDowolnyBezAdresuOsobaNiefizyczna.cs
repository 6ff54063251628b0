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
	[XmlType(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2020/05/08/9393/")]
	public class TPodmiotDowolnyBezAdresuOsobaNiefizyczna : TIdentyfikatorOsobyNiefizycznej, ITPodmiotDowolnyBezAdresuOsobaNiefizyczna
	{
		private string emailField;

		private string telefonField;

		[XmlElement(DataType = "token")]
		public string Email
		{
			get
			{
				return emailField;
			}
			set
			{
				emailField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Telefon
		{
			get
			{
				return telefonField;
			}
			set
			{
				telefonField = value;
			}
		}
	}
}
