/*
 * Declares the drawing operations that rendering code calls in place of a Graphics object:
 * rectangles, text, images and lines, plus text measuring, clipping, translation and saving and
 * restoring state. A settable HasMorePages flag and DisposeObject, which releases pens, brushes
 * and fonts, complete the contract.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace magazyn.MIRALIO.UI.GraphicsAdapters
{
    public interface IGraphicsAdapter
    {
        void DrawRectangle(Pen pen, Rectangle rect);
        void DrawRectangle(Pen pen, float x, float y, float w, float h);
        void FillRectangle(Brush brush, Rectangle rect);
        void DrawString(string text, Font font, Brush brush, RectangleF rect);
        void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf);
        void DrawString(string text, Font font, Brush brush, int x, int y);
        void DrawImage(Bitmap bitmap, int x, int y);
        void DrawImage(Image image, int x, int y, int w, int h);
        void DrawImage(Image image, RectangleF rect);
        void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
        void DrawLine(Pen pen, Point p1, Point p2);

        bool HasMorePages { get; set; }

        SizeF MeasureString(string text, Font font, int width, StringFormat sf);
        SizeF MeasureString(string text, Font font);

        void SetClip(Rectangle rect);
        void TranslateTransform(float x, float y);
        /// <summary>
        /// Save returns no state token, so an implementation keeps any saved state itself, and
        /// Restore takes no argument to choose among several saves.
        /// </summary>
        void Save();
        void Restore();

        /// <summary>
        /// Usunięcie obiektów graficznych gdy nie są już używane
        /// </summary>
        void DisposeObject(IDisposable disposableObject);
    }
}
