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
	[XmlType(Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/")]
	public class TAdresPolski
	{
		private TKodKraju kodKrajuField;

		private string wojewodztwoField;

		private string powiatField;

		private string gminaField;

		private string ulicaField;

		private string nrDomuField;

		private string nrLokaluField;

		private string miejscowoscField;

		private string kodPocztowyField;

		private string pocztaField;

		public TAdresPolski()
		{
			kodKrajuField = TKodKraju.PL;
		}

		public TKodKraju KodKraju
		{
			get
			{
				return kodKrajuField;
			}
			set
			{
				kodKrajuField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Wojewodztwo
		{
			get
			{
				return wojewodztwoField;
			}
			set
			{
				wojewodztwoField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Powiat
		{
			get
			{
				return powiatField;
			}
			set
			{
				powiatField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Gmina
		{
			get
			{
				return gminaField;
			}
			set
			{
				gminaField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Ulica
		{
			get
			{
				return ulicaField;
			}
			set
			{
				ulicaField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string NrDomu
		{
			get
			{
				return nrDomuField;
			}
			set
			{
				nrDomuField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string NrLokalu
		{
			get
			{
				return nrLokaluField;
			}
			set
			{
				nrLokaluField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Miejscowosc
		{
			get
			{
				return miejscowoscField;
			}
			set
			{
				miejscowoscField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string KodPocztowy
		{
			get
			{
				return kodPocztowyField;
			}
			set
			{
				kodPocztowyField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Poczta
		{
			get
			{
				return pocztaField;
			}
			set
			{
				pocztaField = value;
			}
		}
	}
}
