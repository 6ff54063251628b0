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
	public class TNaglowekKodFormularza
	{
		private string kodSystemowyField;

		private string wersjaSchemyField;

		private TKodFormularza valueField;

		public TNaglowekKodFormularza()
		{
			kodSystemowyField = "JPK_V7M (1)";
			wersjaSchemyField = "1-2E";
		}

		[XmlAttribute]
		public string kodSystemowy
		{
			get
			{
				return kodSystemowyField;
			}
			set
			{
				kodSystemowyField = value;
			}
		}

		[XmlAttribute]
		public string wersjaSchemy
		{
			get
			{
				return wersjaSchemyField;
			}
			set
			{
				wersjaSchemyField = value;
			}
		}

		[XmlText]
		public TKodFormularza Value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}
	}
}
