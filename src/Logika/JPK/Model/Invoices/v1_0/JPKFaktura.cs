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
	public class JPKFaktura : IJPKFakturaOld, IJPKFaktura
	{
		private DateTime p_1Field;

		private string p_2AField;

		private string p_3AField;

		private string p_3BField;

		private string p_3CField;

		private string p_3DField;

		private MSCountryCode_Type p_4AField;

		private bool p_4AFieldSpecified;

		private string p_4BField;

		private MSCountryCode_Type p_5AField;

		private bool p_5AFieldSpecified;

		private string p_5BField;

		private DateTime p_6Field;

		private bool p_6FieldSpecified;

		private decimal p_13_1Field;

		private decimal p_14_1Field;

		private decimal p_13_2Field;

		private decimal p_14_2Field;

		private decimal p_13_3Field;

		private decimal p_14_3Field;

		private decimal p_13_4Field;

		private decimal p_14_4Field;

		private decimal p_13_5Field;

		private decimal p_14_5Field;

		private decimal p_13_6Field;

		private bool p_13_6FieldSpecified;

		private decimal p_13_7Field;

		private bool p_13_7FieldSpecified;

		private decimal p_15Field;

		private bool p_16Field;

		private bool p_17Field;

		private bool p_18Field;

		private bool p_19Field;

		private string p_19AField;

		private string p_19BField;

		private string p_19CField;

		private bool p_20Field;

		private string p_20AField;

		private string p_20BField;

		private bool p_21Field;

		private string p_21AField;

		private string p_21BField;

		private string p_21CField;

		private DateTime p_22AField;

		private string p_22BField;

		private string p_22CField;

		private bool p_23Field;

		private bool p_106E_2Field;

		private bool p_106E_3Field;

		private string p_106E_3AField;

		private JPKFakturaRodzajFaktury rodzajFakturyField;

		private string przyczynaKorektyField;

		private string nrFaKorygowanejField;

		private string okresFaKorygowanejField;

		private decimal zALZaplataField;

		private decimal zALPodatekField;

		private string typField;

		public JPKFaktura()
		{
			p_16Field = false;
			p_17Field = false;
			p_18Field = false;
			p_19Field = false;
			p_19AField = "false";
			p_19BField = "false";
			p_19CField = "false";
			p_20Field = false;
			p_21Field = false;
			p_21AField = "false";
			p_21BField = "false";
			p_21CField = "false";
			p_23Field = false;
			p_106E_2Field = false;
			p_106E_3Field = false;
			p_106E_3AField = "false";
			typField = "G";
		}

		[XmlElement(DataType = "date")]
		public DateTime P_1
		{
			get
			{
				return p_1Field;
			}
			set
			{
				p_1Field = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_2A
		{
			get
			{
				return p_2AField;
			}
			set
			{
				p_2AField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_3A
		{
			get
			{
				return p_3AField;
			}
			set
			{
				p_3AField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_3B
		{
			get
			{
				return p_3BField;
			}
			set
			{
				p_3BField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_3C
		{
			get
			{
				return p_3CField;
			}
			set
			{
				p_3CField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_3D
		{
			get
			{
				return p_3DField;
			}
			set
			{
				p_3DField = value;
			}
		}

		public MSCountryCode_Type P_4A
		{
			get
			{
				return p_4AField;
			}
			set
			{
				p_4AField = value;
			}
		}

		[XmlIgnore]
		public bool P_4ASpecified
		{
			get
			{
				return p_4AFieldSpecified;
			}
			set
			{
				p_4AFieldSpecified = value;
			}
		}

		public string P_4B
		{
			get
			{
				return p_4BField;
			}
			set
			{
				p_4BField = value;
			}
		}

		public MSCountryCode_Type P_5A
		{
			get
			{
				return p_5AField;
			}
			set
			{
				p_5AField = value;
			}
		}

		[XmlIgnore]
		public bool P_5ASpecified
		{
			get
			{
				return p_5AFieldSpecified;
			}
			set
			{
				p_5AFieldSpecified = value;
			}
		}

		public string P_5B
		{
			get
			{
				return p_5BField;
			}
			set
			{
				p_5BField = value;
			}
		}

		[XmlElement(DataType = "date")]
		public DateTime P_6
		{
			get
			{
				return p_6Field;
			}
			set
			{
				p_6Field = value;
			}
		}

		[XmlIgnore]
		public bool P_6Specified
		{
			get
			{
				return p_6FieldSpecified;
			}
			set
			{
				p_6FieldSpecified = value;
			}
		}

		public decimal P_13_1
		{
			get
			{
				return p_13_1Field;
			}
			set
			{
				p_13_1Field = value;
			}
		}

		public decimal P_14_1
		{
			get
			{
				return p_14_1Field;
			}
			set
			{
				p_14_1Field = value;
			}
		}

		public decimal P_13_2
		{
			get
			{
				return p_13_2Field;
			}
			set
			{
				p_13_2Field = value;
			}
		}

		public decimal P_14_2
		{
			get
			{
				return p_14_2Field;
			}
			set
			{
				p_14_2Field = value;
			}
		}

		public decimal P_13_3
		{
			get
			{
				return p_13_3Field;
			}
			set
			{
				p_13_3Field = value;
			}
		}

		public decimal P_14_3
		{
			get
			{
				return p_14_3Field;
			}
			set
			{
				p_14_3Field = value;
			}
		}

		public decimal P_13_4
		{
			get
			{
				return p_13_4Field;
			}
			set
			{
				p_13_4Field = value;
			}
		}

		public decimal P_14_4
		{
			get
			{
				return p_14_4Field;
			}
			set
			{
				p_14_4Field = value;
			}
		}

		public decimal P_13_5
		{
			get
			{
				return p_13_5Field;
			}
			set
			{
				p_13_5Field = value;
			}
		}

		public decimal P_14_5
		{
			get
			{
				return p_14_5Field;
			}
			set
			{
				p_14_5Field = value;
			}
		}

		public decimal P_13_6
		{
			get
			{
				return p_13_6Field;
			}
			set
			{
				p_13_6Field = value;
			}
		}

		[XmlIgnore]
		public bool P_13_6Specified
		{
			get
			{
				return p_13_6FieldSpecified;
			}
			set
			{
				p_13_6FieldSpecified = value;
			}
		}

		public decimal P_13_7
		{
			get
			{
				return p_13_7Field;
			}
			set
			{
				p_13_7Field = value;
			}
		}

		[XmlIgnore]
		public bool P_13_7Specified
		{
			get
			{
				return p_13_7FieldSpecified;
			}
			set
			{
				p_13_7FieldSpecified = value;
			}
		}

		public decimal P_15
		{
			get
			{
				return p_15Field;
			}
			set
			{
				p_15Field = value;
			}
		}

		public bool P_16
		{
			get
			{
				return p_16Field;
			}
			set
			{
				p_16Field = value;
			}
		}

		public bool P_17
		{
			get
			{
				return p_17Field;
			}
			set
			{
				p_17Field = value;
			}
		}

		public bool P_18
		{
			get
			{
				return p_18Field;
			}
			set
			{
				p_18Field = value;
			}
		}

		public bool P_19
		{
			get
			{
				return p_19Field;
			}
			set
			{
				p_19Field = value;
			}
		}

		[XmlElement(DataType = "token")]
		[DefaultValue("false")]
		public string P_19A
		{
			get
			{
				return p_19AField;
			}
			set
			{
				p_19AField = value;
			}
		}

		[XmlElement(DataType = "token")]
		[DefaultValue("false")]
		public string P_19B
		{
			get
			{
				return p_19BField;
			}
			set
			{
				p_19BField = value;
			}
		}

		[XmlElement(DataType = "token")]
		[DefaultValue("false")]
		public string P_19C
		{
			get
			{
				return p_19CField;
			}
			set
			{
				p_19CField = value;
			}
		}

		public bool P_20
		{
			get
			{
				return p_20Field;
			}
			set
			{
				p_20Field = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_20A
		{
			get
			{
				return p_20AField;
			}
			set
			{
				p_20AField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_20B
		{
			get
			{
				return p_20BField;
			}
			set
			{
				p_20BField = value;
			}
		}

		public bool P_21
		{
			get
			{
				return p_21Field;
			}
			set
			{
				p_21Field = value;
			}
		}

		[XmlElement(DataType = "token")]
		[DefaultValue("false")]
		public string P_21A
		{
			get
			{
				return p_21AField;
			}
			set
			{
				p_21AField = value;
			}
		}

		[XmlElement(DataType = "token")]
		[DefaultValue("false")]
		public string P_21B
		{
			get
			{
				return p_21BField;
			}
			set
			{
				p_21BField = value;
			}
		}

		[XmlElement(DataType = "token")]
		[DefaultValue("false")]
		public string P_21C
		{
			get
			{
				return p_21CField;
			}
			set
			{
				p_21CField = value;
			}
		}

		[XmlElement(DataType = "date")]
		public DateTime P_22A
		{
			get
			{
				return p_22AField;
			}
			set
			{
				p_22AField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_22B
		{
			get
			{
				return p_22BField;
			}
			set
			{
				p_22BField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string P_22C
		{
			get
			{
				return p_22CField;
			}
			set
			{
				p_22CField = value;
			}
		}

		public bool P_23
		{
			get
			{
				return p_23Field;
			}
			set
			{
				p_23Field = value;
			}
		}

		public bool P_106E_2
		{
			get
			{
				return p_106E_2Field;
			}
			set
			{
				p_106E_2Field = value;
			}
		}

		public bool P_106E_3
		{
			get
			{
				return p_106E_3Field;
			}
			set
			{
				p_106E_3Field = value;
			}
		}

		[XmlElement(DataType = "token")]
		[DefaultValue("false")]
		public string P_106E_3A
		{
			get
			{
				return p_106E_3AField;
			}
			set
			{
				p_106E_3AField = value;
			}
		}

		public JPKFakturaRodzajFaktury RodzajFaktury
		{
			get
			{
				return rodzajFakturyField;
			}
			set
			{
				rodzajFakturyField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string PrzyczynaKorekty
		{
			get
			{
				return przyczynaKorektyField;
			}
			set
			{
				przyczynaKorektyField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string NrFaKorygowanej
		{
			get
			{
				return nrFaKorygowanejField;
			}
			set
			{
				nrFaKorygowanejField = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string OkresFaKorygowanej
		{
			get
			{
				return okresFaKorygowanejField;
			}
			set
			{
				okresFaKorygowanejField = value;
			}
		}

		public bool ShouldSerializeZALZaplata()
		{
			return RodzajFaktury == JPKFakturaRodzajFaktury.ZAL;
		}

		public decimal ZALZaplata
		{
			get
			{
				return zALZaplataField;
			}
			set
			{
				zALZaplataField = value;
			}
		}

		public bool ShouldSerializeZALPodatek()
		{
			return RodzajFaktury == JPKFakturaRodzajFaktury.ZAL;
		}

		public decimal ZALPodatek
		{
			get
			{
				return zALPodatekField;
			}
			set
			{
				zALPodatekField = value;
			}
		}

		[XmlAttribute]
		public string typ
		{
			get
			{
				return typField;
			}
			set
			{
				typField = value;
			}
		}
    }
}
