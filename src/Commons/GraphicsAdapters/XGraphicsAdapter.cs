/*
 * Implements IGraphicsAdapter on top of a PdfSharp XGraphics, converting System.Drawing pens,
 * brushes, fonts, rectangles and images through XGraphicsUtils before each call. The constructor
 * scales the whole drawing surface once. Text in a rectangle is wrapped by DivideIntoBlocks and
 * turned by PrepareRotation, which saves the graphics state before transforming so the caller can
 * restore it after drawing. Text at a point splits on newlines only. Save and Restore share one
 * stored state slot, and MeasureString with a width repeats DrawString's wrapping so measured
 * heights match drawn ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;

using PdfSharp.Drawing;
using PdfSharp.Pdf;

using magazyn.Commons.Utils;

namespace magazyn.Commons.GraphicsAdapters
{
    public class XGraphicsAdapter : IGraphicsAdapter
    {
        private static object m_lockObject = new object();
        /// <summary>
        /// Uniform scale applied by the constructor: a coordinate of 100 passed to any drawing
        /// method lands at 72 in the page's own units.
        /// </summary>
        private const double RATIO = 0.72;

        /// <summary>
        /// Every drawing call goes to this object; only the constructor applies the RATIO scale, so
        /// a graphics object assigned through the setter is used without it.
        /// </summary>
        private XGraphics m_xGraphics;
        public XGraphics XGraphics { get { return m_xGraphics; } set { m_xGraphics = value; } }

        private bool m_hasMorePages;
        /// <summary>
        /// Stored for callers only; no method of this class reads it.
        /// </summary>
        public bool HasMorePages { get { return m_hasMorePages; } set { m_hasMorePages = value; } }

        /// <summary>
        /// Single slot written by Save and read by Restore; a second Save overwrites the first, so
        /// nested Save/Restore pairs are not kept.
        /// </summary>
        private XGraphicsState m_xGraphicsState;

        public XGraphicsAdapter(XGraphics xGraphics) 
        {
            m_xGraphics = xGraphics;
            // The scale stays in effect for every later call, and the Transformer conversion in
            // DrawLink includes it.
            m_xGraphics.ScaleTransform(RATIO);
        }

        public void DrawRectangle(Pen pen, Rectangle rect)
        {
            DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public void DrawRectangle(Pen pen, float x, float y, float w, float h)
        {
            m_xGraphics.DrawRectangle(XGraphicsUtils.ToXPen(pen), XGraphicsUtils.ToXRect(new RectangleF(x, y, w, h)));
        }

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            // The XGraphics overload taking a brush instead of a pen fills the rectangle without
            // an outline.
            m_xGraphics.DrawRectangle(XGraphicsUtils.ToXBrush(brush), XGraphicsUtils.ToXRect(rect));
        }

        public void DrawString(String text, Font font, Brush brush, RectangleF rect)
        {
            DrawString(text, font, brush, rect, LMTextRotations.None);
        }

        public void DrawString(String text, Font font, Brush brush, RectangleF rect, LMTextRotations rotation)
        {
            DrawString(text, font, brush, rect, new StringFormat(), rotation);
        }

        public void DrawString(String text, Font font, Brush brush, RectangleF rect, StringFormat sf)
        {
            DrawString(text, font, brush, rect, sf, LMTextRotations.None);
        }

        public void DrawLink(String url, String displayText, Font font, Brush brush, RectangleF rect, StringFormat sf)
        {
            // The link annotation is placed in page coordinates, so the rectangle first goes
            // through the current world transform, including the RATIO scale and any translation.
            XRect xRect = m_xGraphics.Transformer.WorldToDefaultPage(
                new XRect(new XPoint(rect.X, rect.Y), new XSize(rect.Width, rect.Height)));

            m_xGraphics.PdfPage.AddWebLink(new PdfRectangle(xRect), url);

            // The visible text is always drawn blue and underlined, whatever brush is passed; both
            // temporary GDI objects are disposed once drawing ends.
            using (Brush b = new SolidBrush(Color.Blue))
            using (Font f = new Font(font, FontStyle.Underline))
            {
                DrawString(displayText, f, b, rect, sf, LMTextRotations.None);
            }
        }

        /// <summary>
        /// Sets up the transform for rotated text and returns the saved state, or null for no
        /// rotation; the caller must restore a non-null state after drawing. On return rect is the
        /// box to lay text out in, in the new coordinate system.
        /// </summary>
        private XGraphicsState PrepareRotation(LMTextRotations rotation, ref RectangleF rect)
        {
            int intRotation = (int)rotation;

            XGraphicsState xGraphicsState = null;

            RectangleF adjustedRect = new RectangleF(rect.Location, rect.Size);

            // For 90 and 270 degrees the text runs along the turned axis, so width and height
            // swap: a 100 by 40 rectangle becomes 40 wide and 100 tall.
            if (intRotation % 180 != 0)
            {
                adjustedRect.Location = new PointF(
                    adjustedRect.Location.X - adjustedRect.Size.Width / 2 + adjustedRect.Size.Height / 2,
                    adjustedRect.Location.Y - adjustedRect.Size.Height / 2 + adjustedRect.Size.Width / 2);
                adjustedRect.Width = rect.Height;
                adjustedRect.Height = rect.Width;
            }

            // Each angle moves the origin to the corner where rotated text begins, so a box at
            // (0,0) covers the original rectangle: at 90 the x axis runs down from the top right,
            // at 180 left from the bottom right, at 270 up from the bottom left.
            if ((int)rotation != 0)
            {
                xGraphicsState = m_xGraphics.Save();

                if (intRotation == 90)
                {
                    m_xGraphics.TranslateTransform(rect.Right, rect.Top);
                }
                else if (intRotation == 180)
                {
                    m_xGraphics.TranslateTransform(rect.Right, rect.Bottom);
                }
                else if (intRotation == 270)
                {
                    m_xGraphics.TranslateTransform(rect.Left, rect.Bottom);
                }

                m_xGraphics.RotateTransform(intRotation);

                // Position is now carried by the translation, so layout starts at the new origin.
                adjustedRect.Location = new PointF(0, 0);
            }

            rect = adjustedRect;

            return xGraphicsState;
        }

        /// <summary>
        /// Draws wrapped text inside rect: the text is trimmed and split by DivideIntoBlocks to the
        /// box width less padding, then each line is placed by the alignments in sf and drawn on
        /// its baseline.
        /// </summary>
        public void DrawString(String text, Font font, Brush brush, RectangleF rect, StringFormat sf, LMTextRotations rotation)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            Console.WriteLine("DrawString: " + text);
            
            RectangleF adjustedRect = new RectangleF(rect.Location, rect.Size);

            XGraphicsState xGraphicsState = PrepareRotation(rotation, ref adjustedRect);

            text = text.Trim();

            XFont xFont = font.ToXFont();

            // Design-unit metrics are scaled to the XFont line height; e.g. line height 12, line
            // spacing 2000 and cell descent 400 give a descent of 2.4, used below as padding on
            // both sides and as a vertical shift.
            int lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
            int cellAscent = font.FontFamily.GetCellAscent(font.Style);
            int cellDescent = font.FontFamily.GetCellDescent(font.Style);
            double lineHeight = xFont.GetHeight();
            double ascent = lineHeight * cellAscent / lineSpacing;
            double descent = lineHeight * cellDescent / lineSpacing;

            float width = adjustedRect.Width;
            float height = adjustedRect.Height;
            float x = adjustedRect.X;
            float y = adjustedRect.Y;

            // The wrap width leaves out the descent padding on the left and right, so Near and Far
            // lines stay inside the box.
            List<string> lines = DivideIntoBlocks(m_xGraphics, text, xFont, (float)(width - 2.0 * descent));

            for (int i = 0; i < lines.Count; i++)
            {
                // Empty lines are not drawn but keep their index, so they still leave a gap one
                // line high.
                if (!Str.IsEmpty(lines[i]))
                {
                    float xAdjusted = (float)(x + descent);
                    XSize size = m_xGraphics.MeasureString(lines[i], xFont);
                    float lineWidth = (float)size.Width;
                    if (sf.Alignment == StringAlignment.Center)
                    {
                        // Centring ignores the descent padding and centres the measured line in
                        // the full width.
                        xAdjusted = x + (width - lineWidth) / 2;
                    }
                    else if (sf.Alignment == StringAlignment.Far)
                    {
                        xAdjusted = (float)(x + width - lineWidth - descent);
                    }

                    // Vertical alignment applies only when all lines fit: with height 40 and two
                    // 12-unit lines, Center starts 8 units down, while text taller than the box
                    // stays top-aligned.
                    float knownHeight = (float)(lines.Count * xFont.GetHeight());
                    float yAdjusted = (float)(y - descent);
                    if (knownHeight <= height)
                    {
                        if (sf.LineAlignment == StringAlignment.Center)
                        {
                            yAdjusted = (float)(y + (height - knownHeight) / 2 - descent);
                        }
                        else if (sf.LineAlignment == StringAlignment.Far)
                        {
                            yAdjusted = (float)(y + height - knownHeight - descent);
                        }
                    }

                    // The y passed is the baseline, one line height below the top of line i, so
                    // the first baseline sits at yAdjusted plus one line height.
                    m_xGraphics.DrawString(lines[i], xFont, XGraphicsUtils.ToXBrush(brush), xAdjusted, yAdjusted + (i + 1) * xFont.GetHeight());
                    // The line that crosses the bottom of the box is still drawn; only the lines
                    // after it are dropped.
                    if ((i + 1) * xFont.GetHeight() > height)
                    {
                        break;
                    }
                }
            }

            // Pops the state PrepareRotation saved, undoing its translation and rotation.
            if (xGraphicsState != null)
            {
                m_xGraphics.Restore();
            }
        }
        
        public void DrawString(String text, Font font, Brush brush, int x, int y)
        {
            DrawString(text, font, brush, x, y, LMTextRotations.None);
        }

        /// <summary>
        /// Draws text with its top-left at (x, y), splitting only on newlines with no wrapping; the
        /// box used for rotation is the measured size of the whole trimmed text.
        /// </summary>
        public void DrawString(String text, Font font, Brush brush, int x, int y, LMTextRotations rotation)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            text = text.Trim();

            SizeF measuredSize = MeasureString(text, font);
            RectangleF rect = new RectangleF(x, y, measuredSize.Width, measuredSize.Height);

            int intRotation = (int)rotation;

            XGraphicsState xGraphicsState = null;

            if (intRotation != 0)
            {
                xGraphicsState = m_xGraphics.Save();

                if (intRotation == 90)
                {
                    // For 90 and 270 the origin is chosen so the turned text fills a box Height
                    // wide and Width tall, with its top-left still at (x, y).
                    m_xGraphics.TranslateTransform(rect.Left + rect.Height, rect.Top);
                }
                else if (intRotation == 180)
                {
                    m_xGraphics.TranslateTransform(rect.Right, rect.Bottom);
                }
                else if (intRotation == 270)
                {
                    m_xGraphics.TranslateTransform(rect.Left, rect.Top + rect.Width);
                }

                // Position now lives in the translation, so drawing starts at the new origin.
                x = y = 0;

                m_xGraphics.RotateTransform(intRotation);
            }

            XFont xFont = font.ToXFont();

            int cellAscent = font.FontFamily.GetCellAscent(font.Style);
            int lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
            double lineHeight = xFont.GetHeight();

            double ascent = lineHeight * cellAscent / lineSpacing;

            List<string> lines = TextLines(text);

            if (lines.Count > 1)
            {
                // XGraphics draws at the baseline, so ascent is added to put the top of the text
                // at y; each further line moves down one line height, and the cast to int drops
                // fractional positions.
                double currentY = y + ascent;
                foreach (string line in lines)
                {
                    m_xGraphics.DrawString(line, xFont, XGraphicsUtils.ToXBrush(brush), XGraphicsUtils.ToXPoint(new Point(x, (int)currentY)));
                    currentY += lineHeight;
                }
            }
            else
            {
                m_xGraphics.DrawString(text, xFont, XGraphicsUtils.ToXBrush(brush), XGraphicsUtils.ToXPoint(new Point(x, (int)(y + ascent))));
            }

            if (xGraphicsState != null)
            {
                // Restores the state saved above, not the adapter's Save slot.
                m_xGraphics.Restore(xGraphicsState);
            }
        }
        
        public void DrawImage(Bitmap bitmap, int x, int y)
        {
            XImage xImage = XGraphicsUtils.ToXImage(bitmap);
            m_xGraphics.DrawImage(xImage, XGraphicsUtils.ToXPoint(new Point(x, y)));
        }

        public void DrawImage(Image image, int x, int y, int w, int h)
        {
            DrawImage(image, new RectangleF(x, y, w, h));
        }

        public void DrawImage(Image image, RectangleF rect)
        {
            XImage xImage = XGraphicsUtils.ToXImage(image);
            // Interpolation is turned off so a scaled image keeps hard pixel edges.
            xImage.Interpolate = false;
            m_xGraphics.DrawImage(xImage, XGraphicsUtils.ToXRect(rect));
        }
        

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
        {
            DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
        }

        public void DrawLine(Pen pen, Point p1, Point p2)
        {
            m_xGraphics.DrawLine(XGraphicsUtils.ToXPen(pen), XGraphicsUtils.ToXPoint(p1), XGraphicsUtils.ToXPoint(p2));
        }

        public SizeF MeasureString(string text, Font font, int width)
        {
            return MeasureString(text, font, width, StringFormat.GenericDefault);
        }

        /// <summary>
        /// Predicts the size DrawString would need in a box of this width: wrapping uses the same
        /// descent padding, and the result is the given width with one line height per wrapped
        /// line, e.g. 3 lines of 12 give 36.
        /// </summary>
        public SizeF MeasureString(string text, Font font, int width, StringFormat sf)
        {
            XFont xFont = font.ToXFont();

            int lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
            int cellAscent = font.FontFamily.GetCellAscent(font.Style);
            int cellDescent = font.FontFamily.GetCellDescent(font.Style);
            double lineHeight = xFont.GetHeight();
            double ascent = lineHeight * cellAscent / lineSpacing;
            double descent = lineHeight * cellDescent / lineSpacing;

            List<string> lines = DivideIntoBlocks(m_xGraphics, text, xFont, (float)(width - 2.0 * descent));

            return new SizeF(width, (float)(lines.Count * xFont.GetHeight()));
        }

        public SizeF MeasureString(string text, Font font)
        {
            // Bez dodawania jakiegokolwiek znaku, metoda nie liczy szerokości przy pustym tekście
            if (!string.IsNullOrEmpty(text))
            {
                text = text + "i";
            }

            // For non-empty text the returned width includes the extra character; null or empty
            // text is measured as given.
            return m_xGraphics.MeasureString(text, font.ToXFont()).ToSizeF();
        }

        public void SetClip(Rectangle rect)
        {
            // Intersects with the current clip, so each call can only narrow it.
            m_xGraphics.IntersectClip(XGraphicsUtils.ToXRect(rect));
        }

        public void TranslateTransform(float x, float y)
        {
            m_xGraphics.TranslateTransform(x, y);
        }

        public void Save()
        {
            m_xGraphicsState = m_xGraphics.Save();
        }

        public void Restore()
        {
            // Asserts when Save was never called; the slot is not cleared after restoring.
            Trace.Assert(m_xGraphicsState != null,
                "Attempt to restore from an empty xGraphics state");
            m_xGraphics.Restore(m_xGraphicsState);
        }

        #region Inner Workings

        /// <summary>
        /// Splits on '\n' only, drops lines that are blank after trimming and strips leftover '\r',
        /// while other leading or trailing spaces stay; e.g. "a\r\n\r\n b" yields "a" and " b".
        /// </summary>
        private List<string> TextLines(string text)
        {
            List<string> lines = new List<string>();
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim() != "")
                {
                    lines.Add(line.Trim(new char[] { '\n', '\r' }));
                }
            }

            return lines;
        }

        /// <summary>
        /// Greedy word wrap: each character extends the current line, which is measured trimmed;
        /// when it grows wider than width, or a '\n' is reached, the line is cut at the last
        /// whitespace after its start, or else just before the current character. E.g. if "hello
        /// wo" is too wide, the cut falls at the space, giving "hello", and the next line starts at
        /// "w".
        /// </summary>
        private List<string> DivideIntoBlocks(XGraphics gfx, string text, XFont font, float width)
        {
            List<string> ret = new List<string>();
            int startIndex = 0;
            int index = 0;
            string s = "";
            for (int i = 0; i < text.Length; i++)
            {
                s = text.Substring(startIndex, i - startIndex + 1);
                s = s.Trim();

                // The whole line is measured again for every character, so the cost grows with
                // line length.
                float s_width = (float)gfx.MeasureString(s, font).Width;

                if (char.IsWhiteSpace(text[i]))
                {
                    // Remembers the latest whitespace as the break point; '\n' counts as
                    // whitespace, so a newline normally breaks right at itself.
                    index = i;
                }

                if (s_width > width || text[i] == '\n')
                {
                    if (index > startIndex)
                    {
                        int end = index - startIndex + 1;
                        // The whitespace at the break is left out of this line and skipped for the
                        // next; a '\r' from a "\r\n" pair is removed by the trim.
                        if (char.IsWhiteSpace(text[index]))
                        {
                            end--;
                        }
                        ret.Add(text.Substring(startIndex, end).Trim(new char[] { '\r', '\n' }));
                        startIndex = index;
                        if (char.IsWhiteSpace(text[index]))
                        {
                            startIndex++;
                        }
                    }
                    else
                    {
                        // No whitespace since the line start, so a long word is cut before the
                        // current character, which then starts the next line.
                        ret.Add(text.Substring(startIndex, i - startIndex).Trim(new char[] { '\r', '\n' }));
                        startIndex = i;
                        index = i;
                    }

                }
            }

            // Whatever follows the last break becomes the final line.
            s = text.Substring(startIndex, text.Length - startIndex);
            if (!string.IsNullOrEmpty(s))
            {
                ret.Add(s.Trim(new char[] { '\r', '\n' }));
            }

            return ret;
        }

        #endregion

        #region IDisposable Members

        public void DisposeObject(IDisposable disposableObject)
        {
            // Disposes the given object directly; a null argument throws.
            disposableObject.Dispose();
        }

        #endregion
    }
}
