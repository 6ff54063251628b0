using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using magazyn.MIRALIO.Model.Attributes;
using System.Net;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model;
using System.Globalization;
using magazyn.Commons.GraphicsAdapters;

namespace magazyn.MIRALIO.Model.Items
{
    public class MIRALIOImageItem : MIRALIOItemBase
    {
        /// <summary>
        /// Not serialized, so a new or deserialized item starts with false. The first load then
        /// keeps the current size and sets the flag, and later loads take the image's pixel size.
        /// </summary>
        private bool m_updateSize = false;
        protected Image m_image;
        protected string m_fileName;

        [XmlIgnore]
        [Browsable(false)]
        public bool UpdateSize
        {
            get { return m_updateSize; }
            set { m_updateSize = value; }
        }

        [Editor(typeof(ImageSourceSelectorTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDisplayName("Plik źródłowy")]
        public string FileName
        {
            get { return m_fileName; }
            set
            {
                m_fileName = value;
                try
                {
                    if (m_image != null)
                    {
                        m_image.Dispose();
                        m_image = null;
                        // Replacing a loaded picture first resets the size to 100×30, which is
                        // kept only if UpdateSize is still false.
                        m_size = new Size(100, 30);
                    }

                    // An empty name clears the picture and reports the change without loading
                    // anything.
                    if (String.IsNullOrEmpty(m_fileName))
                    {
                        this.OnItemChanged();
                        return;
                    }

                    if(m_fileName.StartsWith("db://"))
                    {
                        var name = m_fileName.Substring(5);
                        var image = db.SqlImage("Images.SelectImage.sql", new System.Data.SqlClient.SqlParameter("@Name", name));
                        if(image == null)
                        {
                            throw new Exception(T.R("Brak pliku graficznego o nazwie") + ": " + name);
                        }
                        var ms = new MemoryStream(image);
                        // The memory stream is not disposed, because the image reads from it for
                        // its whole lifetime.
                        m_image = Image.FromStream(ms);
                    }
                    else
                    {
                        // Jeżeli plik jest z protokołu http
                        if (Uri.IsWellFormedUriString(m_fileName, UriKind.RelativeOrAbsolute))
                        {
                            if (m_fileName.StartsWith("www.", true, CultureInfo.CurrentCulture)
                                || m_fileName.StartsWith("http", true, CultureInfo.CurrentCulture)
                                || m_fileName.StartsWith("ftp", true, CultureInfo.CurrentCulture))
                            {
                                using (WebResponse response = WebRequest.Create(m_fileName).GetResponse())
                                {
                                    // The response is copied into memory, because the image keeps
                                    // using its stream after the response is disposed.
                                    var ms = new MemoryStream();
                                    response.GetResponseStream().CopyTo(ms);
                                    ms.Position = 0;
                                    m_image = Image.FromStream(ms);
                                }
                            }
                            else m_image = Image.FromFile(m_fileName);
                        }
                        else m_image = Image.FromFile(m_fileName);
                    }

                    // Worked case: with UpdateSize false, a 100×30 item keeps its size and the
                    // flag is set. The next load of a 640×480 picture then makes the item 640×480.
                    if (m_updateSize)
                    {
                        m_size = m_image.Size;
                    }
                    else
                    {
                        m_updateSize = true;
                    }
                    this.OnItemChanged();

                }
                catch (Exception ex)
                {
                    // Any failure is traced and shown to the user. FileName keeps the new text,
                    // m_image stays null and OnItemChanged isn't raised.
                    Trace.TraceError("MIRALIOImageItem: nie udało się załadować grafiki: " + ex);
                    MsgBox.ShowErrorM(ex, "Nie udało się załadować pliku graficznego: @1", ex.Message);
                }
            }
        }

        public MIRALIOImageItem()
        {
            ItemKind = MIRALIOItemKind.Obraz;
        }

        public override void ItemAdded()
        {
            base.ItemAdded();

            // Once the item is added, it asks for a source starting from the current name and
            // loads it through the FileName setter.
            FileName = ImageSourceSelectorTypeEditor.SelectImageSource(FileName);
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            if (m_image != null)
            {
                // Draw calls of this item on different threads take turns on the stored image,
                // since each of them locks it here.
                lock (m_image)
                {
                    Image img = m_image;
                    if (this.Rotation != MIRALIOItemRotations.None)
                    {
                        // Rotation is applied to a clone, so the stored picture stays unrotated
                        // and later draws or copies don't turn it again. The clone is released
                        // after drawing.
                        img =(Image) m_image.Clone();
                        if (Rotation == MIRALIOItemRotations.Rotate90)
                        {
                            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        }
                        else if (Rotation == MIRALIOItemRotations.Rotate180)
                        {
                            img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }
                        else if (Rotation == MIRALIOItemRotations.Rotate270)
                        {
                            img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        }
                    }
                    graphics.DrawImage(img, new Rectangle(this.m_point, this.m_size));
                    if (img != m_image)
                    {
                        graphics.DisposeObject(img);
                    }
                }
            }
            else
            {
                // Without a picture, an outline marks the item, in print mode as well.
                graphics.DrawRectangle(m_pen, new Rectangle(this.m_point, this.m_size));
            }

            if (Focused == true && context.IsPrintMode == false)
            {
                graphics.DrawRectangle(m_focusedPen, new Rectangle(this.m_point, this.m_size));
            }
        }

        public override void Dispose()
        {
            if (m_image != null)
                m_image.Dispose();

            base.Dispose();
        }

        public override String ToString()
        {
            return GetType().Name + "[Plik: " + m_fileName + "]";
        }

        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            MIRALIOImageItem copyObj = (MIRALIOImageItem)item;
            copyObj.m_fileName = this.m_fileName;
            copyObj.m_updateSize = this.m_updateSize;
            // The target's own picture is released and replaced by a clone, so the two items don't
            // share one image.
            if (copyObj.m_image != null)
            {
                copyObj.m_image.Dispose();
                copyObj.m_image = null;
            }
            if (m_image != null)
                copyObj.m_image = (Image)m_image.Clone();
        }

        public override object Clone()
        {
            MIRALIOImageItem newObj = new MIRALIOImageItem();
            this.CopyTo(newObj);
            return newObj;
        }

        public override bool Equals(object obj)
        {
            MIRALIOImageItem ci = obj as MIRALIOImageItem;
            if (ci == null) return false;

            if (!base.Equals(ci)) return false;
            if (ci.m_fileName != this.m_fileName) return false;
            // Pictures are compared by their PNG encoding, so reloading the same file still counts
            // as equal.
            if (!ItemUtils.ImageCompareString(ci.m_image, this.m_image)) { return false; }
                
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
