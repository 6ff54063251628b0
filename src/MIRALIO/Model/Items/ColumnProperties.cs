using System.Drawing;
using System.Drawing.Design;
using magazyn;
using magazyn.MIRALIO.Utils;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Właściwości konfigurowalna kolumny w tabelaryzacji szablonu
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(ComplexColumnProperties))]    
    public class ColumnProperties
    {
        public ColumnProperties()
        {
        }

        private string m_columnName = null;
        
        /// <summary>
        /// Oryginalna nazwa kolumny
        /// </summary>
        public string ColumnName
        {
            get { return m_columnName; }
            set { m_columnName = value; }
        }

        private string m_columnOutputName = null;
        
        /// <summary>
        /// Nazwa kolumny wypisywana na szablonie wydruku
        /// </summary>
        public string ColumnOutputName
        {
            get { return m_columnOutputName; }
            set { m_columnOutputName = value; }
        }


        private bool m_hidden = false;
        
        /// <summary>
        /// Czy kolumna powinna zostać ukryta w szablonie wydruku?
        /// </summary>
        public bool Hidden
        {
            get { return m_hidden ; }
            set { m_hidden = value; }
        }

        private bool m_summed = false;

        /// <summary>
        /// Gdy wartość true, to wartość z kolumny jest sumowana, a suma wypisywana w stopce tabeli.
        /// </summary>
        /// <remarks>Możliwe tylko dla typu integer i decimal</remarks>
        public bool Summed
        {
            get { return m_summed; }
            set { m_summed = value; }
        }

        /// <summary>
        /// Starts from the shared printing default; only meaningful when IsPrecisionable is set.
        /// </summary>
        private int m_precision = TemplatePrinting.DefaultPrecision;

        
        /// <summary>
        /// Określa ile miejsc po przecinku ma być wyświetlane dla liczb.
        /// </summary>
        public int Precision
        {
            get { return m_precision; }
            set { m_precision = value; }
        }

        /// <summary>
        /// Relative weight: with weights 2 and 1, the first column gets two thirds of the shared
        /// width.
        /// </summary>
        private int m_widthWeight = 2;

       
        /// <summary>
        /// Określa względną szerokość tej kolumny do innych.
        /// Kolumny mogą mieć ustawiane wartości takie same (oznacza to że obie kolumny powinny mieć tę samą szerokość).
        /// Wymagana na szablonie co najmniej jedna kolumna posiada ustawione Weight na wartość inną niż 0.
        /// </summary>
        public int WidthWeight
        {
            get { return m_widthWeight; }
            set { m_widthWeight = value; }
        }

        private StringAlignment m_alignment = StringAlignment.Near;
        
        /// <summary>
        /// Ustawia poziome wyrównanie zawartości komórek w kolumnie na szablonie wydruku.
        /// </summary>
        public StringAlignment Alignment
        {
            get { return m_alignment; }
            set { m_alignment = value; }
        }


        private bool m_isSummable;
        
        /// <summary>
        /// Określa czy kolumna ma wartość numeryczną (całkowitą lub rzeczywistą) umożliowiając jej zsumowanie.
        /// </summary>
        public bool IsSummable
        {
            get { return m_isSummable; }
            set { m_isSummable = value; }
        }

        private bool m_isPrecisionable;
       
        /// <summary>
        /// Określa czy kolumna ma wartość rzeczywistą umożliwiajcą ustawienie precyzji (ilości miejsc po przecinku)
        /// </summary>
        public bool IsPrecisionable
        {
            get { return m_isPrecisionable; }
            set { m_isPrecisionable = value; }
        }

        /// <summary>
        /// Określa czy kolumna to data/czas
        /// </summary>
        public bool IsDateTime { get; set; }

        private bool m_isCodable;

        /// <summary>
        /// Określa czy kolumna ma wartość którą można zakodować
        /// </summary>
        public bool IsCodable
        {
            get { return m_isCodable; }
            set { m_isCodable = value; }
        }
	

        /// <summary>
        /// NONE means the cell is printed as text rather than a barcode.
        /// </summary>
        private BARCODETYPE m_codingType = BARCODETYPE.UNSPECIFIED;

        
        /// <summary>
        /// Określa na jaki kod kreskowy ma być wygenerowana komórka w tabeli.
        /// </summary>
        public BARCODETYPE CodingType
        {
            get { return m_codingType; }
            set { m_codingType = value; }
        }

        /// <summary>
        /// Barcode height for cells of this column; 30 is the default until changed.
        /// </summary>
        private int m_barcodeHeight = 30;

        /// <summary>
        /// Mówi jaka ma byc wysokość kodu kreskowego dla komórek w niniejszej kolumnie.
        /// </summary>
        public int BarcodeHeight
        {
            get { return m_barcodeHeight; }
            set { m_barcodeHeight = value; }
        }



        private bool m_thousandSeparator = false;

        /// <summary>
        /// Czy komórki w kolumnie mają mieć stosowany separator tysięcy?
        /// </summary>
        public bool ThousandSeparator
        {
            get { return m_thousandSeparator; }
            set { m_thousandSeparator = value; }
        }

        /// <summary>
        /// Ustawia jak zawartość komórki ma być formatowana w szablonie wydruku.
        /// </summary>
        public DateTimeFormat DateTimeFormat { get; set; } = DateTimeFormat.Krotki;

        private FontStyle m_fontStyle = FontStyle.Regular;
        /// <summary>
        /// Ustawienie pogrubienia czcionki w kolumnie.
        /// </summary>
        public FontStyle FontStyle
        {
            get { return m_fontStyle; }
            set { m_fontStyle = value; }
        }

        /// <summary>
        /// Tworzy kopię obiektu
        /// </summary>
        /// <returns>Kopia obiektu o tych samych właściwościach</returns>
        public virtual ColumnProperties Clone()
        {
            // MemberwiseClone copies every field shallowly; all fields here are strings, enums or
            // value types, so the copy shares nothing mutable with the original.
            return (ColumnProperties)(this.MemberwiseClone());
        }

        public override string ToString()
        {
            return T.R( ColumnName );
        }

        /// <summary>
        /// Compares every configurable setting except DateTimeFormat, so two columns that differ
        /// only in date format count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ColumnProperties))
                return false;

            ColumnProperties cp = obj as ColumnProperties;
            // Alignment is read from the field on this side and from the property on the other;
            // both return the same stored value.
            if (!(cp.Alignment == this.m_alignment))
                return false;
            if (!(cp.ColumnName == this.m_columnName)) 
                return false;
            if (!(cp.ColumnOutputName == this.ColumnOutputName))
                return false;
            if (!(cp.Hidden == this.Hidden))
                return false;            
            if (!(cp.Precision == this.Precision))
                return false;
            if (!(cp.IsPrecisionable == this.IsPrecisionable))
                return false;
            if (!(cp.IsDateTime == this.IsDateTime))
                return false;
            if (!(cp.IsSummable == this.IsSummable))
                return false;
            if (!(cp.Summed == this.Summed))
                return false;
            if (!(cp.WidthWeight == this.WidthWeight))
                return false;
            if (!(cp.CodingType == this.CodingType))
                return false;
            if (!(cp.IsCodable == this.IsCodable))
                return false;
            if (!(cp.ThousandSeparator == this.ThousandSeparator))
                return false;
            if (!(cp.FontStyle == this.FontStyle))
                return false;
            if (!(cp.BarcodeHeight == this.BarcodeHeight))
                return false;
            return true;
        }

        /// <summary>
        /// Hash code stays reference-based while Equals is value-based, so two equal instances can
        /// land in different hash buckets.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
