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
    public class JPKStawkiPodatku
    {
        private decimal stawka1Field;
        private decimal stawka2Field;
        private decimal stawka3Field;
        private decimal stawka4Field;
        private decimal stawka5Field;

        public JPKStawkiPodatku()
        {
            this.stawka1Field = 0.23m;
            this.stawka2Field = 0.08m;
            this.stawka3Field = 0.05m;
            this.stawka4Field = 0.04m;
            this.stawka5Field = 0.00m;
        }

        public decimal Stawka1
        {
            get { return this.stawka1Field; }
            set { this.stawka1Field = value; }
        }

        public decimal Stawka2
        {
            get { return this.stawka2Field; }
            set { this.stawka2Field = value; }
        }

        public decimal Stawka3
        {
            get { return this.stawka3Field; }
            set { this.stawka3Field = value; }
        }

        public decimal Stawka4
        {
            get { return this.stawka4Field; }
            set { this.stawka4Field = value; }
        }

        public decimal Stawka5
        {
            get { return this.stawka5Field; }
            set { this.stawka5Field = value; }
        }
    }
}
