/*
 * Base for items that render their Value as a linear barcode or a QR code image. Changes to Value,
 * CodingType or rotation only mark the cached image stale through m_invalidateBarcode. DrawItem
 * then recomputes the minimum size, widens the item if needed and calls PrepareBarcode, which
 * encodes an unrotated bitmap and turns it by the item's rotation. In print mode the image is
 * rebuilt on every draw regardless of the flag. The item owns m_image and releases it in
 * PrepareBarcode and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Utils;
using magazyn.MIRALIO.Model.Print;
using System.ComponentModel;
using System.Diagnostics;
using magazyn.Commons.GraphicsAdapters;
using ZXing;
using ZXing.Common;
using System.Threading;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Klasa bazowa dla wszystkich elementów, które mogą być zakodowane
    /// w postaci kresek lub QR ...
    /// </summary>
    public class MIRALIOCodableItem : MIRALIOItemBase
    {
        protected Barcode m_barcode;
        protected Image m_image;
        /// <summary>
        /// Set by Value, CodingType, rotation changes and, for QR codes, any item change; cleared
        /// by DrawItem once the image has been rebuilt.
        /// </summary>
        protected bool m_invalidateBarcode;
        protected BARCODETYPE m_codingType;
        protected string m_value;

        /// <summary>
        /// Wartość wykorzystywana jako demonstracyjna podczas podglądu
        /// zakodowanego elementu.
        /// </summary>
        [Browsable(false)]
        public virtual string DesignModeValue => "0123456789";

        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool InvalidateBarcode
        {
            get { return m_invalidateBarcode; }
            set { m_invalidateBarcode = value; }
        }

        /// <summary>
        ///  Metoda zastosowanego kodowania obrazu
        /// </summary>
        [LocalizedDisplayName("Kodowanie")]
        [TypeConverter(typeof(EnumDescConverter))]
        public virtual BARCODETYPE CodingType 
        {
            get { return m_codingType; }
            set 
            {
                m_codingType = value;
                // Choosing UNSPECIFIED leaves the flag alone, since DrawItem draws an empty item
                // for that type whatever the cached image holds.
                if (value != BARCODETYPE.UNSPECIFIED) m_invalidateBarcode = true;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public virtual string Value 
        {
            get { return m_value; }
            set 
            {
                m_value = value;
                m_invalidateBarcode = true;
                OnItemChanged();
            }
        }

        protected bool GS1Format
        {
            get; set;
        }

        public MIRALIOCodableItem ()
        {
            m_image = null;
            // The encoder is created once per item and reused by later PureEncode and Encode
            // calls, which receive the value themselves.
            m_barcode = new Barcode(Value, BARCODETYPE.UNSPECIFIED);
            m_barcode.IncludeLabel = false;
            m_invalidateBarcode = false;
            CodingType = BARCODETYPE.UNSPECIFIED;
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // Print mode always rebuilds, so a printout never reuses an image that the designer
            // encoded from the sample value.
            if (m_invalidateBarcode || context.IsPrintMode)
            {
                CalculateMinimumSize(context.IsPrintMode);
                if (MinimumSize.Width > ItemSize.Width)
                {
                    ItemSize = new Size(MinimumSize.Width, ItemSize.Height);
                }
                // The image is encoded unrotated and turned afterwards, so for a quarter turn the
                // sides are swapped. A 40×200 item rotated by 90 is encoded for a 200×40 area and
                // becomes 40×200 after rotating.
                if (IsOrthogonalRotation) PrepareBarcode(ItemSize.Height, ItemSize.Width, context.IsPrintMode);
                else PrepareBarcode(ItemSize.Width, ItemSize.Height, context.IsPrintMode);
                m_invalidateBarcode = false;
            }
            RectangleF rect = new RectangleF(this.Point.X, this.Point.Y, this.ItemSize.Width, this.ItemSize.Height);
            if (CodingType == BARCODETYPE.UNSPECIFIED || m_image == null)
            {
                DrawEmptyItem(graphics);
            }
            else if (CodingType == BARCODETYPE.QR_CODE)
            {
                // QR codes are drawn centred at their encoded pixel size. An image larger than the
                // item gets offset 0 and starts at the item's corner. Example: a 100×100 item with
                // an 84×84 image gives dx = dy = 8.
                int dx = (this.ItemSize.Width - m_image.Width) / 2;
                if (dx < 0) dx = 0;
                int dy = (this.ItemSize.Height - m_image.Height) / 2;
                if (dy < 0) dy = 0;
                graphics.DrawImage(m_image, this.Point.X + dx, this.Point.Y + dy, m_image.Width, m_image.Height);
            }
            else
            {
                graphics.DrawImage(m_image, rect);
            }

            
            if (Focused == true && context.IsPrintMode == false)
            {
                graphics.DrawRectangle(m_focusedPen, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }

        /// <summary>
        /// Przygotuj plik obrazu do wyrenderowania. Jeżeli plik nie istnieje
        /// zakoduj obraz. Metoda ustawia również parametry potrzebne do
        /// zakodowania pliku
        /// </summary>
        public void PrepareBarcode(int width, int height, bool isPrintMode)
        {
            // The previous image is released first. If nothing is produced below, m_image stays
            // null and DrawItem draws an empty item.
            if (m_image != null)
            {
                m_image.Dispose();
                m_image = null;
            }

            var txt_value = Value;
            // An empty value is replaced by sample digits only in the designer; when printing, an
            // empty value yields no barcode image at all.
            if(String.IsNullOrEmpty(txt_value) && isPrintMode == false)
            {
                txt_value = DesignModeValue;
            }

            if (m_codingType == BARCODETYPE.QR_CODE)
            {
                BarcodeWriter barcodeWriter = QRUtils.GenerateBarcodeWriter(width, height);
                barcodeWriter.Options.GS1Format = GS1Format;
                if (String.IsNullOrEmpty(txt_value) == false)
                {
                    // The image is copied and the temporary bitmap is released.
                    using (Bitmap qrImg = barcodeWriter.Write(txt_value))
                    {
                        m_image = new Bitmap(qrImg);
                    }
                }
            }
            else
            {
                SizeF currentResolution = PrinterUtils.Instance.CurrentResolution;
                // Linear encoding needs the printer resolution; an empty resolution aborts drawing
                // with an exception.
                if (currentResolution == SizeF.Empty) throw new Exception(T.R("Brak domyślnej rozdzielczości"));
                int emptyWidth = 0;
                if (String.IsNullOrEmpty(txt_value) == false)
                {
                    
                    var text = m_barcode.PureEncode(m_codingType, txt_value);
                    // The item width is converted to printer pixels, then reduced to about one
                    // pixel per encoded unit so the encoder makes a small bitmap that is stretched
                    // when drawn. Example: width 200 at resolution 300 gives 600 pixels. A pattern
                    // 95 long gives floor(600/95) = 6, so emptyWidth = 600/6 = 100. A ratio of 1
                    // or less keeps the full 600.
                    int minBarWidth = (int)(width * currentResolution.Width / 100.0f);
                    emptyWidth = minBarWidth;
                    int conatinerBarWidth = (int)Math.Floor((double)minBarWidth / (double)text.Length);
                    if (conatinerBarWidth > 1)
                        emptyWidth = minBarWidth / conatinerBarWidth;
                    Trace.TraceInformation("Optymalizacja kodu kreskowego. Standard BarWidth: " + conatinerBarWidth + " zoptymalizowana bitmapa: (" + emptyWidth + ", " + height + "). Obszar (" + width + ", " + height + ") Kodowana wartość: " + txt_value + " długość kodu: " + text.Length + "Wątek: " + Thread.CurrentThread.ManagedThreadId);
                    m_image = m_barcode.Encode(m_codingType, txt_value, emptyWidth, height);
                }
            }

            // Rotation is applied to the finished bitmap, matching the swapped sides that DrawItem
            // passed in.
            if (this.Rotation != MIRALIOItemRotations.None && m_image != null)
            {
                if (Rotation == MIRALIOItemRotations.Rotate90)
                {
                    m_image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                else if (Rotation == MIRALIOItemRotations.Rotate180)
                {
                    m_image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
                else if (Rotation == MIRALIOItemRotations.Rotate270)
                {
                    m_image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
            }
        }

        /// <summary>
        /// Sets m_minimumSize from the value alone. Nothing to encode gives a 10×10 floor, a QR
        /// code gives its matrix size, and a linear code gets a width with at least one printer
        /// pixel per encoded unit.
        /// </summary>
        private void CalculateMinimumSize(bool isPrintMode)
        {
            var txt_value = Value;
            if (m_codingType == BARCODETYPE.UNSPECIFIED || String.IsNullOrEmpty(txt_value))
            {
                // Unlike PrepareBarcode, no sample value is substituted here, so an empty value in
                // the designer keeps this floor.
                m_minimumSize = new Size(10, 10);
            }
            else if (m_codingType == BARCODETYPE.QR_CODE)
            {
                var barcodeMatrix = QRUtils.GenerateBarcodeWriter(10, 10).Encode(txt_value);
                m_minimumSize = new Size(barcodeMatrix.Width, barcodeMatrix.Height);
            }
            else
            {
                var text = m_barcode.PureEncode(m_codingType, txt_value);
                // Reverses the pixel conversion in PrepareBarcode and adds 1 to cover truncation.
                // Example: 95 units at resolution 300 give 31 + 1 = 32, and 32 converts back to 96
                // pixels, at least the 95 needed. Only the width is updated.
                m_minimumSize.Width = (int)(text.Length * 100.0f / PrinterUtils.Instance.CurrentResolution.Width) + 1;
                Trace.TraceInformation("Obliczam minimalną szerokość kodu kreskowego: " + m_minimumSize.Width + ". Długość zakodowanych danych: " + text.Length);
            }            
        }

        protected override void OnItemChanged()
        {
            base.OnItemChanged();

            // QR images are drawn at their fixed pixel size, so any change such as a resize needs
            // a new encoding. Linear images are stretched when drawn and are rebuilt only through
            // the explicit triggers.
            if (m_codingType == BARCODETYPE.QR_CODE)
            {
                m_invalidateBarcode = true;
            }
        }

        public override void Dispose()
        {
            if (m_image != null)
                m_image.Dispose();
            if (m_barcode != null)
                m_barcode.Dispose();

            base.Dispose();
        }

        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            MIRALIOCodableItem copyObject = (MIRALIOCodableItem)item;
            // Fields are copied directly to skip the setters. The flag makes the copy encode its
            // own image on first draw instead of sharing this item's image or encoder.
            copyObject.m_codingType = this.m_codingType;
            copyObject.m_value = this.m_value;
            copyObject.m_invalidateBarcode = true;
            copyObject.GS1Format = GS1Format;
        }

        public override object Clone()
        {
            // Builds a MIRALIOCodableItem, so a derived type needs its own Clone override to keep
            // its type.
            MIRALIOCodableItem newObj = new MIRALIOCodableItem();
            this.CopyTo(newObj);
            return newObj;
        }

        public override bool Equals(object obj)
        {
            var ci = obj as MIRALIOCodableItem;
            if (ci == null) return false;

            if (!base.Equals(ci)) return false;
            if (ci.m_codingType != this.m_codingType) return false;
            if (ci.Value != this.Value) return false;
            if (ci.GS1Format != this.GS1Format) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override void OnItemRotationChanged(MIRALIOItemRotations oldRotation, MIRALIOItemRotations newRotation)
        {
            base.OnItemRotationChanged(oldRotation, newRotation);
            // The rotation is baked into m_image, so a new rotation needs a new encoding.
            m_invalidateBarcode = true;
        }
    }
}
