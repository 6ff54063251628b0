using magazyn.Logika.JPK.Model.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v1_0
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.42")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(AnonymousType = true, Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03095/")]
	[XmlRoot(Namespace = "http://jpk.mf.gov.pl/wzor/2016/03/09/03095/", IsNullable = false)]
	public class JPK : IJPK
	{
		private JPKNaglowek naglowekField;

		private JPKPodmiot1 podmiot1Field;

		private JPKFaktura[] fakturaField;

		private JPKFakturaCtrl fakturaCtrlField;

		private JPKStawkiPodatku stawkiPodatkuField;

		private JPKFakturaWiersz[] fakturaWierszField;

		private JPKFakturaWierszCtrl fakturaWierszCtrlField;

		public JPKNaglowek Naglowek
		{
			get
			{
				return naglowekField;
			}
			set
			{
				naglowekField = value;
			}
		}

		public JPKPodmiot1 Podmiot1
		{
			get
			{
				return podmiot1Field;
			}
			set
			{
				podmiot1Field = value;
			}
		}

		[XmlElement("Faktura")]
		public JPKFaktura[] Faktura
		{
			get
			{
				return fakturaField;
			}
			set
			{
				fakturaField = value;
			}
		}

		public JPKFakturaCtrl FakturaCtrl
		{
			get
			{
				return fakturaCtrlField;
			}
			set
			{
				fakturaCtrlField = value;
			}
		}

		public JPKStawkiPodatku StawkiPodatku
		{
			get
			{
				return stawkiPodatkuField;
			}
			set
			{
				stawkiPodatkuField = value;
			}
		}

		[XmlElement("FakturaWiersz")]
		public JPKFakturaWiersz[] FakturaWiersz
		{
			get
			{
				return fakturaWierszField;
			}
			set
			{
				fakturaWierszField = value;
			}
		}

		public JPKFakturaWierszCtrl FakturaWierszCtrl
		{
			get
			{
				return fakturaWierszCtrlField;
			}
			set
			{
				fakturaWierszCtrlField = value;
			}
		}
	}
}
