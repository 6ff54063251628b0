using PdfSharp.Drawing;

namespace magazyn.Commons.Utils {
	class XGraphicsUtils  {
		/// <summary>
		/// Sizes are divided by this value, so a 9 pt font becomes 12.5 in the PDF.
		/// </summary>
		const double RATIO = .72;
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
		
		public static PdfSharp.Drawing.XFont ToXFont(System.Drawing.Font font) {
			// Unicode encoding lets Polish letters render in the PDF.
			var options = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode);
			return new PdfSharp.Drawing.XFont(font.FontFamily.Name, font.Size / RATIO, (XFontStyleEx)font.Style, options);
		}

		/// <summary>
		/// Colour and width of the pen, and its dash style (XDashStyle has the same values as
		/// DashStyle).
		/// </summary>
		public static XPen ToXPen(System.Drawing.Pen pen) {
			var xpen = new XPen(ToXColor(pen.Color), pen.Width);
			xpen.DashStyle = (XDashStyle)(int)pen.DashStyle;
			return xpen;
		}

		/// <summary>
		/// A solid brush keeps its colour; any other brush (hatch, gradient, texture) is drawn in
		/// black, the default text colour.
		/// </summary>
		public static XBrush ToXBrush(System.Drawing.Brush brush) {
			var solid = brush as System.Drawing.SolidBrush;
			return new XSolidBrush(solid != null ? ToXColor(solid.Color) : XColors.Black);
		}

		public static XColor ToXColor(System.Drawing.Color color) {
			return XColor.FromArgb(color.A, color.R, color.G, color.B);
		}

		public static XRect ToXRect(System.Drawing.RectangleF rect) {
			return new XRect(rect.X, rect.Y, rect.Width, rect.Height);
		}

		public static XPoint ToXPoint(System.Drawing.PointF point) {
			return new XPoint(point.X, point.Y);
		}

		/// <summary>
		/// The image goes through a PNG stream, which keeps transparency.
		/// </summary>
		public static XImage ToXImage(System.Drawing.Image image) {
			var stream = new System.IO.MemoryStream();
			image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
			stream.Position = 0;
			return XImage.FromStream(stream);
		}
	}
	
	
}
