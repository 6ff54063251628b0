using System.Drawing;
using magazyn.MIRALIO.Utils;

namespace magazyn.MIRALIO.Model.Items
{
    internal class BarcodeTableItem : System.IDisposable
    {
        /// <summary>
        /// Vertical margin in points, while the horizontal margin is a fraction of the cell width.
        /// </summary>
        public static readonly int VERTICAL_MARGIN_PT = 2;
        /// <summary>
        /// Marginesy wyliczamy w procentach szerokości komórki a wysokości
        /// </summary>
        public static readonly double HORIZONTAL_MARGIN_PERCENT = 0.05; 
        /// <summary>
        /// Image height as a fraction of width: a 200-wide barcode gets a height of 60.
        /// </summary>
        public static readonly double IMAGE_HEIGHT_TO_WIDTH_RATIO = 0.3;
        /// <summary>
        /// Shared placeholder with no image and no value; GetStringValue returns "" for it.
        /// Disposing it only clears its image, which is already null.
        /// </summary>
        public static BarcodeTableItem EMPTY_ITEM = new BarcodeTableItem(null, null);

        private Image m_image;
        
        /// <summary>
        /// Zeskalowany kod kreskowy odpowiadający tekstowi wartości
        /// </summary>
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }

        private object m_value;
        
        /// <summary>
        /// Surowy tekst wartości powodującej wygenerowanie niniejszego kodu kreskowego
        /// </summary>
        public object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        
        private BARCODETYPE m_codingType;
        
        /// <summary>
        /// Typ wstawienie wygenerowanego kodu kreskowego
        /// </summary>
        public BARCODETYPE CodingType
        {
            get { return m_codingType; }
            set { m_codingType = value; }
        }

        public BarcodeTableItem(System.Drawing.Image img, System.Object val)
        {
            m_image = img;
            m_value = val;
        }

        /// <summary>
        /// Zwraca przechowywany tekst jako przekonwertowany ciąg znaków.
        /// </summary>
        /// <returns></returns>
        public string GetStringValue()
        {
            // DBNull arrives for empty database cells; both it and null become an empty string.
            if (m_value == null || m_value is System.DBNull)
                return "";

            return m_value.ToString();
        }

        /// <summary>
        /// Releases the image and nulls the field, so a second Dispose call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_image != null)
            {
                m_image.Dispose();
                m_image = null;
            }
        }
    }
}
