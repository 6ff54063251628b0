namespace magazyn.MIRALIO.UI.GraphicsAdapters
{
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Drawing;
	using PdfSharp.Drawing;
	using magazyn.Commons.Utils;

	/// <summary>
	/// Implements a graphics adapter based on the XGraphics class
	/// </summary>
	public class XGraphicsAdapter : IGraphicsAdapter
	{
		/// <summary>
		/// XGraphics units per drawing unit. The constructor scales the page by this factor and
		/// ToXFont divides font sizes by it, so positions shrink while text keeps its screen point
		/// size. For example, x = 100 lands at 72 points, and a 10 pt font becomes a 13.89 XFont
		/// that is drawn at 10 pt.
		/// </summary>
		private const double RATIO = 0.72;	// Ratio of XGraphics coordinates to drawing coordinates

		private XGraphics		m_xGraphics;
		private bool			m_hasMorePages;
		private XGraphicsState	m_xGraphicsState;


		public XGraphics XGraphics
		{
			get 
			{
				return m_xGraphics;
			}

			set 
			{
				m_xGraphics = value;
			}
		}


		public bool HasMorePages 
		{ 
			get 
			{
				return m_hasMorePages; 
			}

			set 
			{
				m_hasMorePages = value; 
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XGraphicsAdapter"/> class
		/// </summary>
		/// <param name="xGraphics">An XGraphics object used for drawing</param>
		public XGraphicsAdapter(XGraphics xGraphics)
		{
			m_xGraphics = xGraphics;

			// Only this constructor applies the scale. An XGraphics assigned later through the
			// XGraphics property is used in whatever transform it already has.
			m_xGraphics.ScaleTransform(RATIO);
		}


		/// <summary>
		/// Draws a rectangle
		/// </summary>
		/// <param name="pen">Rectangle pen</param>
		/// <param name="rect">Rectangle coordinates</param>
		public void DrawRectangle(Pen pen, Rectangle rect)
		{
			DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}


		/// <summary>
		/// Draws a rectangle
		/// </summary>
		/// <param name="pen">Rectangle pen</param>
		/// <param name="x">X coordinate of upper-left rectangle corner</param>
		/// <param name="y">Y coordinate of upper-left rectangle corner</param>
		/// <param name="w">Rectangle width</param>
		/// <param name="h">Rectangle eight</param>
		public void DrawRectangle(Pen pen, float x, float y, float w, float h)
		{
			m_xGraphics.DrawRectangle(XGraphicsUtils.ToXPen(pen), XGraphicsUtils.ToXRect(new RectangleF(x, y, w, h)));
		}


		/// <summary>
		/// Draws a filled rectangle
		/// </summary>
		/// <param name="brush">Rectangle brush</param>
		/// <param name="rect">Rectangle coordinates</param>
		public void FillRectangle(Brush brush, Rectangle rect)
		{
			// The brush overload fills the rectangle with no outline.
			m_xGraphics.DrawRectangle(XGraphicsUtils.ToXBrush(brush), XGraphicsUtils.ToXRect(rect));
		}

		/// <summary>
		/// Draws a string inside a rectancle of a specified font, brush, and justification
		/// </summary>
		/// <param name="text">A string to be drawn</param>
		/// <param name="font">A System.Drawing.Font object specifying the text format</param>
		/// <param name="brush">A System.Drawing.Brush object specifying the text brush</param>
		/// <param name="rect">A System.Drawing.Rectangle object specifying the text area</param>
		public void DrawString(string text, Font font, Brush brush, RectangleF rect)
		{
			DrawString(text, font, brush, rect, new StringFormat());
		}


		/// <summary>
		/// Draws a string inside a rectancle of a specified font, brush, and justification
		/// </summary>
		/// <param name="text">A string to be drawn</param>
		/// <param name="font">A System.Drawing.Font object specifying the text format</param>
		/// <param name="brush">A System.Drawing.Brush object specifying the text brush</param>
		/// <param name="rect">A System.Drawing.Rectangle object specifying the text area</param>
		/// <param name="sf">A System.Drawing.StringFormat object specifying formatting</param>
		public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf)
		{
			if (text != null) 
			{ 
				text = text.Trim(); 
			}

			XFont xFont = ToXFont(font);

			// Compute leading, internal leading, and external leading
			int lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
			int cellAscent = font.FontFamily.GetCellAscent(font.Style);
			int cellDescent = font.FontFamily.GetCellDescent(font.Style);
			double height = xFont.GetHeight(m_xGraphics);
			// Both values scale the XFont height by a design-unit ratio from the GDI+ family. Only
			// iLeading is used below, as side padding and as a vertical offset.
			double eLeading = height * (cellAscent) / lineSpacing;
			double iLeading = height * (cellDescent) / lineSpacing;

			// Mesaure text
			List<string> lineStrings = DivideIntoBlocks(m_xGraphics, text, xFont, (float)(rect.Width - 2 * iLeading));
			

			for (int i = 0; i < lineStrings.Count; i++)
			{
				// Construct location according to justification
				float x = (float)(rect.X + iLeading);
				XSize textSize = m_xGraphics.MeasureString(lineStrings[i], xFont);
				float width = (float)textSize.Width;

				if (sf.Alignment == StringAlignment.Center)
					x = rect.X + (rect.Width - width) / 2;
				else if (sf.Alignment == StringAlignment.Far)
					x = (float)(rect.X + rect.Width - width - iLeading);

				// Construct line location according to justification
				float totalStringHeight = (float)(lineStrings.Count * xFont.GetHeight(m_xGraphics));
				float y = (float)(rect.Y - iLeading);
				// Vertical centring or bottom alignment happens only when all lines fit. Taller
				// text always starts at the top so its first lines stay visible.
				if (totalStringHeight <= rect.Height) { 
					if (sf.LineAlignment == StringAlignment.Center)
						y = (float)(rect.Y + (rect.Height - totalStringHeight) / 2 - iLeading);
					else if (sf.LineAlignment == StringAlignment.Far)
						y = (float)(rect.Y + rect.Height - totalStringHeight - iLeading); 
				}
				// The point is taken as the baseline, so line i is drawn at the bottom of slot i +
				// 1.
				m_xGraphics.DrawString(lineStrings[i], xFont, XGraphicsUtils.ToXBrush(brush), x, (y + (i+1) * xFont.GetHeight(m_xGraphics)));

				//We assume it's a Center aligned so just break 
				if ((i + 1) * xFont.GetHeight(m_xGraphics) > rect.Height)
					break;
			}
		}


		/// <summary>
		/// Draws a string
		/// </summary>
		/// <param name="text">A string to be drawn</param>
		/// <param name="font">A System.Drawing.Font object specifying the text format</param>
		/// <param name="brush">A System.Drawing.Brush object specifying the text brush</param>
		/// <param name="x">X coordinate of a string upper-left position</param>
		/// <param name="y">Y coordinate of a string upper-left position</param>
		public void DrawString(string text, Font font, Brush brush, int x, int y)
		{
			if (string.IsNullOrEmpty(text))
				return;
			
			text = text.Trim();
			
			XFont xFont = ToXFont(font);

			// Compute text height and leading free space
			int ascent = font.FontFamily.GetCellAscent(font.Style);
			int lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
			double height = xFont.GetHeight(m_xGraphics);
			// The ascent share of the height is added to y so the baseline sits below the
			// requested top edge.
			double iLeading = height * (ascent) / lineSpacing;

			List<string> lineStrings = TextLines(text);

			// Draw string line-by-line
			if (lineStrings.Count > 1) 
			{ 
				double yLoc = y + iLeading;
				foreach (string str in lineStrings)
				{
					// Positions are cut to whole units before drawing. A yLoc of 12.9 draws at 12.
					m_xGraphics.DrawString(str, xFont, XGraphicsUtils.ToXBrush(brush), XGraphicsUtils.ToXPoint(new Point (x, (int)(yLoc))));
					yLoc += height;
				}
			} 
			else 
				m_xGraphics.DrawString(text, xFont, XGraphicsUtils.ToXBrush(brush), XGraphicsUtils.ToXPoint(new Point(x, (int)(y + iLeading))));
		}


		/// <summary>
		/// Draws an image
		/// </summary>
		/// <param name="bitmap">An Image object to draw</param>
		/// <param name="x">X location of image upper-left corner</param>
		/// <param name="y">Y location of image upper-left corner</param>
		public void DrawImage(System.Drawing.Bitmap bitmap, int x, int y) 
		{
			// Create an xImage object which can be used in conjuction with XGraphics
			XImage xImage = XGraphicsUtils.ToXImage(bitmap);
			m_xGraphics.DrawImage(xImage, XGraphicsUtils.ToXPoint(new Point(x, y)));
		}


		/// <summary>
		/// Draws an image
		/// </summary>
		/// <param name="image">An Image object to draw</param>
		/// <param name="x">X location of image upper-left corner</param>
		/// <param name="y">Y location of image upper-left corner</param>
		/// <param name="w">Width of image rectangle</param>
		/// <param name="h">Height of image rectangle</param>
		public void DrawImage(Image image, int x, int y, int w, int h) 
		{
			DrawImage(image, new RectangleF(x, y, w, h));
		}


		/// <summary>
		/// Draws an image inside a rectangle
		/// </summary>
		/// <param name="image">An Image object to draw</param>
		/// <param name="rect">Rectangle object storing the location</param>
		public void DrawImage(Image image, RectangleF rect) 
		{
			// Create an xImage object which can be used in conjuction with XGraphics
			XImage xImage = XGraphicsUtils.ToXImage(image); 
			// Turning interpolation off keeps bitmap pixels hard-edged when the image is stretched
			// to the rectangle and scaled by RATIO.
			xImage.Interpolate = false;
			m_xGraphics.DrawImage(xImage, XGraphicsUtils.ToXRect(rect));
		}


		/// <summary>
		/// Draws a line
		/// </summary>
		/// <param name="pen">Line Pen object</param>
		/// <param name="x1">X coordinate of first point</param>
		/// <param name="y1">Y coordinate of first point</param>
		/// <param name="x2">X coordinate of second point</param>
		/// <param name="y2">Y coordinate of second point</param>
		public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
		{
			DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
		}


		/// <summary>
		/// Draws a line
		/// </summary>
		/// <param name="pen">Line Pen object</param>
		/// <param name="p1">First line point</param>
		/// <param name="p2">Second line point</param>
		public void DrawLine(Pen pen, Point p1, Point p2)
		{
			m_xGraphics.DrawLine(XGraphicsUtils.ToXPen(pen), XGraphicsUtils.ToXPoint(p1), XGraphicsUtils.ToXPoint(p2));
		}


		/// <summary>
		/// Measures a rectangle required to draw a given text using specified font and width
		/// </summary>
		/// <param name="text">Text to measure</param>
		/// <param name="font">Font used</param>
		/// <param name="width">Line width</param>
		/// <returns>A System.Drawing.SizeF object specifying the required size</returns>
		public SizeF MeasureString(string text, Font font, int width, StringFormat sf)
		{
			// Create an XFont object
			XFont xFont = ToXFont(font);

			// Compute leading, internal leading, and external leading
			int lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
			int ascent = font.FontFamily.GetCellAscent(font.Style);
			int descent = font.FontFamily.GetCellDescent(font.Style);
			double height = xFont.GetHeight(m_xGraphics);
			double eLeading = height * (ascent) / lineSpacing;
			double iLeading = height * (descent) / lineSpacing;

			// Mesaure text
			List<string> lineStrings = DivideIntoBlocks(m_xGraphics, text, xFont, (float)(width - 2 * iLeading));

			// The width returned is always the requested width, not the widest line. Only the
			// height depends on the wrapped line count.
			return new SizeF(
				(float)(width),
				(float)(lineStrings.Count * xFont.GetHeight(m_xGraphics) ));
		}


		/// <summary>
		/// Measure the size of a text rectangle using specified font
		/// </summary>
		/// <param name="text">Text to measure</param>
		/// <param name="font">Font used</param>
		/// <returns>A System.Drawing.SizeF object specifying the required rectangle size</returns>
		public SizeF MeasureString(string text, Font font)
		{
			//extra space at end to preserve spaces at the end of string in .Net
			if (!string.IsNullOrEmpty(text))
				text = text + "i";

			return m_xGraphics.MeasureString(text, ToXFont(font)).ToSizeF();
		}


		/// <summary>
		/// Optimizes drawing according to the clipping rectangle
		/// </summary>
		/// <param name="rect">Clipping rectangle</param>
		public void SetClip(Rectangle rect)
		{
			// Clipping only narrows the current area, and only Restore can widen it again. Call
			// Save first if the clip must be undone.
			m_xGraphics.IntersectClip(XGraphicsUtils.ToXRect(rect));
		}


		/// <summary>
		/// Moves coordinate system by a specified value
		/// </summary>
		/// <param name="x">Move by X</param>
		/// <param name="y">Move by Y</param>
		public void TranslateTransform(float x, float y)
		{
			// The offset is in drawing units, because the RATIO scale is already in effect.
			m_xGraphics.TranslateTransform(x, y);
		}


		/// <summary>
		/// Saves graphics state
		/// </summary>
		public void Save() 
		{
			// A single slot holds the state. A second Save before Restore replaces the first, so
			// nested saves cannot be unwound.
			m_xGraphicsState = m_xGraphics.Save();
		}


		/// <summary>
		/// Restores last graphics state
		/// </summary>
		public void Restore() 
		{
			// Restore needs a prior Save. The assertion reports a Restore that comes before any
			// Save.
			Trace.Assert(! (m_xGraphicsState == null), "Attempt to restore from an empty xGraphics state");
			m_xGraphics.Restore(m_xGraphicsState);
		}


		/// <summary>
		/// Divides a text into strings. Each string end with an end-line character
		/// </summary>
		/// <param name="text">Text to divide</param>
		/// <returns>List of strings</returns>
		List<string> TextLines(string text)
		{
			List<string> lines = new List<string>();

			// Splits on '\n' only. Blank lines are dropped and a trailing '\r' is stripped, so
			// "a\r\n\r\nb" gives "a" and "b".
			string[] words = text.Split('\n');
			foreach(string word in words)
			{
				if (word.Trim() != "")
				{
					lines.Add(word.Trim(new char[] {'\n', '\r'}));
				}
			}
			return lines;
		}


		/// <summary>
		/// Converts a System.Drawing.StringFormat object to System.Drawing.XStringFormat 
		/// </summary>
		/// <param name="stringFormat">A System.Drawing.StringFormat object to convert</param>
		/// <returns>A System.Drawing.XStringFormat object</returns>
		private XStringFormat ToXStringFormat(StringFormat stringFormat)
		{
			// Alignments not listed here keep the defaults of a new XStringFormat.
			XStringFormat xStringFormat = new XStringFormat();

			if (stringFormat.Alignment == StringAlignment.Center)
			{
				xStringFormat.Alignment = XStringAlignment.Center;
			} 
			else if (stringFormat.Alignment == StringAlignment.Far)
			{
				xStringFormat.Alignment = XStringAlignment.Far;
			}
			else if (stringFormat.Alignment == StringAlignment.Near)
			{
				xStringFormat.Alignment = XStringAlignment.Near;
			}

			if (stringFormat.LineAlignment == StringAlignment.Center)
			{
				xStringFormat.LineAlignment = XLineAlignment.Center;
			} 
			else if (stringFormat.LineAlignment == StringAlignment.Far)
			{
				xStringFormat.LineAlignment = XLineAlignment.Far;
			}
			else if (stringFormat.LineAlignment == StringAlignment.Near)
			{
				xStringFormat.LineAlignment = XLineAlignment.Near;
			}

			return xStringFormat;
		}


		/// <summary>
		/// Converts a System.Drawing.Font object to System.Drawing.XFont 
		/// </summary>
		/// <param name="font">A System.Drawing.Font object to convert</param>
		/// <returns>A System.Drawing.XFont object</returns>
		private XFont ToXFont(Font font)
		{
			// Unicode encoding lets characters outside the single-byte range be embedded and
			// shown.
			XPdfFontOptions options = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode);
			// Dividing by RATIO cancels the page scale from the constructor. Without it, text
			// would come out 0.72 times its requested size.
			XFont xFont = new XFont(font.FontFamily.Name, font.Size / RATIO, XGraphicsUtils.ToXFontStyle(font.Style), options);

			return xFont;
		}


		/// <summary>
		/// Divides a text into strings according to a specified width
		/// </summary>
		/// <param name="gfx">XGraphics derived object</param>
		/// <param name="text">Text to divide</param>
		/// <param name="font">Font used</param>
		/// <param name="width">Line width</param>
		/// <returns></returns>
		private List<string> DivideIntoBlocks(XGraphics gfx, string text, XFont font, float width)
		{
			List<string> lines = new List<string>();

			// Null or empty text yields no lines, so the boxed DrawString draws nothing and
			// MeasureString reports zero height.
			if (string.IsNullOrEmpty(text))
				return lines;
			
			int lastBeginning = 0;
			int lastWhiteChar = 0;
			string line = "";

			for(int i = 0; i < text.Length; i++)
			{
				// Each character re-measures the whole current segment, so the cost grows with the
				// square of the segment length.
				line = text.Substring(lastBeginning, i - lastBeginning + 1);
				line = line.Trim();

				float currentWidth = (float)gfx.MeasureString(line, font).Width;

				if (char.IsWhiteSpace(text[i]))
					lastWhiteChar = i;
				
				// Check if the width is okay for the line we are considering
				if (currentWidth > width)
				{
					// Break the text if currentWidth is larger than width
					if(lastWhiteChar > lastBeginning)
					{
						// Break at the last white character
						lines.Add(text.Substring(lastBeginning, lastWhiteChar - lastBeginning + 1).Trim(new char[] {'\r', '\n'}));
						// The next line starts at the whitespace itself. The trimmed measure above
						// ignores it.
						lastBeginning = lastWhiteChar;
					}
					else
					{
						// No white character in this segment, break at the current character
						lines.Add(text.Substring(lastBeginning, i - lastBeginning).Trim(new char[] {'\r', '\n'}));
						lastBeginning = i;
						lastWhiteChar = i;
					}
				}
			}
			
			// Add the rest of the text if any
			line = text.Substring(lastBeginning, text.Length - lastBeginning);
			if (! string.IsNullOrEmpty(line))
			{
				lines.Add(line.Trim(new char[] {'\r', '\n'}));
			}
			
			return lines;
		}


		/// <summary>
		/// Disposes an IDisposable object
		/// </summary>
		/// <param name="disposableObject">A IDisposable object to dispose</param>
		public void DisposeObject(IDisposable disposableObject)
		{
			// A null argument throws NullReferenceException.
			disposableObject.Dispose();
		}

		private static object m_lockObject = new object();
	}
}
