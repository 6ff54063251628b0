/*
 * A table column cell that shows image bytes. In print mode it decodes ImageData, scales the
 * picture to fit the item while keeping its proportions, centres it and applies the item's
 * rotation. In the designer it draws a placeholder rectangle with the column label. Copies get
 * their own byte array, and equality compares the bytes by content.
 */
using System.Drawing;
using System.IO;
using System.ComponentModel;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.Commons.GraphicsAdapters;

namespace magazyn.MIRALIO.Model.Items
{
    public class MIRALIOImageColumnItem : MIRALIOItemBase
    {
        /// <summary>
        /// Encoded image bytes of the current cell; setting them raises OnItemChanged.
        /// </summary>
        private byte[] m_imageData;
        private string m_label;
        private string m_columnName;

        [Browsable(false)]
        public byte[] ImageData
        {
            get { return m_imageData; }
            set
            {
                m_imageData = value;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        [LocalizedDisplayName("Kolumna")]
        [ReadOnly(true)]
        public string ColumnName
        {
            get { return m_columnName; }
            set { m_columnName = value; }
        }

        public MIRALIOImageColumnItem()
        {
            this.ItemKind = MIRALIOItemKind.Kolumna_Obraz;
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // The picture is drawn only in print mode, and print mode draws no focus outline.
            if (context.IsPrintMode)
            {
                if (m_imageData != null)
                {
                    // The stream is left open, because GDI+ may read from it for as long as the
                    // decoded image is used.
                    MemoryStream mm = new MemoryStream(m_imageData);
                    Image image = null;
                    try
                    {
                        image = Image.FromStream(mm);
                    }
                    catch
                    {
                        // Bytes that can't be decoded leave the cell blank instead of stopping the
                        // printout.
                        return;
                    }
                    // Fits to the width first, then falls back to the height if the scaled height
                    // would overflow. Example: a 200×100 item and a 400×400 image give 0.5, but
                    // the height 200 exceeds 100, so the ratio becomes 0.25. The result is a
                    // 100×100 picture at X + 50, Y + 0.
                    double resizeRatio = ((double)m_size.Width / image.Width);
                    if ((resizeRatio * (double)image.Height) > m_size.Height)
                    {
                        resizeRatio = (double)m_size.Height / image.Height;
                    }
                    int width = (int)(resizeRatio * image.Width);
                    int heigth = (int)(resizeRatio * image.Height);
                    int posX = m_point.X + ((m_size.Width - width) / 2);
                    int posY = m_point.Y + ((m_size.Height - heigth) / 2);
                    // A half turn keeps the fitted size; only quarter turns need the refit below.
                    if (Rotation != MIRALIOItemRotations.None)
                    {
                        if (Rotation == MIRALIOItemRotations.Rotate90)
                        {
                            image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        }
                        else if (Rotation == MIRALIOItemRotations.Rotate180)
                        {
                            image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }
                        else if (Rotation == MIRALIOItemRotations.Rotate270)
                        {
                            image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        }
                        // The size and position are fitted again to the turned bitmap, whose
                        // width and height are now swapped.
                        if(IsOrthogonalRotation)
                        {
                            resizeRatio = ((double)m_size.Width / image.Width);
                            if ((resizeRatio * (double)image.Height) > m_size.Height)
                            {
                                resizeRatio = (double)m_size.Height / image.Height;
                            }
                            width = (int)(resizeRatio * image.Width);
                            heigth = (int)(resizeRatio * image.Height);
                            posX = m_point.X + ((m_size.Width - width) / 2);
                            posY = m_point.Y + ((m_size.Height - heigth) / 2);
                        }
                    }
                    graphics.DrawImage(image, posX, posY, width, heigth);
                    // The decoded image is released through the graphics adapter once it has been
                    // drawn.
                    graphics.DisposeObject(image);
                }
            }
            else
            {
                // Design placeholder: a temporary 12-point Arial font and a black brush and pen,
                // all released through the adapter at the end.
                Font font = new Font("Arial", 12);
                Brush brush = new SolidBrush(Color.Black);
                Pen pen = new Pen(Color.Black, 1);
                if (Focused == true)
                {
                    graphics.DrawRectangle(m_focusedPen, new Rectangle(m_point, m_size));
                }
                else
                {
                    graphics.DrawRectangle(pen, new Rectangle(m_point, m_size));
                }
                // The label is drawn inside the item rectangle with the item's rotation.
                graphics.DrawString(T.R(this.m_label), font, brush, new RectangleF(m_point.X, m_point.Y, m_size.Width, m_size.Height), ItemUtils.ToLMTextRotation(Rotation));
                graphics.DisposeObject(font);
                graphics.DisposeObject(brush);
                graphics.DisposeObject(pen);
            }
        }

        public override string ToString()
        {
            return GetType().Name + "[Kolumna:" + m_columnName + "]";
        }

        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            MIRALIOImageColumnItem copyObj = (MIRALIOImageColumnItem)item;
            copyObj.m_columnName = this.m_columnName;
            copyObj.m_label = this.m_label;
            // The bytes are cloned, so later changes to one item's array don't show in the copy.
            if (this.m_imageData != null)
                copyObj.m_imageData = (byte[])this.m_imageData.Clone();
        }

        public override object Clone()
        {
            MIRALIOImageColumnItem newObj = new MIRALIOImageColumnItem();
            this.CopyTo(newObj);
            return newObj;
        }

        public override bool Equals(object obj)
        {
            MIRALIOImageColumnItem ci = obj as MIRALIOImageColumnItem;
            if (ci == null) return false;

            if (!base.Equals(ci)) return false;
            if (ci.m_columnName != this.m_columnName) return false;
            if (ci.m_label != this.m_label) return false;
            // Image data is compared by content, with two null arrays counting as equal.
            if (!ItemUtils.ByteArrayCompare(ci.m_imageData, this.m_imageData)) return false;
                
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
