using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace magazyn.Commons.GraphicsAdapters
{
    public class GraphicsAdapter : IGraphicsAdapter
    {
        /// <summary>
        /// wartosc ratio dla rozmiarow w stosunku do mm.
        /// 0.72 dla miejsc nie bedacych czcionkami
        /// dokladniej - wszystko co nie jest przygotowane dla
        /// pracy z czcionkami
        /// </summary>
		private const double RATIO = 0.72;

		// graphics
		private Graphics m_graphics = null;
		public Graphics Graphics
		{
			get { return m_graphics; }
			set { m_graphics = value; }
		}

		/// <summary>
		/// informuje o tym, czy rysowany raport ma jeszcze
		/// nastepne strony, czy tez jest na stronie
		/// ostatniej. wykorzystywane wewnatrz klasy MIRALIOReport
		/// </summary>
		private bool m_hasMorePages = false;
		/// <summary>
		/// Set by the report while it draws, to say whether another page follows this one.
		/// </summary>
		public bool HasMorePages
		{
			get { return m_hasMorePages; }
			set { m_hasMorePages = value; }
		}

        /// <summary>
        /// wynik funkcji Save adaptera
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsState m_graphicsState = null;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="GraphicsAdapter"/> class.
		/// </summary>
		/// <param name="graphics">The graphics.</param>
		public GraphicsAdapter(Graphics graphics)
		{
			m_graphics = graphics;
		}

		/// <summary>
		/// rysuje kontur prostokąta
		/// </summary>
		/// <param name="pen">pen</param>
		/// <param name="rect">rectangle</param>
		public void DrawRectangle(Pen pen, Rectangle rect)
		{
			this.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}

        // function overloaded with float values
        public void DrawRectangle(Pen pen, float x, float y, float w, float h)
        {
            m_graphics.DrawRectangle(pen, x, y, w, h);
        }

        /// <summary>
        /// wypelnia prostokąt
        /// </summary>
        /// <param name="brush">brush</param>
        /// <param name="rect">rectangle</param>
        public void FillRectangle(Brush brush, Rectangle rect)
		{
			m_graphics.FillRectangle(brush, rect);
		}

		/// <summary>
		/// rysuje string
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="font">font</param>
		/// <param name="brush">brush</param>
		/// <param name="rect">rectangle</param>
		public void DrawString(string text, Font font, Brush brush, RectangleF rect)
		{
			this.DrawString(text, font, brush, rect, LMTextRotations.None);
		}

		/// <summary>
		/// rysuje string
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="font">font</param>
		/// <param name="brush">brush</param>
		/// <param name="rect">rectangle</param>
		/// <param name="rotation">rotation</param>
		public void DrawString(string text, Font font, Brush brush, RectangleF rect, LMTextRotations rotation)
		{
			this.DrawString(text, font, brush, rect, new StringFormat(), rotation);
		}

		/// <summary>
		/// rysuje string
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="font">font</param>
		/// <param name="brush">brush</param>
		/// <param name="rect">rectangle</param>
		/// <param name="sf">string format</param>
		public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf)
		{
			this.DrawString(text, font, brush, rect, sf, LMTextRotations.None);
		}

        /// <summary>
        /// wykonuje translacje i macierzy graficznej i ustawia nowe parametry dla rysowania
        /// </summary>
        /// <param name="rotation"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        private GraphicsState PrepareRotation(LMTextRotations rotation, ref RectangleF rect)
        {
            int iRot = (int)rotation;
            GraphicsState previousState = null;

            RectangleF newRect = new RectangleF(rect.Location, rect.Size);
            // For 90 and 270 the box is swapped into a height-by-width box around the same centre.
            // For example, 100x20 at (0,0) becomes 20x100 at (40,-40).
            if (iRot % 180 != 0)
            {
                newRect.Location = new PointF(newRect.Location.X - (newRect.Size.Width / 2) + (newRect.Size.Height / 2),
                                            newRect.Location.Y - (newRect.Size.Height / 2) + (newRect.Size.Width / 2));
                newRect.Width = rect.Height;
                newRect.Height = rect.Width;
            }
            // With a nonzero rotation the box corner moves to a fixed corner of the original
            // rectangle, and the rect is redrawn from the new origin at (0,0).
            if ((int)rotation != 0)
            {
                previousState = m_graphics.Save();

                if (iRot == 90)
                {
                    // The origin goes to the top-right corner so that text turned 90 degrees runs
                    // down inside the box.
                    m_graphics.TranslateTransform(rect.Right, rect.Top, MatrixOrder.Append);
                }
                else if (iRot == 180)
                {
                    m_graphics.TranslateTransform(rect.Right, rect.Bottom, MatrixOrder.Append);
                }
                else if (iRot == 270)
                {
                    m_graphics.TranslateTransform(rect.Left, rect.Bottom, MatrixOrder.Append);
                }
                m_graphics.RotateTransform(iRot);
                newRect.Location = new PointF(0, 0);
            }
            rect = newRect;

            return previousState;
        }

		/// <summary>
		/// rysuje string
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="font">font</param>
		/// <param name="brush">brush</param>
		/// <param name="rect">rectangle</param>
		/// <param name="sf">string format</param>
		/// <param name="rotation">rotation</param>
		public void DrawString(string text, Font font, 
                                Brush brush, RectangleF rect, StringFormat sf, LMTextRotations rotation)
		{
            RectangleF newRect = new RectangleF(rect.Location, rect.Size);
            // The rotation works on a copy, so the caller's rect is left unchanged.
            GraphicsState previousState = PrepareRotation(rotation, ref newRect);
            // A printer's graphics under Mono reports an empty visible area, and text laid out in a
            // box is then clipped away entirely; there it is drawn unclipped.
            if (m_graphics.VisibleClipBounds.IsEmpty)
                sf = new StringFormat(sf) { FormatFlags = sf.FormatFlags | StringFormatFlags.NoClip };
			m_graphics.DrawString(text, font, brush, newRect, sf);

			// The state is restored only when a rotation was applied; with no rotation nothing was
			// saved.
			if (previousState != null)
			{
				// przywracamy stan poprzedni rysunku
				m_graphics.Restore(previousState);
			}
		}

		/// <summary>
		/// rysuje string
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="font">font</param>
		/// <param name="brush">brush</param>
		/// <param name="x">x</param>
		/// <param name="y">y</param>
		public void DrawString(string text, Font font, Brush brush, int x, int y)
		{
			this.DrawString(text, font, brush, x, y, LMTextRotations.None);
		}

		/// <summary>
		/// rysuje string
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="font">font</param>
		/// <param name="brush">brush</param>
		/// <param name="x">x</param>
		/// <param name="y">y</param>
		/// <param name="rotation">rotation</param>
		public void DrawString(string text, Font font, Brush brush, int x, int y, LMTextRotations rotation)
		{
			// The text box is measured first so the turning point can sit on a corner of the
			// actual text.
			SizeF size = m_graphics.MeasureString(text, font);
			RectangleF rect = new RectangleF(x, y, size.Width, size.Height);

			int iRot = (int)rotation;
			GraphicsState previousState = null;
			if (iRot != 0)
			{
				previousState = m_graphics.Save();
				
				// ustawiamy punkt obrotu na prawy dolny rog napisu
				if (iRot == 90)
				{
					// At 90 degrees the text occupies a box of its height by its width, so the
					// origin is moved right by its height.
					m_graphics.TranslateTransform(rect.Left + rect.Height, rect.Top, MatrixOrder.Append);
				}
				else if (iRot == 180)
				{
					m_graphics.TranslateTransform(rect.Right, rect.Bottom, MatrixOrder.Append);
				}
				else if (iRot == 270)
				{
					// At 270 degrees the text reads upward from its start, so the origin is moved
					// down by its width.
					m_graphics.TranslateTransform(rect.Left, rect.Top + rect.Width, MatrixOrder.Append);
				}
				// After the transform the origin is already at the text position, so it is drawn
				// at zero.
				x = 0;
				y = 0;
				m_graphics.RotateTransform(iRot);
			}
			m_graphics.DrawString(text, font, brush, x, y);
			if (previousState != null)
			{
				m_graphics.Restore(previousState);
			}
		}
		

		/// <summary>
		/// Draws only the display text; url is not used when drawing.
		/// </summary>
		public void DrawLink(string url, string displayText, 
										Font f, Brush brush, RectangleF rect, StringFormat sf)
		{
			this.DrawString(displayText, f, brush, rect, sf);
		}

		/// <summary>
		/// rysuje obrazek w danym miejscu
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void DrawImage(Bitmap bitmap, int x, int y)
		{
			m_graphics.DrawImage(bitmap, x, y);
		}

		public void DrawImage(Image image, int x, int y, int w, int h)
		{
			this.DrawImage(image, new RectangleF(x, y, w, h));
		}

		/// <summary>
		/// rysuje obrazek w danym miejscu
		/// </summary>
		/// <param name="image"></param>
		/// <param name="rect"></param>
		public void DrawImage(Image image, RectangleF rect)
		{
			m_graphics.DrawImage(image, rect);
		}
		
		/// <summary>
		/// Draws the line.
		/// </summary>
		/// <param name="pen">The pen.</param>
		/// <param name="x1">The first point x1.</param>
		/// <param name="y1">The first point y1.</param>
		/// <param name="x2">The last point x2.</param>
		/// <param name="y2">The last point y2.</param>
		public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
		{
			this.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
		}

		/// <summary>
		/// Draws the line.
		/// </summary>
		/// <param name="pen">The pen.</param>
		/// <param name="p1">The first point p1.</param>
		/// <param name="p2">The last point p2.</param>
		public void DrawLine(Pen pen, Point p1, Point p2)
		{
			m_graphics.DrawLine(pen, p1, p2);
		}

		/// <summary>
		/// metody zwiazane z pomiarem rozmiaru stringa
		/// mierzy rozmiar stringa
		/// </summary>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <param name="width"></param>
		/// <param name="sf"></param>
		/// <returns>SizeF</returns>
		public SizeF MeasureString(string text, Font font, int width, StringFormat sf)
		{
			return m_graphics.MeasureString(text, font, width, sf);
		}

		/// <summary>
		/// mierzy rozmiar stringa
		/// </summary>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <param name="width"></param>
		/// <returns>SizeF</returns>
		public SizeF MeasureString(string text, Font font, int width)
		{
			return m_graphics.MeasureString(text, font, width);
		}

		/// <summary>
		/// mierzy rozmiar stringa
		/// </summary>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <returns>SizeF</returns>
		public SizeF MeasureString(string text, Font font)
		{
			return m_graphics.MeasureString(text, font);
		}

		/// <summary>
		/// ustawia window point
		/// </summary>
		/// <param name="rect">rectangle</param>
		public void SetClip(Rectangle rect)
		{
			m_graphics.SetClip(rect);
		}

		/// <summary>
		/// tlumaczy uklad wspolrzednych wewnatrz strony
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void TranslateTransform(float x, float y)
		{
			m_graphics.TranslateTransform(x, y);
		}

		/// <summary>
		/// zapamietuje to, jak wyglada strona
		/// zapamietuje graficzny stan strony
		/// </summary>
		public void Save()
		{
			m_graphicsState = m_graphics.Save();
		}

		/// <summary>
		/// przywraca to, co zostalo wczesnie ustawione
		/// </summary>
		public void Restore()
		{
			// The assert only reports a missing state and does not stop execution; Restore is then
			// called anyway.
			Trace.Assert(m_graphicsState != null, "Attempt to restore from an empty graphics state");
			m_graphics.Restore(m_graphicsState);
		}

		#region IGraphicsAdapter Members
		
		/// <summary>
		/// disposes an object
		/// </summary>
		/// <param name="disposableObject">disposableObject</param>
		public void DisposeObject(IDisposable disposableObject)
		{
			// Throws if disposableObject is null.
			disposableObject.Dispose();
		}

		#endregion

	}
}
