using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Model.Invoices.v4_0
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://jpk.mf.gov.pl/wzor/2022/02/17/02171/")]
    public class TNaglowek
    {
        private TNaglowekKodFormularza kodFormularzaField;
        private sbyte wariantFormularzaField;
        private sbyte celZlozeniaField;
        private DateTime dataWytworzeniaJPKField;
        private DateTime dataOdField;
        private DateTime dataDoField;
        private TKodUS kodUrzeduField;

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

        public sbyte CelZlozenia
        {
            get { return this.celZlozeniaField; }
            set { this.celZlozeniaField = value; }
        }

        public DateTime DataWytworzeniaJPK
        {
            get { return this.dataWytworzeniaJPKField; }
            set { this.dataWytworzeniaJPKField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataOd
        {
            get { return this.dataOdField; }
            set { this.dataOdField = value; }
        }

        [XmlElement(DataType = "date")]
        public DateTime DataDo
        {
            get { return this.dataDoField; }
            set { this.dataDoField = value; }
        }

        public TKodUS KodUrzedu
        {
            get { return this.kodUrzeduField; }
            set { this.kodUrzeduField = value; }
        }
    }
}
