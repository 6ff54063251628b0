using magazyn.Logika.JPK.Model.Enums.v1_0;
using magazyn.Logika.JPK.Model.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;

namespace magazyn.Logika.JPK.Model.Invoices.v1_0
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.42")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03095/")]
	public class TNaglowekKodFormularza
	{
		private string kodSystemowyField;

		private string wersjaSchemyField;

		private TKodFormularza valueField;

		public TNaglowekKodFormularza()
		{
			kodSystemowyField = "JPK_FA (1)";
			wersjaSchemyField = "1-0";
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
