/*
 * Holds a font's family name, size and four style flags as plain settable properties, so a
 * serializer can store them, and converts between this form and System.Drawing.Font. FromFont
 * copies the values out of an existing font. ToFont builds a new Font from whatever the properties
 * hold. A typical round trip is FromFont, save, load, then ToFont.
 */
using System;
using System.Drawing;

namespace magazyn.MIRALIO.Model.Serializers
{
    public class FontSerializer
    {
        /// <summary>
        /// Nazwa czcionki.
        /// </summary>
        public String FontName
        {
            get
            {
                return m_fontName;
            }
            set
            {
                m_fontName = value;
            }
        }

        /// <summary>
        /// Wielkość czcionki.
        /// </summary>
        public float FontSize
        {
            get
            {
                return m_fontSize;
            }
            set
            {
                m_fontSize = value;
            }
        }

        /// <summary>
        /// Czy pogrubiona.
        /// </summary>
        public bool Bold
        {
            get
            {
                return m_bold;
            }
            set
            {
                m_bold = value;
            }
        }

        /// <summary>
        /// Czy kursywa.
        /// </summary>
        public bool Italic
        {
            get
            {
                return m_italic;
            }
            set
            {
                m_italic = value;
            }
        }

        /// <summary>
        /// Czy podkreślenie.
        /// </summary>
        public bool Underline
        {
            get
            {
                return m_underline;
            }
            set
            {
                m_underline = value;
            }
        }

        /// <summary>
        /// Czy przekreślenie.
        /// </summary>
        public bool Strikeout
        {
            get
            {
                return m_strikeout;
            }
            set
            {
                m_strikeout = value;
            }
        }

        /// <summary>
        /// Zwraca styl czcionki.
        /// </summary>
        public static FontSerializer FromFont(Font font)
        {
            // Writes the backing fields directly, so the result keeps only copied values and holds
            // no reference to the font object.
            FontSerializer serializer = new FontSerializer();
            serializer.m_fontName = font.FontFamily.Name;
            // Size is taken in the font's own unit, but ToFont uses the constructor that measures
            // in points, so a size comes back unchanged only for fonts measured in points.
            serializer.m_fontSize = font.Size;
            serializer.m_italic = font.Italic;
            serializer.m_strikeout = font.Strikeout;
            serializer.m_underline = font.Underline;
            serializer.m_bold = font.Bold;

            return serializer;
        }

        /// <summary>
        /// Zwraca czcionkę.
        /// </summary>
        public Font ToFont()
        {
            // Starts from Regular, which has no bits set, and ORs in one flag for each set field;
            // for example, m_bold and m_italic both true give Bold | Italic.
            FontStyle style = FontStyle.Regular;
            if (m_strikeout)
            {
                style |= FontStyle.Strikeout;
            }

            if (m_bold)
            {
                style |= FontStyle.Bold;
            }

            if (m_italic)
            {
                style |= FontStyle.Italic;
            }

            if (m_underline)
            {
                style |= FontStyle.Underline;
            }

            // The stored name and size go straight to the constructor, with no check for an unset
            // name or a zero size.
            return new Font(m_fontName, m_fontSize, style);
        }

        /// <summary>
        /// Nazwa czcionki.
        /// </summary>
        private String m_fontName;

        /// <summary>
        /// Wielkość czcionki.
        /// </summary>
        private float m_fontSize;

        /// <summary>
        /// Czy pogrubiona.
        /// </summary>
        private bool m_bold;

        /// <summary>
        /// Czy kursywa.
        /// </summary>
        private bool m_italic;

        /// <summary>
        /// Czy podkreślenie.
        /// </summary>
        private bool m_underline;

        /// <summary>
        /// Czy przekreślenie.
        /// </summary>
        private bool m_strikeout;
    }
}
