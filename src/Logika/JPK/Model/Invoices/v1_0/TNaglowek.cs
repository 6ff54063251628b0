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
	[XmlType(Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03095/")]
	public class TNaglowek
	{
		private TNaglowekKodFormularza kodFormularzaField;

		private sbyte wariantFormularzaField;

		private sbyte celZlozeniaField;

		private DateTime dataWytworzeniaJPKField;

		private DateTime dataOdField;

		private DateTime dataDoField;

		private currCode_Type domyslnyKodWalutyField;

		private TKodUS kodUrzeduField;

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

		public sbyte CelZlozenia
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

		[XmlElement(DataType = "date")]
		public DateTime DataOd
		{
			get
			{
				return dataOdField;
			}
			set
			{
				dataOdField = value;
			}
		}

		[XmlElement(DataType = "date")]
		public DateTime DataDo
		{
			get
			{
				return dataDoField;
			}
			set
			{
				dataDoField = value;
			}
		}

		public currCode_Type DomyslnyKodWaluty
		{
			get
			{
				return domyslnyKodWalutyField;
			}
			set
			{
				domyslnyKodWalutyField = value;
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
	}
}
