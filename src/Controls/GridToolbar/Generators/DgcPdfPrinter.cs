/*
 * Renders every row of a DynamicGridCtrl into a PDF file through PdfSharp, one page at a time. The
 * constructor fetches all rows and picks the visible columns in display order. It then maps each
 * printed column to its data-table index and column properties, and throws if the data, a column
 * or its properties are missing. ExportToPDF adds pages and calls PrintPdfPage until it returns
 * false, then saves. Row position and page number are fields, so each call continues where the
 * previous page stopped. Errors during export are shown in a message box rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

using PdfSharp.Pdf;
using PdfSharp.Drawing;

using magazyn.GridToolbar.Generators;
using magazyn.Commons.GraphicsAdapters;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.DynamicGrid.UI.Controls;

namespace magazyn.Controls.GridToolbar.Generators
{
    public class DgcPdfPrinter : DynamicGridPrinter
    {
        private PdfDocument m_pdfDocument = null;

        private bool m_landscape = false;

        /// <summary>
        /// The call order matters: m_dataTable must be fetched and SetDynamicGridDefaultValues must
        /// fill m_columns before the mapping loop uses m_columns.Length.
        /// </summary>
        public DgcPdfPrinter(DynamicGridCtrl dynamicGrid, Margins margins)
        {
            m_dynamicGrid = dynamicGrid;

            m_dataGridView = dynamicGrid.DataGridView;
            // This value is replaced inside SetDynamicGridDefaultValues when the grid settings
            // hold saved printout margins.
            this.PrintMargins = margins;

            DateTime pre = DateTime.Now;
            m_dataTable = m_dynamicGrid.FetchAllRows(true);
            // Logs how long fetching all rows took, as a TimeSpan string.
            System.Diagnostics.Trace.TraceInformation("Czas pobierania wszytkich wierszy z bazy: " + DateTime.Now.Subtract(pre).ToString());
            if (m_dataTable == null)
                throw new Exception(T.R("Brak danych do wyświetlenia na podglądzie wydruku"));

            SetDynamicGridDefaultValues();

            // m_columnsIndexHelper[i] holds the data-table column index for printed column i. For
            // example, if m_columns[0].Name equals ColumnsNames[2], entry 0 becomes 2.
            m_columnsIndexHelper = new int[m_columns.Length];
            m_columnsPropsHelper = new Dictionary<int, DGCColumnProperties>();
            for (int i = 0; i < m_columns.Length; i++)
            {
                for (int j = 0; j < m_dataTable.ColumnsCount; j++)
                {
                    // Names are matched exactly, and the first match wins. The exception fires
                    // only after the last data column has been compared without a match.
                    if (m_dataTable.ColumnsNames[j] == m_columns[i].Name)
                    {
                        m_columnsIndexHelper[i] = j;
                        break;
                    }
                    else if (j == m_dataTable.ColumnsCount - 1)
                        throw new Exception(T.R("W źródle danych brak jest kolumny o nazwie") + ": " + m_columns[i].Name);
                }

                // Properties are looked up by column name and stored under the printed position i,
                // not the data-table index.
                DGCColumnProperties columnProps = m_dynamicGrid.DataGridSettings.GetColumnProperties(m_columns[i].Name);
                if (columnProps== null)
                    throw new Exception(T.R("Brak właściwości dla kolumny o nazwie") + ": " + m_columns[i].Name);

                m_columnsPropsHelper[i] = columnProps;
            }
        }

        /// <summary>
        /// Ustawia wartości domyślne właściwości wszytkich elementów wydruku
        /// </summary>
        protected override void SetDynamicGridDefaultValues()
        {
            // Only visible columns are printed, in display order rather than collection order
            // (under Mono, GetFirstColumn/GetNextColumn by the Visible state find none).
            m_columns = m_dataGridView.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();

            m_pdfDocument = new PdfDocument();

            // The default font is one point smaller than the grid's default cell font; for
            // example, 8.25 becomes 7.25.
            m_defaulfFont = new Font(m_dataGridView.DefaultCellStyle.Font.FontFamily, m_dataGridView.DefaultCellStyle.Font.Size - 1);
            System.Diagnostics.Trace.Assert(m_dataGridView.DefaultCellStyle.Font != null, "brak domyślnej czcionki DataGridView!");
            m_footerFont = new Font(m_defaulfFont, FontStyle.Bold);
            m_sygnatureFont = new Font(m_defaulfFont.FontFamily, 8);

            m_titleFont = new Font("Tahoma", 14, FontStyle.Bold, GraphicsUnit.Point);
            m_subtitleFont = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Point);
            m_pageNumberFont = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point);
            m_pageNumberAlignment = DGVPrinter.PageNumberAlignments.BottomOutside;
            m_pageNumberVisible = true;

            m_cellPadding = 3;

            m_titleFormat = new StringFormat();
            m_titleFormat.Alignment = StringAlignment.Center;
            m_subtitleFormat = new StringFormat();
            m_subtitleFormat.Alignment = StringAlignment.Center;

            m_gridPen = new Pen(Color.Black);
            m_headerBackgroundBrush = new SolidBrush(Color.LightGray);
            m_textBrush = new SolidBrush(Color.Black);

            m_IsTableProportional = true;

            // Saved margins and the saved landscape flag are applied together. The column-count
            // rule below is used only when no margins are saved.
            if (m_dynamicGrid.DataGridSettings.PrintoutMarginsSettings != null)
            {
                this.PrintMargins = m_dynamicGrid.DataGridSettings.PrintoutMarginsSettings;
                m_landscape = m_dynamicGrid.DataGridSettings.PrintoutLandscapeSetting;
            }
            else
            {
                int visibleColumns = 0;
                for (int i = 0; i < m_dynamicGrid.DataGridView.Columns.Count; i++)
                {
                    if (m_dynamicGrid.DataGridView.Columns[i].Visible) // jesli wystarczajaco kolumn -> rysuj w orientacji poziomej
                        visibleColumns++;
                }
                
                // More than eight visible columns selects landscape: nine columns give landscape,
                // eight give portrait.
                if (visibleColumns > 8)
                    m_landscape = true;
                else
                    m_landscape = false;
            }
        }

        public void ExportToPDF(string file)
        {
            bool print = true;

            try
            {
                while (print)
                {
                    PdfPage page = m_pdfDocument.AddPage();
                    // PageWidth and PageHeight are divided by 100 and read as inches, so they are
                    // in hundredths of an inch; for example, 827 becomes an 8.27 inch page width.
                    page.Width = new XUnit((double)this.PageWidth / 100, XGraphicsUnit.Inch);
                    page.Height = new XUnit((double)this.PageHeight / 100, XGraphicsUnit.Inch);

                    // Each page gets its own XGraphics from PdfSharp, wrapped in an
                    // XGraphicsAdapter, which PrintPdfPage draws through.
                    XGraphicsAdapter graphics = new XGraphicsAdapter(XGraphics.FromPdfPage(page));
                    print = this.PrintPdfPage(graphics);
                }

                // Saving happens only after the last page. If any page throws, the catch below
                // shows the error and no file is written.
                m_pdfDocument.Save(file);
            }
            catch (Exception e)
            {
                MsgBox.ShowError(e, "Błąd podczas eksportowania do PDF: @1", new object[] { e.Message });
            }
        }

        /// <summary>
        /// Wydrukowywuje stronę PDF na podstawie danych wprowadzonych do obiektu wydruku
        /// </summary>
        /// <param name="graphics"></param>
        /// <returns>True - wydrukuj nowa strone, False - wszystkie dane zostały wydrukowane</returns>
        public bool PrintPdfPage(XGraphicsAdapter graphics)
        {
            bool HasMorePages = false;
            // The date and signature are printed and column widths recalculated on every page, not
            // only the first.
            PrintDateAndSygnature(graphics);
            CalculateColumnsWidth(graphics);

            // numer X lewego górnego naroznika tabeli
            int mX = this.PrintMargins.Left;
            // numer Y lewego górnego naroznika tabeli
            int mY = PrintMargins.Top;

            // number of each page to print (used for pagination)
            m_pageNumber++;

            // draw title if there is any
            if (m_pageNumber == 1 && !String.IsNullOrEmpty(m_title))
            {
                // The title and subtitle are drawn only on page one, because m_pageNumber was
                // already incremented for this call.
                PrintTitle(graphics, ref mX, ref mY);
            }

            // draw subtitle if there is any
            if (m_pageNumber == 1 && !String.IsNullOrEmpty(m_subtitle))
            {
                PrintSubtitle(graphics, ref mX, ref mY);
            }

            // Column headers are repeated at the top of every page.
            PrintDataGridHeaders(graphics, ref mX, ref mY);

            // Rows continue from m_curRowIndex, which the previous call left at the first row that
            // did not fit.
            for (int p = m_curRowIndex; p < m_dataTable.Rows.Count; p++)
            {
                int curRowHeight = GetRowHeight(m_dataTable.Rows[p], graphics);

                // A row fits only if its bottom stays above the bottom margin. With mY 900, row
                // height 30, bottom margin 100 and page height 1000, 1030 > 1000, so the row moves
                // to the next page.
                if (mY + curRowHeight + PrintMargins.Bottom > this.PageHeight)
                {
                    // If even the first row on a fresh page doesn't fit, another page would fail
                    // the same way, and ExportToPDF would loop forever; throwing stops that.
                    if (p == m_curRowIndex)
                        throw new Exception(T.R("Rozmiar strony oraz tabeli nie pozwala na poprawne przygotowanie wydruku. Proszę wybrać inną drukarkę i spróbować ponownie."));

                    m_curRowIndex = p;
                    HasMorePages = true; // jesli zabraklo miejsca na karcie - zakończ bieżącą kartę i sygnalizuj potrzebe wydrukowania kolejnej (nowej) karty
                    break;
                }
                
                PrintDataGridRow(m_dataTable.Rows[p], graphics, ref mX, ref mY, curRowHeight);

                mY += curRowHeight;
            }

            // The footer is drawn only after the last row has been printed, and only when
            // PrintFooterCheck allows it.
            if (HasMorePages == false && this.PrintFooterCheck()) //drukuj stopke na ostatniej stronie
            {
                int footerH = this.GetFooterHeight(graphics);
                PrintFooter(graphics, mX, mY, footerH);
            }

            if (m_pageNumberVisible == true)
            {
                PrintPageNumber(graphics);
            }

            // Returning true makes ExportToPDF add another page and call this method again.
            return HasMorePages;
        }
    }
}
