namespace magazyn.Logika.JPK.Model.Warehouse
{
	using System.Xml.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jpk.mf.gov.pl/wzor/2016/03/09/03093/")]
	public enum TKodFormularza {
		
		JPK_MAG,
		
		JPK_FA,
	}
}
