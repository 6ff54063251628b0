/*
 * A template text element bound to a data column. DrawItem and PrepareItem choose the shown text
 * by mode. In print mode it is the stored value, translated with the template language when the
 * column is listed in TemplateSettings.TranslatedColumns. In design mode it is the translated
 * label, drawn in gray. When a barcode coding type is set, drawing passes to the codable base
 * instead. GetFormattedValue turns a raw column value into text, optionally as an amount in words.
 * CopyTo, Clone and Equals extend the text item's versions with the column fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using magazyn;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Utils;
using magazyn.Commons.GraphicsAdapters;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using magazyn.Logika.AmountToText;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.MIRALIO.Utils;

namespace magazyn.MIRALIO.Model.Items
{
    public class MIRALIOTextColumnItem : MIRALIOTextItem
    {
        #region Pola
        protected bool m_forceAmountToText = false;

        /// <summary>
        /// Wymuszone przekształcenie wartości kolumny do tekstu (tylko dla wartości numerycznych)
        /// Na rzeczywistym wydruku.
        /// </summary>
        [LocalizedDisplayName("Kwota słownie")]
        [TypeConverter(typeof(CustomBooleanConverter))]
        public bool ForceAmountToText
        {
            get { return m_forceAmountToText; }
            set { m_forceAmountToText= value; }
        }

        /// <summary>
        /// Język kwoty słownie
        /// </summary>
        [LocalizedDisplayName("Język kwoty słownie")]
        public AmountToTextLanguages AmountToTextLanguage
        {
            get { return m_amountToTextLanguage; }
            set { m_amountToTextLanguage = value; }
        }

        private string m_sampleValue;

        /// <summary>
        /// Przykładowa wartość dla testów.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string SampleValue
        {
            get { return m_sampleValue; }
            // A new sample value marks the cached barcode stale, so it is regenerated from the new
            // text.
            set {
                m_sampleValue = value;
                InvalidateBarcode = true;
            }
        }

        /// <summary>
        /// Etykieta umożliwiająca odróżnienie niniejszych kolumn
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            // Redeclares the inherited Label and only reads and writes m_label. Unlike the base
            // setter, it does not copy the text into m_value, mark the barcode stale or raise
            // OnItemChanged, and it is hidden from the property grid.
            get { return m_label; }
            set { m_label = value; }
        }
	

        private string m_columnName;

        /// <summary>
        /// Nazwa kolumny z której niniejszy obiekt będzie pobierał dane
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ColumnName
        {
            get { return m_columnName; }
            // Rebinding to another column marks the barcode stale, since the encoded value now
            // comes from a different column.
            set {
                m_columnName = value;
                InvalidateBarcode = true;
            }
        }

        /// <summary>
        /// Nazwa kolumny w której niniejszy obiekt będzie pobierał dane
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [LocalizedDisplayName("Nazwa kolumny")]
        [ReadOnly(true)]
        public string ColumnNameProp
        {
            // Display-only form of ColumnName, translated through T.R. It is read-only and
            // excluded from XML, so only ColumnName is stored.
            get {
                return T.R(m_columnName);
            }
        }

        /// <summary>
        /// Język kwoty słownie
        /// </summary>
        protected AmountToTextLanguages m_amountToTextLanguage;

        #endregion

        #region Metody
        public MIRALIOTextColumnItem() 
        {
            ItemKind = MIRALIOItemKind.Kolumna;   
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // The brush is synced to the current color before branching, so both the barcode path
            // and the text path draw with it.
            PrepareBrush();

            if (CodingType != BARCODETYPE.UNSPECIFIED)
            {
                base.DrawItem(graphics, context);
                return;
            }

            Brush staticBrush = new SolidBrush(Color.Gray);

            // The same text choice is made in PrepareItem, so the size measured there matches what
            // is drawn here.
            string s = "";
            if (context.IsPrintMode)
            {
                s = m_value;
                if (TemplateSettings.TranslatedColumns.Contains(ColumnName)) s = T.R(m_value, TemplateSettings.Language);
            }
            else
            {
                s = T.R(m_label);
            }


            // Bound columns draw in gray in design view; only print mode uses the item's own
            // color.
            Brush usedBrush = context.IsPrintMode ? m_brush : staticBrush;

            // With FitToText the frame is resized on every draw to the rotated size of the trimmed
            // text, while the untrimmed text is what gets drawn.
            if (this.FitToText)
                m_size = ItemUtils.MeasureStringAndRotate(graphics, s.Trim(), m_font, Rotation);

            RectangleF rectf = new RectangleF(m_point.X, m_point.Y, m_size.Width, m_size.Height);
            // The frame outline is drawn only outside print mode, with the focus pen when the item
            // is selected.
            if (!context.IsPrintMode)
            {
                graphics.DrawRectangle(m_focused ? m_focusedPen : m_pen, rectf.X, rectf.Y, rectf.Width, rectf.Height);
            }

            StringFormat format = new StringFormat();
            format.Alignment = m_horizontalAlign;
            format.LineAlignment = m_verticalAlign;
            if (!WrapText)
                format.FormatFlags |= StringFormatFlags.NoWrap;

            // NoClip lets text spill past the frame; NoWrap is added only when wrapping is off.
            format.FormatFlags |= StringFormatFlags.NoClip;

            // A fitted item is drawn from its top-left point without the rectangle or
            // StringFormat, so the alignment settings apply only to fixed-size frames.
            if (this.FitToText)
                graphics.DrawString(s, m_font, usedBrush, this.Point.X, this.Point.Y, ItemUtils.ToLMTextRotation(this.Rotation));
            else
                graphics.DrawString(s, m_font, usedBrush, rectf, format, ItemUtils.ToLMTextRotation(Rotation));

            // Only the temporary gray brush is freed here; m_brush stays with the item. The
            // barcode branch returns before this brush is created.
            graphics.DisposeObject(staticBrush);
        }

        public override void PrepareItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // Mirrors DrawItem's text choice but measures without rotation, and only changes the
            // size when FitToText is on.
            string s = "";
            if (context.IsPrintMode)
            {
                s = m_value;
                if (TemplateSettings.TranslatedColumns.Contains(ColumnName)) s = T.R(m_value, TemplateSettings.Language);
            }
            else
            {
                s = T.R(m_label);
            }

            if (this.FitToText)
                m_size = graphics.MeasureString(s.Trim(), m_font).ToSize();
        }

        /// <summary>
        /// Zwraca sformatowaną wartość z przechowywanej wartości value
        /// Funkcja przydatna przy drukowaniu na rzeczywistym szablonie.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual string GetFormattedValue(object value )
        {
            // Null becomes an empty string. With ForceAmountToText, the value is converted to
            // decimal and spelled out in the chosen language and the template currency. If the
            // conversion or the spelling throws, a warning is traced and the plain ToString below
            // is used, so a value such as "abc" comes back unchanged.
            if (value == null)
                return "";

            if (ForceAmountToText)
            {
                try
                {
                    return AmountToTextFactory.Create(AmountToTextLanguage, TemplateSettings.Currency).ToText(Converter.AnyNumberTo<decimal>(value));
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Bład podczas konwersji (ignoruję): " + ex.Message);
                }
            }

            return value.ToString();
        }

        public override string ToString()
        {
            return GetType().Name + "[Kolumna: " + m_columnName + ", Wartość: " + m_value  + "]";
        }

        /// <summary>
        /// Copies the column-specific fields after the base copy; item must be a
        /// MIRALIOTextColumnItem or the cast throws.
        /// </summary>
        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            MIRALIOTextColumnItem item2 = (MIRALIOTextColumnItem)item;
            item2.m_forceAmountToText = m_forceAmountToText;
            item2.m_sampleValue = m_sampleValue;
            item2.m_columnName = m_columnName;
            item2.m_amountToTextLanguage = m_amountToTextLanguage;
        }
        public override object Clone()
        {
            // Goes through CopyTo, so both the inherited text fields and the column fields reach
            // the new item.
            MIRALIOTextColumnItem item = new MIRALIOTextColumnItem();
            this.CopyTo(item);
            return item;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MIRALIOTextColumnItem))
                return false;
            MIRALIOTextColumnItem origItm = (MIRALIOTextColumnItem)obj;
            if (!base.Equals(origItm))
                return false;
            if (origItm.m_forceAmountToText != m_forceAmountToText)
                return false;
            if (origItm.m_sampleValue != m_sampleValue)
                return false;
            if (origItm.m_columnName != m_columnName)
                return false;
            if (origItm.m_amountToTextLanguage != m_amountToTextLanguage)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
