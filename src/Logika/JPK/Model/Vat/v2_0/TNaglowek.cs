using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Vat.v2_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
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
            get { return this.kodFormularzaField; }
            set { this.kodFormularzaField = value; }
        }

        public sbyte WariantFormularza
        {
            get { return this.wariantFormularzaField; }
            set { this.wariantFormularzaField = value; }
        }

        public DateTime DataWytworzeniaJPK
        {
            get { return this.dataWytworzeniaJPKField; }
            set { this.dataWytworzeniaJPKField = value; }
        }

        [XmlElement(DataType = "token")]
        public string NazwaSystemu
        {
            get { return this.nazwaSystemuField; }
            set { this.nazwaSystemuField = value; }
        }

        public TNaglowekCelZlozenia CelZlozenia
        {
            get { return this.celZlozeniaField; }
            set { this.celZlozeniaField = value; }
        }

        public TKodUS KodUrzedu
        {
            get { return this.kodUrzeduField; }
            set { this.kodUrzeduField = value; }
        }

        [XmlElement(DataType = "gYear")]
        public string Rok
        {
            get { return this.rokField; }
            set { this.rokField = value; }
        }

        public sbyte Miesiac
        {
            get { return this.miesiacField; }
            set { this.miesiacField = value; }
        }
    }
}
