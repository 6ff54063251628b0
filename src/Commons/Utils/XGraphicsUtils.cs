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
			return new PdfSharp.Drawing.XFont(font.FontFamily.Name, font.Size / RATIO, font.Style, options);
		}
	}
	
	
}
