/*
 * Turns text into a linear barcode with ZXing's one-dimensional writers. PureEncode picks the
 * writer by type, adapts the data to it, and returns the bars as a string of '1' and '0', which it
 * also keeps in Encoded_Value. Encode calls PureEncode and paints that pattern onto a new bitmap,
 * optionally with the raw data printed underneath. A failed encoding leaves its message in Errors
 * and is rethrown wrapped. The label font is created on first use and kept until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ZXing.OneD;

namespace magazyn.MIRALIO.Utils
{
    /// <summary>
    /// Koder liniowych kodów kreskowych (UPC-A, EAN-13, Code 39, Code 128, także GS1-128).
    /// PureEncode zwraca wzór modułów ('1' - kreska, '0' - przerwa), Encode rysuje go na bitmapie.
    /// Znak FNC1 w danych GS1 dla Code 128 to znak o kodzie 200 (zob. Gs1Commons.FNC1).
    /// </summary>
    public class Barcode : IBarcode, IDisposable
    {
        private const char GS1_FNC1_128 = (char)200;
        /// <summary>
        /// The character ZXing's Code128Writer reads as FNC1; the program's own FNC1 character is
        /// swapped for it before encoding.
        /// </summary>
        private const char ZXING_FNC1 = '\u00f1';

        private string m_rawData = "";
        private string m_encodedValue = "";
        private BARCODETYPE m_type = BARCODETYPE.UNSPECIFIED;
        private readonly List<string> m_errors = new List<string>();
        /// <summary>
        /// Created by the first Encode call that prints a label, sized from that call's height, and
        /// reused by later calls.
        /// </summary>
        private Font m_labelFont;

        /// <summary>
        /// Czy pod kreskami drukować zakodowaną wartość.
        /// </summary>
        public bool IncludeLabel { get; set; }

        /// <summary>
        /// Dane w formacie GS1: Code 128 zaczyna się znakiem FNC1 (GS1-128).
        /// </summary>
        public bool IsGs1Barcode { get; set; }

        public string Encoded_Value
        {
            get { return m_encodedValue; }
        }

        public string RawData
        {
            get { return m_rawData; }
        }

        public List<string> Errors
        {
            get { return m_errors; }
        }

        public Barcode()
        {
            IncludeLabel = true;
        }

        public Barcode(string data, BARCODETYPE type) : this()
        {
            m_rawData = data ?? "";
            m_type = type;
        }

        /// <summary>
        /// Wzór modułów kodu: jeden znak na moduł.
        /// </summary>
        public string PureEncode(BARCODETYPE type, string value)
        {
            m_type = type;
            m_rawData = value ?? "";
            // Errors holds only the failures of the latest call.
            m_errors.Clear();

            bool[] modules;
            try
            {
                switch (type)
                {
                    case BARCODETYPE.EAN13:
                        modules = new EAN13Writer().encode(m_rawData);
                        break;
                    case BARCODETYPE.UPCA:
                        // UPC-A to EAN-13 z wiodącym zerem.
                        modules = new EAN13Writer().encode("0" + m_rawData);
                        break;
                    case BARCODETYPE.CODE39:
                        modules = new Code39Writer().encode(m_rawData.ToUpperInvariant());
                        break;
                    case BARCODETYPE.CODE128:
                        // Every FNC1 in the data is translated, not only the first one; with
                        // IsGs1Barcode a leading FNC1 is added only when the data does not already
                        // start with one.
                        string data = m_rawData.Replace(GS1_FNC1_128, ZXING_FNC1);
                        if (IsGs1Barcode && (data.Length == 0 || data[0] != ZXING_FNC1))
                            data = ZXING_FNC1 + data;
                        modules = new Code128Writer().encode(data);
                        break;
                    default:
                        throw new ArgumentException("Unsupported barcode type: " + type);
                }
            }
            catch (Exception ex)
            {
                m_errors.Add(ex.Message);
                // The new message carries the raw value and the type, and ZXing's exception is
                // kept both in the text and as the inner exception.
                throw new Exception(T.R("Nie można zakodować wartości") + " [" + m_rawData + "] (" + type + "): " + ex.Message, ex);
            }

            StringBuilder sb = new StringBuilder(modules.Length);
            foreach (bool module in modules)
                sb.Append(module ? '1' : '0');
            m_encodedValue = sb.ToString();
            return m_encodedValue;
        }

        /// <summary>
        /// Obraz kodu o podanych wymiarach w pikselach. Każdy moduł ma całkowitą szerokość,
        /// kod jest wyśrodkowany. Gdy szerokość jest mniejsza od liczby modułów - BarcodeWidthException.
        /// </summary>
        public Image Encode(BARCODETYPE type, string value, int width, int height)
        {
            string pattern = PureEncode(type, value);
            // Each module needs at least one pixel, so a bitmap narrower than the pattern cannot
            // be drawn.
            if (width < pattern.Length)
                throw new BarcodeWidthException(pattern.Length, width);
            if (height < 1) height = 1;

            // Integer division keeps all modules equally wide, and the remainder becomes the
            // margins; e.g. 95 modules in 300 px give 3 px per module and (300 - 285) / 2 = 7 px
            // on the left.
            int moduleWidth = width / pattern.Length;
            int left = (width - moduleWidth * pattern.Length) / 2;

            int barsHeight = height;
            // The label drops the program's FNC1 characters but is otherwise the raw data, so a
            // UPC-A label does not show the leading zero added for encoding.
            string label = IncludeLabel ? m_rawData.Replace(GS1_FNC1_128.ToString(), "") : null;
            if (label != null)
            {
                // The font height is a fifth of the image height, kept within 6..12 px; e.g.
                // height 100 gives 20, capped to 12.
                if (m_labelFont == null) m_labelFont = new Font("Arial", Math.Max(6f, Math.Min(height / 5f, 12f)), GraphicsUnit.Pixel);
                // The bars give up the font's line height to the text but always keep at least one
                // pixel.
                barsHeight = Math.Max(1, height - m_labelFont.Height);
            }

            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                int x = left;
                foreach (char module in pattern)
                {
                    if (module == '1')
                        g.FillRectangle(Brushes.Black, x, 0, moduleWidth, barsHeight);
                    x += moduleWidth;
                }
                if (label != null)
                {
                    StringFormat format = new StringFormat { Alignment = StringAlignment.Center };
                    g.DrawString(label, m_labelFont, Brushes.Black, new RectangleF(0, barsHeight, width, height - barsHeight), format);
                }
            }
            return bitmap;
        }

        public void Dispose()
        {
            if (m_labelFont != null)
            {
                m_labelFont.Dispose();
                m_labelFont = null;
            }
        }
    }
}
