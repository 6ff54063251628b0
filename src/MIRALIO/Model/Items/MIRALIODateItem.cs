/*
 * A report element that shows the moment it is drawn, either as text or, when a coding type is
 * chosen, as a barcode drawn by the codable base. The format and label setters raise
 * OnItemChanged. DrawItem computes the date string afresh on every call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using System.ComponentModel;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Utils;
using magazyn.Commons.GraphicsAdapters;
using magazyn.MIRALIO.Model.Print;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Obiekt wyświetlający datę wydruku raportu
    /// </summary>
    public class MIRALIODateItem : MIRALIOTextItem
    {
        private DateTimeFormat m_dateFormat = DateTimeFormat.Krotki;

        [LocalizedDisplayName("Format daty")]
        [TypeConverter(typeof(EnumDescConverter))]
        public DateTimeFormat DateFormat
        {
            get { return m_dateFormat; }
            set 
            {
                m_dateFormat = value;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public string Label
        {
            get { return m_label; }
            set
            {
                m_label = value;
                OnItemChanged();
            }
        }

        public MIRALIODateItem()
        {
            this.ItemKind = MIRALIOItemKind.Data_Wydruku;
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // DateTime.Now is read on each draw, so the preview and the printout each show their
            // own drawing time in the current culture. A format not matched below falls back to
            // DateTime.ToString().
            String dtValue = null;
            if (m_dateFormat == DateTimeFormat.Dlugi)
            {
                dtValue = DateTime.Now.ToLongDateString();
            }
            else if (m_dateFormat == DateTimeFormat.Krotki)
            {
                dtValue = DateTime.Now.ToShortDateString();
            }
            else if (m_dateFormat == DateTimeFormat.Miesiac_Rok)
            {
                dtValue = DateTime.Now.ToString("MMMM yyyy");
            }
            else
            {
                dtValue = DateTime.Now.ToString();
            }

            if (CodingType != BARCODETYPE.UNSPECIFIED)
            {
                // Assigning Value sets the invalidation flag, so the barcode is re-encoded with
                // the current date on every draw before the base class draws it.
                Value = dtValue;
                base.DrawItem(graphics, context);
            }
            else
            {
                // Text path: the date is drawn inside the item rectangle with the item's
                // alignment, font, brush and rotation.
                StringFormat drawFormat = new StringFormat();
                drawFormat.Alignment = this.HorizontalAlignment;
                drawFormat.LineAlignment = this.VerticalAlign;
                Rectangle drawRect = new Rectangle(this.Point.X, this.Point.Y, this.ItemSize.Width, this.ItemSize.Height);

                graphics.DrawString(dtValue, m_font, m_brush, drawRect, drawFormat, ItemUtils.ToLMTextRotation(Rotation));
                // The designer shows a focus outline or a plain outline; print mode draws the text
                // only.
                if (Focused == true && context.IsPrintMode == false)
                {
                    graphics.DrawRectangle(m_focusedPen, drawRect);
                }
                else
                {
                    if (context.IsPrintMode == false)
                        graphics.DrawRectangle(m_pen, drawRect);
                }
            }
        }


        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            MIRALIODateItem copyObj = (MIRALIODateItem)item;
            copyObj.m_dateFormat = this.m_dateFormat;
        }

        public override object Clone()
        {
            MIRALIODateItem newObj = new MIRALIODateItem();
            this.CopyTo(newObj);
            return newObj;
        }

        public override bool Equals(object obj)
        {
            MIRALIODateItem ci = obj as MIRALIODateItem;
            if (ci == null) return false;

            if (!(base.Equals(ci))) return false;
            if (ci.m_dateFormat != this.m_dateFormat) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
