using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using magazyn.DynamicGrid.UI.Controls;
using System.Windows.Forms;
using magazyn.Commons;
using magazyn.DynamicGrid.Model.Persistence;

namespace magazyn.DynamicGrid.UI.Controls
{
    public class DynamicGridCtrlEditCellEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Numer wiersza zawierającego edytowaną komórkę.
        /// </summary>
        public int RowID
        {
            get
            {
                return m_rowID;
            }
            set
            {
                m_rowID = value;
            }
        }

        /// <summary>
        /// Nazwa kolumny, w której znajduje się edytowana komórka.
        /// </summary>
        public string ColumnName
        {
            get
            {
                return m_columnName;
            }
            set
            {
                m_columnName = value;
            }
        }

        /// <summary>
        /// Wartość, którą należy zapisać w edytowanej komórce.
        /// </summary>
        public object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        /// <summary>
        /// Flaga informująca czy system powinie anulować zmiany na komórce.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return m_cancel;
            }
            set
            {
                m_cancel = value;
            }
        }

        /// <summary>
        /// Tekst błędu, który zostanie wyświetlony na ekranie.
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return m_errorMsg;
            }
            set
            {
                m_errorMsg = value;
            }
        }

        #endregion

        #region Private vars

        /// <summary>
        /// Nazwa kolumny, w której znajduje się edytowana komórka.
        /// </summary>
        private string m_columnName = null;

        /// <summary>
        /// Wartość zapisana w edytowanej komórce.
        /// </summary>
        private object m_value = null;

        /// <summary>
        /// Numer wiersza zawierającego edytowaną komórkę.
        /// </summary>
        private int m_rowID = -1;
        private bool m_cancel = false;
        private string m_errorMsg = null;

        #endregion

        #region Constructor

        /// <summary>
        /// The error message starts as an empty string rather than null, so handlers can append to
        /// it without a null check.
        /// </summary>
        public DynamicGridCtrlEditCellEventArgs(int rowID, string colName, object val)
        {
            m_rowID = rowID;
            m_columnName = colName;
            m_value = val;
            m_cancel = false;
            m_errorMsg = "";
        }
        
        #endregion
    }

    public class DataGridColumnSortEventArgs
    {
        private string m_columnName;
        private bool m_ascending;

        public string ColumnName
        {
            get
            {
                return m_columnName;
            }
            set
            {
                m_columnName = value;
            }
        }

        public bool Ascending
        {
            get
            {
                return m_ascending;
            }
            set
            {
                m_ascending = value;
            }
        }

        public DataGridColumnSortEventArgs(string name, bool asc)
        {
            m_columnName = name;
            m_ascending = asc;
        }
    }

    /// <summary>
    /// Argumenty zdarzenia Bound dla komponentu DynamicGrid.
    /// </summary>
    public class DynamicGridBindedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Parametry zapytania.
        /// </summary>
        public SqlParameter[] SqlParameters
        {
            get
            {
                return m_sqlParameters;
            }
            set
            {
                m_sqlParameters = value;
            }
        }

        /// <summary>
        /// Nazwa kolumny zawierającej klucze podstawowe.
        /// </summary>
        public string IdColumn
        {
            get
            {
                return m_idColumn;
            }
            set
            {
                m_idColumn = value;
            }
        }

        /// <summary>
        /// Ciąg połączeniowy.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return m_connectionString;
            }
            set
            {
                m_connectionString = value;
            }
        }

        /// <summary>
        /// Zapytanie.
        /// </summary>
        public string Query
        {
            get
            {
                return m_query;
            }
            set
            {
                m_query = value;
            }
        }



        #endregion


        #region Private Members

        private string m_connectionString;
        private string m_idColumn;
        private string m_query;
        private SqlParameter[] m_sqlParameters;

        #endregion


        #region Constructor

        public DynamicGridBindedEventArgs(string conn, string query, SqlParameter[] pars, string idColumn)
        {
            m_query = query;
            m_sqlParameters = pars;
            m_idColumn = idColumn;
            m_connectionString = conn;
        }

        public DynamicGridBindedEventArgs()
        {
        }

        #endregion
    }

    public class ItemLinkEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Identyfikator klikniętego elementu.
        /// </summary>
        public int ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        #endregion


        #region Private members

        private int m_id;

        #endregion

        #region Constructor

        public ItemLinkEventArgs(int id)
        {
            m_id = id;
        }

        #endregion
    }

    public class DynamicGridRowEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Indeks wiersza.
        /// </summary>
        public int RowIndex
        {
            get
            {
                return m_rowIndex;
            }
            set
            {
                m_rowIndex = value;
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Indeks wiersza.
        /// </summary>
        private int m_rowIndex = -1;

        #endregion

        #region Constructor

        public DynamicGridRowEventArgs(int inx)
        {
            m_rowIndex = inx;
        }

        #endregion

    }

    /// <summary>
    /// Informacje o sortowaniu.
    /// </summary>
    public class DGCSortingInformations
    {
        /// <summary>
        /// true jeżeli tryb wielokrotnego sortowania jest włączony.
        /// </summary>
        internal bool IsMultiSorting;

        /// <summary>
        /// Lista informacji o sortowaniu wielokrotnym.
        /// </summary>
        internal List<DataGridSettings.ColumnSorting> MultiSortingColumns;

        /// <summary>
        /// Nazwa kolumny, po której sortujemy pojedynczo.
        /// Null jeżeli nie sortujemy pojedynczo.
        /// </summary>
        internal string SingleSortColumn;

        /// <summary>
        /// true jeżeli sortujemy pojedynczo rosnąco, false w przeciwnym wypadku.
        /// Ta właściwość ma sens tylko wtedy kiedy SingleSortColumn != null.
        /// </summary>
        internal bool SingleSortAscending;

        /// <summary>
        /// Mapa: nazwa kolumny - false, jeżeli sortowanie rosnące, true jeżeli malejące.
        /// Wyznaczana w zależności od trybu sortowania.
        /// </summary>
        internal Dictionary<string, bool> SortedColumnsMap
        {
            // A new map is built on every read, so changes made to it are not stored. In multi
            // mode a column listed twice keeps its last entry. Both modes store the Ascending
            // flag, so true means ascending.
            get
            {
                Dictionary<string, bool> res = new Dictionary<string, bool>();
                if (IsMultiSorting)
                {
                    // MultiSortingColumns must be set whenever IsMultiSorting is true, or the loop
                    // throws.
                    foreach (DataGridSettings.ColumnSorting colSort in MultiSortingColumns)
                        res[colSort.Column] = colSort.Ascending;
                } 
                else if (SingleSortColumn != null)
                    res[SingleSortColumn] = SingleSortAscending;
                return res;
            }
        }
    }

    internal class ImageToolTip : ToolTip
    {
        #region Private members

        /// <summary>
        /// Obrazek.
        /// </summary>
        private Image m_image;

        /// <summary>
        /// Rozmiar obrazka.
        /// </summary>
        private Size m_imageSize = Size.Empty;

        #endregion

        /// <summary>
        /// Obrazek.
        /// </summary>
        public Image Image
        {
            set
            {
                // The tooltip owns the image. Assigning a new one disposes the previous image, so
                // callers must not reuse an image they have already handed over.
                if (m_image != null)
                {
                    m_image.Dispose();
                }
                m_image = value;

                // A new image resets ImageSize to its natural size. A custom size must be set
                // after Image.
                m_imageSize = m_image != null ? m_image.Size : Size.Empty;
            }
            get
            {
                return m_image;
            }
        }

        /// <summary>
        /// Rozmiar obrazka.
        /// </summary>
        public Size ImageSize
        {
            set
            {
                m_imageSize = value;
            }
            get
            {
                return m_imageSize;
            }
        }

        public ImageToolTip()
        {
            this.AutoPopDelay = 15000;
            this.OwnerDraw = true;
            this.Draw += new DrawToolTipEventHandler(ImageToolTip_Draw);
            this.Popup += new PopupEventHandler(ImageToolTip_Popup);
        }

        private void ImageToolTip_Popup(object sender, PopupEventArgs e)
        {
            if (m_image == null)
            {
                return;
            }

            // Without an image, the default text tooltip size and drawing are left as they are.
            e.ToolTipSize = m_imageSize;
        }

        private void ImageToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            if(m_image == null)
            {
                return;
            }

            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.DrawImage(m_image, 0, 0, m_imageSize.Width, m_imageSize.Height);
        }

        /// <summary>
        /// This hides ToolTip.RemoveAll rather than overriding it. The image is disposed only when
        /// the call goes through an ImageToolTip reference.
        /// </summary>
        public void RemoveAll()
        {
            if(m_image != null)
            {
                m_image.Dispose();
                m_image = null;
            }
            base.RemoveAll();
        }

        /// <summary>
        /// Funkcja normalizuje rozmiar obrazka tak, aby zmieścił się w granicach boundingSize.
        /// </summary>
        /// <returns></returns>
        public Size NormalizeImageSize(Size boundingSize)
        {
            Size imSize = m_imageSize;
            if(boundingSize.Height < m_imageSize.Height)
            {
                imSize.Height = boundingSize.Height;
                // A zero-height image cannot reach this line, because the height check above
                // cannot pass with a height of 0.
                imSize.Width = (boundingSize.Height * m_imageSize.Width) / m_imageSize.Height;
            }

            if(boundingSize.Width < imSize.Width)
            {
                imSize.Height = (imSize.Height * boundingSize.Width) / imSize.Width;
                imSize.Width = boundingSize.Width;
            }
            return imSize;
        }
    }
}
