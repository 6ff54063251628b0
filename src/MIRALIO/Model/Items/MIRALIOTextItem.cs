/*
 * A template element that prints a text label inside a frame with its own font, color, alignment
 * and wrapping. When a barcode coding type is set, it hands drawing to the codable base. FitToText
 * switches on automatic sizing: user resizing is disabled, ItemSize writes are ignored, and
 * PrepareItem and DrawItem overwrite the size with the measured text. Font, color and alignment
 * each have a property-grid form and a separate serializable form, because the displayed Font,
 * Color and PG properties are excluded from XML. The item owns its Font: replacing it, disposing
 * the item or copying onto another item disposes the old font, and copies get a cloned font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using magazyn;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Utils;
using magazyn.Commons.GraphicsAdapters;
using System.ComponentModel;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using magazyn.MIRALIO.Utils;

namespace magazyn.MIRALIO.Model.Items
{
    public class MIRALIOTextItem : MIRALIOCodableItem
    {
        #region Pola i właściwości
        protected bool m_fitToText = false;

        /// <summary>
        /// Odpowiednik CxWFText.AutoSize, określa czy ilość wyświetlanego tekstu na szablonie rzeczywistym ma być dostosowana do rozmiarów ramki. 
        /// (nawet gdy tekst ma wyjść poza ramkę)
        /// </summary>
        [LocalizedDisplayName("Auto-dopasowanie")]
        [TypeConverter(typeof(CustomBooleanConverter))]
        public bool FitToText
        {
            get { return m_fitToText; }
            // Turning fitting on clears all resize edges; turning it off allows all four. The size
            // itself is not touched here and changes on the next PrepareItem or DrawItem.
            set {
                if (value == true)
                    m_allowedResizeDirections = MIRALIOItemBase.ETCEdges.None;
                else
                    m_allowedResizeDirections = MIRALIOItemBase.ETCEdges.North | MIRALIOItemBase.ETCEdges.East | MIRALIOItemBase.ETCEdges.South | MIRALIOItemBase.ETCEdges.West;

                m_fitToText = value; 
            }
        }

        /// <summary>
        /// Rozmiar obiektu na szablonie. Zastępuje natywne Size, dzięki czemu możliwa jest edycja w PropertyGrid
        /// </summary>
        [LocalizedDisplayName("Rozmiar")]
        public Size ItemSize
        {
            get { return m_size; }
            set {
                // While FitToText is on, the size comes from the measured text, so assignments are
                // dropped silently and no change is raised.
                if (m_fitToText)
                    return;

                m_size = NormalizeWithMinimumSize(value);
                
                OnItemChanged();
            }
        }

        protected string m_label;

        /// <summary>
        /// Tekst
        /// </summary>
        [LocalizedDisplayName("Tekst")]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public string Label
        {
            get { return m_label; }
            set
            {
                m_label = value;
                // The label is mirrored into m_value, which the barcode path encodes, so a text
                // item's barcode follows its label.
                m_value = m_label;
                m_invalidateBarcode = true; // dla kodu kreskowego cała logika jest zrealizowana w value.
                OnItemChanged();
            }
        }

        protected bool m_wrapText = true;

        /// <summary>
        /// Określa zawijanie tekstu.
        /// </summary>
        [LocalizedDisplayName("Zawijanie wierszy")]
        [TypeConverter(typeof(CustomBooleanConverter))]
        public bool WrapText
        {
            get { return m_wrapText; }
            set
            {
                m_wrapText = value;
                OnItemChanged();
            }
        }

        protected StringAlignment m_verticalAlign = StringAlignment.Center;

        [Browsable(false)]
        public StringAlignment VerticalAlign
        {
            get { return m_verticalAlign; }
            set
            {
                m_verticalAlign = value;
                OnItemChanged();
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [LocalizedDisplayName("Wyr. pionowe")]
        [TypeConverter(typeof(EnumDescConverter))]
        public StringVerticalAlignment VerticalAlignmentPG
        {
            get
            {
                // Maps Near to Top, Center to Center and Far to Bottom. The default branch is
                // reached only by a value outside those three StringAlignment members.
                switch(VerticalAlign)
                {
                    case StringAlignment.Center:
                        return StringVerticalAlignment.Center;
                    case StringAlignment.Far:
                        return StringVerticalAlignment.Bottom;
                    case StringAlignment.Near:
                        return StringVerticalAlignment.Top;
                    default:
                        throw new Exception("get VerticalAlignmentPG: unsupported value: " + VerticalAlign);
                }   
            }
            set
            {
                // Goes through VerticalAlign so OnItemChanged fires; a value outside the three
                // cases leaves the alignment unchanged.
                switch (value)
                {
                    case StringVerticalAlignment.Top:
                        VerticalAlign = StringAlignment.Near;
                        break;
                    case StringVerticalAlignment.Center:
                        VerticalAlign = StringAlignment.Center;
                        break;
                    case StringVerticalAlignment.Bottom:
                        VerticalAlign = StringAlignment.Far;
                        break;
                }
            }
        }

        protected StringAlignment m_horizontalAlign = StringAlignment.Near;

        /// <summary>
        /// Określa poziomą pozycję tekstu w tekstowym elemencie szablonu w stosunku do ramki
        /// </summary>
        [Browsable(false)]
        public StringAlignment HorizontalAlignment
        {
            get { return m_horizontalAlign; }
            set
            {
                m_horizontalAlign = value;
                OnItemChanged();
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [LocalizedDisplayName("Wyr. poziome")]
        [TypeConverter(typeof(EnumDescConverter))]
        public StringHorizontalAlignment HorizontalAlignmentPG
        {
            get {
                // Same mapping on the horizontal axis: Near is Left and Far is Right.
                switch (HorizontalAlignment)
                {
                    case StringAlignment.Center:
                        return StringHorizontalAlignment.Center;
                    case StringAlignment.Far:
                        return StringHorizontalAlignment.Right;
                    case StringAlignment.Near:
                        return StringHorizontalAlignment.Left;
                    default:
                        throw new Exception(" get HorizontalAlignmentPG: unsupported value [" + HorizontalAlignment + "]");
                }
                } 
            set
            {
                switch (value)
                {
                    case StringHorizontalAlignment.Left:
                        HorizontalAlignment = StringAlignment.Near;
                        break;
                    case StringHorizontalAlignment.Center:
                        HorizontalAlignment = StringAlignment.Center;
                        break;
                    case StringHorizontalAlignment.Right:
                        HorizontalAlignment = StringAlignment.Far;
                        break;
                }
            }
        }

        /// <summary>
        /// Czcionka tekstu
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [LocalizedDisplayName("Czcionka")]
        public Font Font
        {
            get { return m_font; }
            set {
                // The previous font is disposed before the new one is stored. The item therefore
                // takes ownership of the Font it is given, and the font it replaced must not be
                // used afterwards.
                if (m_font != null)
                    m_font.Dispose();
                m_font = value;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public FontSerializer FontSerializer
        {
            get { return FontSerializer.FromFont(m_font); }
            // XML path for the font: it is rebuilt from the serializer form after disposing the
            // old one, without raising OnItemChanged.
            set { if (m_font != null)
                    m_font.Dispose();
                m_font = value.ToFont(); }
        }

        protected Font m_font;

        private Color m_color = Color.Black;

        /// <summary>
        /// Kolor elementu
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [LocalizedDisplayName("Kolor czcionki")]
        public Color Color
        {
            get { return m_color; }
            set {
                m_color = value;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public int ColorInt
        {
            // Stores the color as a signed ARGB integer for XML, since Color itself is XmlIgnore.
            // Opaque black, for example, is 0xFF000000, which reads as -16777216. The setter does
            // not raise OnItemChanged.
            get { return m_color.ToArgb(); }
            set { m_color = Color.FromArgb(value); }
        }

        #endregion

        #region Metody
        public MIRALIOTextItem()
        {
            // Defaults are a 12-point Arial font and the text "text". m_label is set directly, so
            // the Label setter's side effects do not run.
            m_font = new Font("Arial", 12);
            m_label = "text";
            ItemKind = MIRALIOItemKind.Tekst;            
        }

        public override void Dispose()
        {
            // Base resources are released first, then the owned font. The field is nulled, so a
            // later Dispose or copy skips it.
            base.Dispose();
            if (m_font != null)
            {
                m_font.Dispose();
                m_font = null;
            }
        }

        protected void PrepareBrush()
        {
            // The cast requires m_brush to be a SolidBrush. A new brush is made only when the
            // color has changed, so repeated draws reuse the same one.
            if (((SolidBrush)m_brush).Color != m_color)
            {
                m_brush.Dispose();
                m_brush = new SolidBrush(m_color);
            }
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            PrepareBrush();

            // Barcode items are drawn entirely by the base class; none of the text layout below
            // applies to them.
            if (CodingType != BARCODETYPE.UNSPECIFIED)
            {
                base.DrawItem(graphics, context);
                return;
            }
            // Fitted items are re-measured on each draw with rotation applied, which overwrites
            // the size set by PrepareItem.
            if (this.FitToText)
                m_size = ItemUtils.MeasureStringAndRotate(graphics, m_label, m_font, Rotation);

            RectangleF rectf = new RectangleF(m_point.X, m_point.Y, m_size.Width, m_size.Height);
            if (!context.IsPrintMode)
            {
                graphics.DrawRectangle(m_focused ? m_focusedPen : m_pen, rectf.X, rectf.Y, rectf.Width, rectf.Height);
            }

            // NoClip lets text run past the frame; NoWrap is set only when wrapping is off.
            StringFormat format = new StringFormat();
            format.Alignment = m_horizontalAlign;
            format.LineAlignment = m_verticalAlign;
            if (!m_wrapText)
                format.FormatFlags |= StringFormatFlags.NoWrap;

            format.FormatFlags |= StringFormatFlags.NoClip;

            // Fitted text is drawn from the top-left point with no rectangle or StringFormat, so
            // alignment and wrapping take effect only for fixed-size frames.
            if (this.FitToText)
                graphics.DrawString(m_label, m_font, m_brush, this.Point.X, this.Point.Y, ItemUtils.ToLMTextRotation(this.Rotation));
            else
                graphics.DrawString(m_label, m_font, m_brush, rectf, format, ItemUtils.ToLMTextRotation(Rotation));
            
        }

        public override void PrepareItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // Measures the unrotated label; DrawItem later replaces this with the rotated
            // measurement.
            if (this.FitToText)
                m_size = graphics.MeasureString(m_label, m_font).ToSize();
        }

        public override void CopyTo(MIRALIOItemBase item)
        {
            // Base fields are copied first, and the cast throws unless the target is a
            // MIRALIOTextItem. Fields are written directly, so no OnItemChanged is raised on the
            // target.
            base.CopyTo(item);
            MIRALIOTextItem item2 = (MIRALIOTextItem)item;
            item2.m_fitToText = m_fitToText;
            item2.m_label = m_label;
            item2.m_wrapText = m_wrapText;
            item2.m_verticalAlign = m_verticalAlign;
            item2.m_horizontalAlign = m_horizontalAlign;
            item2.m_color = m_color;
            if (m_font != null)
            {
                // The target's existing font is disposed and replaced with a clone, so each item
                // owns and later disposes its own Font. When the source has no font, the target
                // keeps its own.
                item2.m_font = SafeDispose(item2.m_font);// by zwolnic zasoby
                item2.m_font = (Font)m_font.Clone();
            }
        }

        public override object Clone()
        {
            MIRALIOTextItem item = new MIRALIOTextItem();
            this.CopyTo(item);
            return item;
        }

        public override bool Equals(object obj)
        {
             if (!(obj is MIRALIOTextItem))
                    return false;
            MIRALIOTextItem origItm = (MIRALIOTextItem)obj;
            if (!base.Equals(origItm))
                return false;
            if (origItm.m_fitToText != m_fitToText)
                return false;
            if (origItm.m_label != m_label)
                return false;
            if (origItm.m_wrapText != m_wrapText)
                 return false;
            if (origItm.m_verticalAlign != m_verticalAlign)
                return false;
            if (origItm.m_horizontalAlign != m_horizontalAlign)
                return false;
            // Fonts are compared with ItemUtils.FontCompare rather than by reference, since each
            // copy holds its own cloned Font instance.
            if (!ItemUtils.FontCompare(origItm.m_font, m_font))
                return false;
            if (origItm.m_color != m_color)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return GetType().Name + "[Text: " + m_label + "]";
        }
        #endregion
    }
}
