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
	public class TIdentyfikatorOsobyNiefizycznej
	{
		private string nIPField;

		private string pelnaNazwaField;

		public string NIP
		{
			get
			{
				return nIPField;
			}
			set
			{
				nIPField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string PelnaNazwa
		{
			get
			{
				return pelnaNazwaField;
			}
			set
			{
				pelnaNazwaField = value;
			}
		}
	}
}
