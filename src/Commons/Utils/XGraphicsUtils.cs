using PdfSharp.Drawing;

namespace magazyn.Commons.Utils {
	static class XGraphicsUtils  {
		/// <summary>
		/// Sizes are divided by this value, so a 9 pt font becomes 12.5 in the PDF.
		/// </summary>
		const double RATIO = .72;

		/// <summary>
		/// PDFsharp 6 needs a font source before the first XFont is made; every font conversion goes through here.
		/// </summary>
		static XGraphicsUtils() {
			magazyn.Commons.GraphicsAdapters.SystemFontResolver.Install();
		}
		/// <summary>
		/// Alignments with no matching case keep the XStringFormat defaults.
		/// </summary>
		public static XStringFormat ToXStringFormat(System.Drawing.StringFormat stringFormat) {
			var xformat = new XStringFormat();
			if (stringFormat.Alignment == System.Drawing.StringAlignment.Center) {
				xformat.Alignment = XStringAlignment.Center;
			} else if (stringFormat.Alignment ==  System.Drawing.StringAlignment.Far) {
				xformat.Alignment  = XStringAlignment.Far;
			} else if (stringFormat.Alignment == System.Drawing.StringAlignment.Near) {
				xformat.Alignment  =  XStringAlignment.Near;
			}
			
			if (stringFormat.LineAlignment == System.Drawing.StringAlignment.Center) {
				xformat.LineAlignment =  XLineAlignment.Center;
			} else if (stringFormat.LineAlignment ==  System.Drawing.StringAlignment.Far) {
				xformat.LineAlignment  = XLineAlignment.Far;
			} else if (stringFormat.LineAlignment == System.Drawing.StringAlignment.Near) {
				xformat.LineAlignment =   XLineAlignment.Near;
			}
			return xformat;
			
		}
		
		public static PdfSharp.Drawing.XFont ToXFont(this System.Drawing.Font font) {
			// Unicode encoding lets Polish letters render in the PDF.
			var options = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode);
			return new PdfSharp.Drawing.XFont(font.FontFamily.Name, font.Size / RATIO, ToXFontStyle(font.Style), options);
		}

		// PDFsharp 6 (build without GDI+) has no implicit conversions from System.Drawing types;
		// these do what those conversions did.

		public static XFontStyleEx ToXFontStyle(System.Drawing.FontStyle style) {
			// Both enums use the same flag values (Bold 1, Italic 2, Underline 4, Strikeout 8).
			return (XFontStyleEx)(int)style;
		}

		public static XColor ToXColor(System.Drawing.Color color) {
			return XColor.FromArgb(color.ToArgb());
		}

		public static XPen ToXPen(System.Drawing.Pen pen) {
			var xpen = new XPen(ToXColor(pen.Color), pen.Width);
			xpen.DashStyle = (XDashStyle)(int)pen.DashStyle;
			return xpen;
		}

		public static XBrush ToXBrush(System.Drawing.Brush brush) {
			var solid = brush as System.Drawing.SolidBrush;
			return new XSolidBrush(ToXColor(solid != null ? solid.Color : System.Drawing.Color.Black));
		}

		public static XRect ToXRect(System.Drawing.RectangleF rect) {
			return new XRect(rect.X, rect.Y, rect.Width, rect.Height);
		}

		public static XPoint ToXPoint(System.Drawing.PointF point) {
			return new XPoint(point.X, point.Y);
		}

		public static XImage ToXImage(System.Drawing.Image image) {
			// The image goes to PDFsharp as PNG; the stream stays open for the image's lifetime.
			var stream = new System.IO.MemoryStream();
			image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
			stream.Position = 0;
			return XImage.FromStream(stream);
		}

		public static System.Drawing.SizeF ToSizeF(this XSize size) {
			return new System.Drawing.SizeF((float)size.Width, (float)size.Height);
		}
	}
	
	
}
