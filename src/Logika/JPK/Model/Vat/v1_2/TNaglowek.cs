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
	public class TNaglowek
	{
		private TNaglowekKodFormularza kodFormularzaField;

		private sbyte wariantFormularzaField;

		private DateTime dataWytworzeniaJPKField;

		private string nazwaSystemuField;

		private TNaglowekCelZlozenia celZlozeniaField;

		private TKodUS kodUrzeduField;

		private string rokField;

		private sbyte miesiacField;

		public TNaglowekKodFormularza KodFormularza
		{
			get
			{
				return kodFormularzaField;
			}
			set
			{
				kodFormularzaField = value;
			}
		}

		public sbyte WariantFormularza
		{
			get
			{
				return wariantFormularzaField;
			}
			set
			{
				wariantFormularzaField = value;
			}
		}

		public DateTime DataWytworzeniaJPK
		{
			get
			{
				return dataWytworzeniaJPKField;
			}
			set
			{
				dataWytworzeniaJPKField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string NazwaSystemu
		{
			get
			{
				return nazwaSystemuField;
			}
			set
			{
				nazwaSystemuField = value;
			}
		}

		public TNaglowekCelZlozenia CelZlozenia
		{
			get
			{
				return celZlozeniaField;
			}
			set
			{
				celZlozeniaField = value;
			}
		}

		public TKodUS KodUrzedu
		{
			get
			{
				return kodUrzeduField;
			}
			set
			{
				kodUrzeduField = value;
			}
		}

		[XmlElement(DataType = "gYear")]
		public string Rok
		{
			get
			{
				return rokField;
			}
			set
			{
				rokField = value;
			}
		}

		public sbyte Miesiac
		{
			get
			{
				return miesiacField;
			}
			set
			{
				miesiacField = value;
			}
		}
	}
}
