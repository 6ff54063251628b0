using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using magazyn.Logika.JPK.Model.Enums.v1_0;

namespace magazyn.Logika.JPK.Model.Warehouse
{

  [Serializable]
  [GeneratedCode("xsd", "2.0.50727.42")]
  [DesignerCategory("code")]
  [DebuggerStepThrough]
  [XmlType(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2016/03/09/03093/")]
  [XmlRoot(Namespace="http://jpk.mf.gov.pl/wzor/2016/03/09/03093/", IsNullable=false)]
  public class JPK
  {

    private TNaglowek naglowekField;

    private JPKPodmiot1 podmiot1Field;

    private string magazynField;

    private JPKPZ pzField;

    private JPKWZ wzField;

    private JPKRW rwField;

    private JPKMM mmField;

    public TNaglowek Naglowek
    {
      get
      {
        return this.naglowekField;
      }
      set
      {
        this.naglowekField = value;
      }
    }

    public JPKPodmiot1 Podmiot1
    {
      get
      {
        return this.podmiot1Field;
      }
      set
      {
        this.podmiot1Field = value;
      }
    }

    [XmlElement(DataType="token")]
    public string Magazyn
    {
      get
      {
        return this.magazynField;
      }
      set
      {
        this.magazynField = value;
      }
    }

    public JPKPZ PZ
    {
      get
      {
        return this.pzField;
      }
      set
      {
        this.pzField = value;
      }
    }

    public JPKWZ WZ
    {
      get
      {
        return this.wzField;
      }
      set
      {
        this.wzField = value;
      }
    }

    public JPKRW RW
    {
      get
      {
        return this.rwField;
      }
      set
      {
        this.rwField = value;
      }
    }

    public JPKMM MM
    {
      get
      {
        return this.mmField;
      }
      set
      {
        this.mmField = value;
      }
    }
  }
  

  [Serializable]
  [GeneratedCode("xsd", "2.0.50727.42")]
  [DebuggerStepThrough]
  [DesignerCategory("code")]
  [XmlType(Namespace="http://jpk.mf.gov.pl/wzor/2016/03/09/03093/")]
  public class TNaglowek
  {

    private TNaglowekKodFormularza kodFormularzaField;

    private sbyte wariantFormularzaField;

    private sbyte celZlozeniaField;

    private DateTime dataWytworzeniaJPKField;

    private DateTime dataOdField;

    private DateTime dataDoField;

    private magazyn.Logika.JPK.Model.Enums.v1_0.currCode_Type domyslnyKodWalutyField;

    private magazyn.Logika.JPK.Model.Enums.v1_0.TKodUS kodUrzeduField;

    public TNaglowekKodFormularza KodFormularza
    {
      get
      {
        return this.kodFormularzaField;
      }
      set
      {
        this.kodFormularzaField = value;
      }
    }

    public sbyte WariantFormularza
    {
      get
      {
        return this.wariantFormularzaField;
      }
      set
      {
        this.wariantFormularzaField = value;
      }
    }

    public sbyte CelZlozenia
    {
      get
      {
        return this.celZlozeniaField;
      }
      set
      {
        this.celZlozeniaField = value;
      }
    }

    public DateTime DataWytworzeniaJPK
    {
      get
      {
        return this.dataWytworzeniaJPKField;
      }
      set
      {
        this.dataWytworzeniaJPKField = value;
      }
    }

    [XmlElement(DataType="date")]
    public DateTime DataOd
    {
      get
      {
        return this.dataOdField;
      }
      set
      {
        this.dataOdField = value;
      }
    }

    [XmlElement(DataType="date")]
    public DateTime DataDo
    {
      get
      {
        return this.dataDoField;
      }
      set
      {
        this.dataDoField = value;
      }
    }

    public magazyn.Logika.JPK.Model.Enums.v1_0.currCode_Type DomyslnyKodWaluty
    {
      get
      {
        return this.domyslnyKodWalutyField;
      }
      set
      {
        this.domyslnyKodWalutyField = value;
      }
    }

    public magazyn.Logika.JPK.Model.Enums.v1_0.TKodUS KodUrzedu
    {
      get
      {
        return this.kodUrzeduField;
      }
      set
      {
        this.kodUrzeduField = value;
      }
    }
  }
  

  [Serializable]
  [GeneratedCode("xsd", "2.0.50727.42")]
  [DebuggerStepThrough]
  [DesignerCategory("code")]
  [XmlType(AnonymousType=true, Namespace="http://jpk.mf.gov.pl/wzor/2016/03/09/03093/")]
  public class TNaglowekKodFormularza
  {

    private string kodSystemowyField;

    private string wersjaSchemyField;

    private TKodFormularza valueField;

    public TNaglowekKodFormularza()
    {
      this.kodSystemowyField = "JPK_MAG (1)";
      this.wersjaSchemyField = "1-0";
    }

    [XmlAttribute]
    public string kodSystemowy
    {
      get
      {
        return this.kodSystemowyField;
      }
      set
      {
        this.kodSystemowyField = value;
      }
    }

    [XmlAttribute]
    public string wersjaSchemy
    {
      get
      {
        return this.wersjaSchemyField;
      }
      set
      {
        this.wersjaSchemyField = value;
      }
    }

    [XmlText]
    public TKodFormularza Value
    {
      get
      {
        return this.valueField;
      }
      set
      {
        this.valueField = value;
      }
    }
  }
}
