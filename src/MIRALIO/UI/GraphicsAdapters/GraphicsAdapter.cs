/*
 * Wraps a System.Drawing Graphics object behind IGraphicsAdapter, so drawing code calls the
 * adapter instead of Graphics directly. Integer and Rectangle overloads convert their arguments
 * and hand off to the float, Point or RectangleF overloads, which call the matching Graphics
 * method. Besides forwarding, the adapter keeps two pieces of state: a page flag that callers set
 * and read, and a single saved graphics state that Save stores and Restore reapplies, so Save must
 * run before Restore.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace magazyn.MIRALIO.UI.GraphicsAdapters
{
    /// <summary>
    /// The GraphicsAdapter class wraps the Graphics class and forwards the drawing methods to it.
    /// </summary>
    public class GraphicsAdapter : IGraphicsAdapter
    {
        private const double RATIO = 0.72;
        private Graphics m_graphics;
		/// <summary>
		/// Set and read only by callers through HasMorePages; the adapter's own methods do not
		/// consult it.
		/// </summary>
		private bool m_hasMorePages;
        /// <summary>
        /// Holds only the latest Save result, so a second Save before Restore replaces the first.
        /// </summary>
        private GraphicsState m_graphicsState;

        #region Properties
        public Graphics Graphics { set { m_graphics = value; } get { return m_graphics; } }
        public bool HasMorePages { set { m_hasMorePages = value; } get { return m_hasMorePages; } }
        #endregion

        /// <summary>
        /// The reference is kept as given and can be swapped later through the Graphics property.
        /// </summary>
        public GraphicsAdapter(Graphics graphics)
        {
            m_graphics = graphics;
        }

        public void DrawRectangle(Pen pen, Rectangle rect)
        {
            // Integer coordinates are widened to float so both overloads end at the single float
            // DrawRectangle call.
            DrawRectangle(pen, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
        }

        public void DrawRectangle(Pen pen, float x, float y, float w, float h)
        {
            m_graphics.DrawRectangle(pen, x, y, w, h);
        }

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            m_graphics.FillRectangle(brush, rect);
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF rect)
        {
            // A fresh default StringFormat is created on each call, so the text gets default
            // alignment and wraps inside rect.
            DrawString(text, font, brush, rect, new StringFormat());
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf)
        {
            m_graphics.DrawString(text, font, brush, rect, sf);
        }

        public void DrawString(string text, Font font, Brush brush, int x, int y)
        {
            m_graphics.DrawString(text, font, brush, (float)x, (float)y);
        }

        public void DrawImage(Bitmap bitmap, int x, int y)
        {
            m_graphics.DrawImage((Image)bitmap, x, y);
        }

        public void DrawImage(Image image, int x, int y, int w, int h)
        {
            // For example, (10, 20, 100, 50) becomes a RectangleF and the image is scaled into
            // that 100 by 50 box at (10, 20).
            DrawImage(image, new RectangleF(x, y, w, h));
        }

        public void DrawImage(Image image, RectangleF rect)
        {
            m_graphics.DrawImage(image, rect);
        }
       
        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
        {
            DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
        }

        public void DrawLine(Pen pen, Point p1, Point p2)
        {
            m_graphics.DrawLine(pen, p1, p2);
        }

        /// <summary>
        /// Width caps the layout width, so long text wraps onto more lines and the returned height
        /// grows.
        /// </summary>
        public SizeF MeasureString(string text, Font font, int width, StringFormat sf)
        {
            return m_graphics.MeasureString(text, font, width, sf);
        }

        public SizeF MeasureString(string text, Font font)
        {
            return m_graphics.MeasureString(text, font);
        }

        public void SetClip(Rectangle rect)
        {
            m_graphics.SetClip(rect);
        }

        public void TranslateTransform(float x, float y)
        {
            m_graphics.TranslateTransform(x, y);
        }

        public void Save()
        {
            m_graphicsState = m_graphics.Save();
        }

        public void Restore()
        {
            // Fires when Restore is called with no prior Save.
            System.Diagnostics.Trace.Assert(m_graphicsState != null, "Attempt to restore from an empty graphics state");
            m_graphics.Restore(m_graphicsState);
        }

        public void DisposeObject(IDisposable disposableObject)
        {
            // Disposes whatever object is passed, so callers can release brushes, pens or fonts
            // through the adapter.
            disposableObject.Dispose();
        }
    }
}
