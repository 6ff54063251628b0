using System;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Logika.Model
{
    /// <summary>
    /// Ustawienia formatki.
    /// </summary>
    public class FormSettings
    {
        /// <summary>
        /// Sentinel sizes stand for the maximized and minimized states instead of real dimensions;
        /// code reading Size must compare against these before using it as a size.
        /// </summary>
        public static readonly Size MaximizedSize = new Size(Int32.MaxValue, Int32.MaxValue);
        public static readonly Size MinimizedSize = new Size(0, 0);

        private Point m_location = Point.Empty;
        private Size m_size = Size.Empty;

        public Point Location
        {
            get { return m_location; }
            set { m_location = value; }
        }

        /// <summary>
        /// Rozmiar formatki. Może przyjąć wartości MaximizedSize lub MinimizedSize 
        /// w zależności od tego czy okno jest zmaksymalizowane lub zminimalizowane. 
        /// </summary>
        public Size Size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public FormSettings() { }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="loc">Lokalizacja.</param>
        /// <param name="size">Rozmiar.</param>
        public FormSettings(Point loc, Size size)
        {
            m_size = size;
            m_location = loc;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="form">Formatka, z której zostaną pobrane ustawienia. </param>
        public FormSettings(Form form)
        {
            // Size is recorded as a sentinel for a maximized or minimized window, but Location is
            // always the form's current location.
            if (form.WindowState == FormWindowState.Maximized)
            {
                m_size = MaximizedSize;
            }
            else if (form.WindowState == FormWindowState.Minimized)
            {
                m_size = MinimizedSize;
            }
            else
            {
                m_size = form.Size;
            }

            m_location = form.Location;
        }
    }
}
