/*
 * Declares drawing operations over System.Drawing pens, brushes, fonts and images: rectangles,
 * text, images, lines, text measuring, clipping, translation and a Save/Restore pair. Rendering
 * code written against it can run on any implementation. HasMorePages is a read-write flag on the
 * adapter itself. DrawLink takes a URL with its display text and a layout rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace magazyn.Commons.GraphicsAdapters
{
    /// <summary>
    /// Each value equals the rotation in degrees, so None is 0 and Rotate270 is 270.
    /// </summary>
    public enum LMTextRotations
    {
        None = 0,
        Rotate90 = 90,
        Rotate180 = 180,
        Rotate270 = 270
    }

    public interface IGraphicsAdapter
    {
        #region rectangles

        void DrawRectangle(Pen pen, Rectangle rect);
        void DrawRectangle(Pen pen, float x, float y, float w, float h);
        void FillRectangle(Brush brush, Rectangle rect);

        #endregion

        #region strings

        /// <summary>
        /// These three overloads take the same arguments as the three plain DrawString overloads
        /// below, plus a rotation.
        /// </summary>
        void DrawString(string text, Font font, Brush brush, RectangleF rect, LMTextRotations rotation);
        void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf, LMTextRotations rotation);
        void DrawString(string text, Font font, Brush brush, int x, int y, LMTextRotations rotation);
        /// <summary>
        /// Wersja 1 z kolejnymi wersjami uwzględniajacymi rotacje tekstu
        /// </summary>
        void DrawString(string text, Font font, Brush brush, RectangleF rect);
        /// <summary>
        /// Wersja 2
        /// </summary>
        void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf);
        /// <summary>
        /// Wersja 3
        /// </summary>
        void DrawString(string text, Font font, Brush brush, int x, int y);

        #endregion

        #region images

        void DrawImage(Bitmap bitmap, int x, int y);
        void DrawImage(System.Drawing.Image image, int x, int y, int w, int h);
        void DrawImage(System.Drawing.Image image, RectangleF rect);

        #endregion

        #region lines

        void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
        void DrawLine(Pen pen, Point p1, Point p2);

        #endregion

        /// <summary>
        /// The overloads drop the StringFormat and then the width limit in turn.
        /// </summary>
        SizeF MeasureString(string text, Font font, int width, StringFormat sf);
        SizeF MeasureString(string text, Font font, int width);
        SizeF MeasureString(string text, Font font);
        void SetClip(Rectangle rect);
        void TranslateTransform(float x, float y);
        void Save();
        void Restore();
        void DisposeObject(System.IDisposable disposableObject);
        bool HasMorePages { get; set; }
        void DrawLink(string url, string displayText, Font f, Brush brush, RectangleF rect, StringFormat sf);
    }
}
