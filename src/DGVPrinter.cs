/*
 * Prints the rows of a DataGridView page by page through a PrintDocument. The constructor takes
 * the visible columns in display order, creates the fonts, pen and brushes, and hooks BeginPrint
 * and PrintPage. BeginPrint resets the page and row counters. Each PrintPage call recalculates
 * column widths, draws the title and subtitle on page one only, then the headers and as many rows
 * as fit, and saves the next row index when space runs out. Page size and margins come from
 * explicit values, then the document's default page settings, then fixed fallbacks.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.GraphicsAdapters;
using magazyn.Controls.CoolPrintPreview;

namespace magazyn
{
    /// <summary>
    /// Wydruk tabeli (DataGridView): tytuł, podtytuł, nagłówki kolumn, wiersze i numer strony.
    /// Wymiary w setnych częściach cala, jak w PrintDocument.
    /// </summary>
    public class DGVPrinter : IDisposable
    {
        /// <summary>
        /// Położenie numeru strony. "Outside" to zewnętrzna krawędź: prawa na stronach
        /// nieparzystych, lewa na parzystych.
        /// </summary>
        public enum PageNumberAlignments
        {
            TopLeft,
            TopCenter,
            TopRight,
            TopOutside,
            BottomLeft,
            BottomCenter,
            BottomRight,
            BottomOutside
        }

        /// <summary>
        /// Rozmiar strony A4 w setnych częściach cala, gdy nie ma dokumentu wydruku.
        /// </summary>
        private static readonly Size A4 = new Size(827, 1169);

        /// <summary>
        /// Rows are read from this grid on every page, not copied.
        /// </summary>
        protected DataGridView m_dataGridView;
        /// <summary>
        /// Printed columns in display order; a position in this array is the printed column
        /// position, and each column's Index leads back to the grid cell.
        /// </summary>
        protected DataGridViewColumn[] m_columns;
        /// <summary>
        /// Printed width for each position in m_columns, recalculated at the start of every page.
        /// </summary>
        protected int[] m_columnsWidth;
        /// <summary>
        /// Sum of the printed widths; when the table is proportional it equals the width between
        /// the margins.
        /// </summary>
        protected int m_tableWidth;

        protected PrintDocument m_printDocument;
        protected CoolPrintPreviewDialog m_previewDialog;

        protected string m_title;
        protected string m_subtitle;
        protected Font m_titleFont;
        protected Font m_subtitleFont;
        protected StringFormat m_titleFormat;
        protected StringFormat m_subtitleFormat;

        /// <summary>
        /// Font used for both header and cell text.
        /// </summary>
        protected Font m_defaulfFont;
        protected Font m_pageNumberFont;
        protected PageNumberAlignments m_pageNumberAlignment = PageNumberAlignments.BottomCenter;
        protected bool m_pageNumberVisible = true;

        /// <summary>
        /// Inner spacing on each side of a cell, so every measured text height or width grows or
        /// shrinks by twice this value.
        /// </summary>
        protected int m_cellPadding = 3;
        protected Pen m_gridPen;
        protected Brush m_headerBackgroundBrush;
        protected Brush m_textBrush;
        /// <summary>
        /// When true, column widths are scaled so the table fills the width between the margins.
        /// </summary>
        protected bool m_IsTableProportional = true;

        /// <summary>
        /// Incremented at the start of each page, so the first page is 1.
        /// </summary>
        protected int m_pageNumber;
        /// <summary>
        /// First row to draw on the next page; set when a page runs out of space.
        /// </summary>
        protected int m_curRowIndex;

        /// <summary>
        /// A null or -1 in these fields means unset, and the property getters fall back to the
        /// document or to fixed sizes.
        /// </summary>
        private Margins m_printMargins;
        private int m_pageWidth = -1;
        private int m_pageHeight = -1;
        private SizeF? m_hardMargins;

        /// <summary>
        /// Leaves the grid, columns and document unset, so the page and margin properties use their
        /// A4 and 33 fallbacks.
        /// </summary>
        public DGVPrinter()
        {
        }

        /// <summary>
        /// Wydruk wierszy podanej tabeli, takich jak widać je w oknie.
        /// </summary>
        public DGVPrinter(DataGridView dataGridView)
        {
            m_dataGridView = dataGridView;
            // The default title is the form caption; a grid that isn't on a form keeps a null
            // title, which is never printed.
            Form form = dataGridView.FindForm();
            if (form != null) m_title = form.Text;

            // the visible columns in display order (under Mono, GetFirstColumn/GetNextColumn by the Visible state find none)
            m_columns = dataGridView.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();

            // Regular-style copy of the grid's cell font, or of Control.DefaultFont when the grid
            // has none.
            m_defaulfFont = new Font(dataGridView.DefaultCellStyle.Font ?? Control.DefaultFont, FontStyle.Regular);
            m_titleFont = new Font("Tahoma", 14, FontStyle.Bold, GraphicsUnit.Point);
            m_subtitleFont = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Point);
            m_pageNumberFont = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point);
            m_titleFormat = new StringFormat { Alignment = StringAlignment.Center };
            m_subtitleFormat = new StringFormat { Alignment = StringAlignment.Center };
            m_gridPen = new Pen(Color.Black);
            m_headerBackgroundBrush = new SolidBrush(Color.LightGray);
            m_textBrush = new SolidBrush(Color.Black);

            m_printDocument = new PrintDocument();
            // BeginPrint runs once before the sequence of PrintPage calls, so each print run
            // starts from page one and row zero.
            m_printDocument.BeginPrint += PrintDocument_BeginPrint;
            m_printDocument.PrintPage += PrintDocument_PrintDataGridViewPage;
        }

        private void PrintDocument_PrintDataGridViewPage(object sender, PrintPageEventArgs e)
        {
            // Mono's printer graphics (PostScript, reporting an empty visible area) lays out text in points
            // whatever the page unit, and the lines in the page unit (1/100 inch): both in points scaled by
            // 72/100, the page fits the paper as in the preview (as in DynamicGridPrinter).
            if (e.Graphics.VisibleClipBounds.IsEmpty)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            IGraphicsAdapter graphics = new GraphicsAdapter(e.Graphics);
            // Widths are recalculated on every page from the current page width and margins.
            CalculateColumnsWidth(graphics);

            // Drawing starts at the top-left corner inside the margins.
            int posX = PrintMargins.Left;
            int posY = PrintMargins.Top;
            m_pageNumber++;

            // The title and subtitle appear on the first page only; later pages start straight
            // with the column headers.
            if (m_pageNumber == 1 && !String.IsNullOrEmpty(m_title))
                PrintTitle(graphics, ref posX, ref posY);
            if (m_pageNumber == 1 && !String.IsNullOrEmpty(m_subtitle))
                PrintSubtitle(graphics, ref posX, ref posY);

            // Headers are repeated at the top of every page.
            PrintDataGridHeaders(graphics, ref posX, ref posY);

            // Resumes at the row where the previous page stopped.
            for (int i = m_curRowIndex; i < m_dataGridView.Rows.Count; i++)
            {
                DataGridViewRow row = m_dataGridView.Rows[i];
                // The new-row placeholder and hidden rows are skipped and take up no space.
                if (row.IsNewRow || !row.Visible) continue;

                // Row height is the tallest wrapped cell text plus padding: a text 13.2 high
                // becomes 14 + 2 × 3 = 20.
                int rowHeight = 0;
                for (int c = 0; c < m_columns.Length; c++)
                {
                    SizeF size = graphics.MeasureString(CellText(row, c), m_defaulfFont, m_columnsWidth[c] - 2 * m_cellPadding, CellFormat(c));
                    rowHeight = Math.Max(rowHeight, (int)Math.Ceiling(size.Height) + 2 * m_cellPadding);
                }

                // With a page height of 1169, a bottom margin of 100 and posY 1050, a 20-high row
                // gives 1170 > 1169, so the row moves to the next page. The i != m_curRowIndex
                // test makes sure the first row of a page is always drawn, even when it is taller
                // than the page, so every page moves printing forward.
                if (posY + rowHeight + PrintMargins.Bottom > PageHeight && i != m_curRowIndex)
                {
                    m_curRowIndex = i;
                    // HasMorePages is set only here; after the last row it stays false and
                    // printing ends.
                    e.HasMorePages = true;
                    break;
                }

                // Cells are drawn left to right from the margin, each framed by the grid pen, with
                // the text inset by the padding.
                int x = posX;
                for (int c = 0; c < m_columns.Length; c++)
                {
                    int width = m_columnsWidth[c];
                    graphics.DrawRectangle(m_gridPen, x, posY, width, rowHeight);
                    RectangleF rect = new RectangleF(x + m_cellPadding, posY + m_cellPadding, width - 2 * m_cellPadding, rowHeight - 2 * m_cellPadding);
                    graphics.DrawString(CellText(row, c), m_defaulfFont, m_textBrush, rect, CellFormat(c));
                    x += width;
                }
                posY += rowHeight;
            }

            if (m_pageNumberVisible)
                PrintPageNumber(graphics);
        }

        private string CellText(DataGridViewRow row, int columnIndex)
        {
            // m_columns[c].Index turns the printed position into the grid's cell index;
            // FormattedValue gives the text as the grid formats it, and null prints as empty.
            object value = row.Cells[m_columns[columnIndex].Index].FormattedValue;
            return value == null ? "" : value.ToString();
        }

        private StringFormat CellFormat(int columnIndex)
        {
            // Horizontal and vertical alignment both follow the column's inherited cell style.
            StringFormat format = new StringFormat();
            format.Alignment = CellAlignmentToStringAlignment(m_columns[columnIndex].InheritedStyle);
            format.LineAlignment = CellAlignmentToStringLineAlignment(m_columns[columnIndex].InheritedStyle);
            return format;
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string Subtitle
        {
            get { return m_subtitle; }
            set { m_subtitle = value; }
        }

        /// <summary>
        /// Marginesy tabeli: ustawione jawnie albo marginesy strony dokumentu wydruku.
        /// </summary>
        public Margins PrintMargins
        {
            get
            {
                // Order of precedence: explicit margins, then the document's default page margins,
                // then 33 on each side.
                if (m_printMargins != null) return m_printMargins;
                if (m_printDocument != null) return m_printDocument.DefaultPageSettings.Margins;
                return new Margins(33, 33, 33, 33);
            }
            set { m_printMargins = value; }
        }

        // The whole page, as PageSettings.Bounds gives it under .NET (Mono's Bounds is the area inside the margins).
        Size PageSize
        {
            get
            {
                PageSettings s = m_printDocument.DefaultPageSettings;
                // Landscape swaps the paper's width and height.
                return s.Landscape ? new Size(s.PaperSize.Height, s.PaperSize.Width) : new Size(s.PaperSize.Width, s.PaperSize.Height);
            }
        }

        /// <summary>
        /// Szerokość strony: ustawiona jawnie albo z ustawień dokumentu (z uwzględnieniem orientacji).
        /// </summary>
        public int PageWidth
        {
            get
            {
                // The test is >= 0, so an explicit 0 is kept; only the initial -1 means unset.
                if (m_pageWidth >= 0) return m_pageWidth;
                if (m_printDocument != null) return PageSize.Width;
                return A4.Width;
            }
            set { m_pageWidth = value; }
        }

        public int PageHeight
        {
            get
            {
                if (m_pageHeight >= 0) return m_pageHeight;
                if (m_printDocument != null) return PageSize.Height;
                return A4.Height;
            }
            set { m_pageHeight = value; }
        }

        /// <summary>
        /// Obszar strony, na którym drukarka nie drukuje.
        /// </summary>
        public SizeF HardMargins
        {
            get
            {
                if (m_hardMargins.HasValue) return m_hardMargins.Value;
                if (m_printDocument != null)
                {
                    try
                    {
                        // Reading hard margins asks the printer; when the printer settings are
                        // invalid, InvalidPrinterException is caught and an empty size is
                        // returned.
                        return new SizeF(m_printDocument.DefaultPageSettings.HardMarginX, m_printDocument.DefaultPageSettings.HardMarginY);
                    }
                    catch (InvalidPrinterException)
                    {
                        return SizeF.Empty;
                    }
                }
                return SizeF.Empty;
            }
            set { m_hardMargins = value; }
        }

        /// <summary>
        /// Przed wydrukiem (także każdym odświeżeniem podglądu) drukowanie zaczyna się od pierwszej strony i wiersza.
        /// </summary>
        protected void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            m_pageNumber = 0;
            m_curRowIndex = 0;
        }

        /// <summary>
        /// Szerokości kolumn: szerokości z siatki, a przy tabeli proporcjonalnej przeskalowane
        /// tak, by tabela wypełniła szerokość między marginesami.
        /// </summary>
        protected void CalculateColumnsWidth(IGraphicsAdapter graphics)
        {
            // Width is re-read from the grid on every page, so scaling always starts from the
            // grid's current widths.
            m_columnsWidth = new int[m_columns.Length];
            int total = 0;
            for (int i = 0; i < m_columns.Length; i++)
            {
                if (!m_columns[i].Visible) continue;
                m_columnsWidth[i] = m_columns[i].Width;
                total += m_columnsWidth[i];
            }

            // Printable width is the page width minus the left and right margins.
            int printableWidth = PageWidth - PrintMargins.Left - PrintMargins.Right;
            if (m_IsTableProportional && total > 0)
            {
                // Example: widths 100, 200 and 100 give a total of 400; a printable width of 650
                // gives a scale of 1.625 and truncated widths of 162, 325 and 162, which sum to
                // 649.
                float scale = (float)printableWidth / total;
                int scaledTotal = 0;
                int last = -1;
                for (int i = 0; i < m_columns.Length; i++)
                {
                    if (!m_columns[i].Visible) continue;
                    m_columnsWidth[i] = (int)(m_columnsWidth[i] * scale);
                    scaledTotal += m_columnsWidth[i];
                    last = i;
                }
                // Reszta z zaokrągleń trafia do ostatniej kolumny, żeby tabela kończyła się na marginesie.
                if (last >= 0) m_columnsWidth[last] += printableWidth - scaledTotal;
                // A total of zero, with no columns or only zero-width ones, skips scaling, and the
                // table width stays 0.
                total = printableWidth;
            }
            m_tableWidth = total;
        }

        protected void PrintTitle(IGraphicsAdapter graphics, ref int posX, ref int posY)
        {
            // The title is centred across the width between the margins, and posY moves below it.
            PrintCenteredText(graphics, m_title, m_titleFont, m_titleFormat, ref posY);
        }

        protected void PrintSubtitle(IGraphicsAdapter graphics, ref int posX, ref int posY)
        {
            PrintCenteredText(graphics, m_subtitle, m_subtitleFont, m_subtitleFormat, ref posY);
        }

        private void PrintCenteredText(IGraphicsAdapter graphics, string text, Font font, StringFormat format, ref int posY)
        {
            // Text wraps within the printable width; posY then moves by the height rounded up plus
            // one padding gap.
            int width = PageWidth - PrintMargins.Left - PrintMargins.Right;
            SizeF size = graphics.MeasureString(text, font, width, format);
            RectangleF rect = new RectangleF(PrintMargins.Left, posY, width, size.Height);
            graphics.DrawString(text, font, m_textBrush, rect, format);
            posY += (int)Math.Ceiling(size.Height) + m_cellPadding;
        }

        /// <summary>
        /// Nagłówki kolumn na szarym tle; wysokość według najwyższego nagłówka.
        /// </summary>
        protected void PrintDataGridHeaders(IGraphicsAdapter graphics, ref int posX, ref int posY)
        {
            Font headerFont = m_defaulfFont;
            int height = 0;
            for (int i = 0; i < m_columns.Length; i++)
            {
                if (!m_columns[i].Visible) continue;
                StringFormat format = HeaderFormat(m_columns[i]);
                // The header row height follows the tallest wrapped header, measured like the
                // cells, in the width minus the padding on both sides.
                SizeF size = graphics.MeasureString(m_columns[i].HeaderText, headerFont, m_columnsWidth[i] - 2 * m_cellPadding, format);
                height = Math.Max(height, (int)Math.Ceiling(size.Height) + 2 * m_cellPadding);
            }

            int x = posX;
            for (int i = 0; i < m_columns.Length; i++)
            {
                if (!m_columns[i].Visible) continue;
                int width = m_columnsWidth[i];
                // The background is filled before the frame is drawn so the frame stays visible on
                // top.
                graphics.FillRectangle(m_headerBackgroundBrush, new Rectangle(x, posY, width, height));
                graphics.DrawRectangle(m_gridPen, x, posY, width, height);
                RectangleF rect = new RectangleF(x + m_cellPadding, posY + m_cellPadding, width - 2 * m_cellPadding, height - 2 * m_cellPadding);
                graphics.DrawString(m_columns[i].HeaderText, headerFont, m_textBrush, rect, HeaderFormat(m_columns[i]));
                x += width;
            }
            posY += height;
        }

        private StringFormat HeaderFormat(DataGridViewColumn column)
        {
            StringFormat format = new StringFormat();
            format.Alignment = CellAlignmentToStringAlignment(column.HeaderCell.InheritedStyle);
            // Header text is always centred vertically; only the horizontal alignment comes from
            // the header cell style.
            format.LineAlignment = StringAlignment.Center;
            return format;
        }

        /// <summary>
        /// Numer strony w miejscu wskazanym przez m_pageNumberAlignment, w obszarze marginesu.
        /// </summary>
        protected void PrintPageNumber(IGraphicsAdapter graphics)
        {
            string text = T.R("Strona") + " " + m_pageNumber;
            SizeF size = graphics.MeasureString(text, m_pageNumberFont);
            Margins margins = PrintMargins;

            bool top = m_pageNumberAlignment == PageNumberAlignments.TopLeft || m_pageNumberAlignment == PageNumberAlignments.TopCenter
                || m_pageNumberAlignment == PageNumberAlignments.TopRight || m_pageNumberAlignment == PageNumberAlignments.TopOutside;
            // Centred inside the top or bottom margin, but never above the paper edge: with
            // margins of 100 and a text 14 high, y is 43 at the top or 1169 − 100 + 43 = 1112 at
            // the bottom.
            int y = top
                ? (int)Math.Max(0, (margins.Top - size.Height) / 2)
                : (int)(PageHeight - margins.Bottom + Math.Max(0, (margins.Bottom - size.Height) / 2));

            int left = margins.Left;
            // Starts the text at the right margin minus its width, so it ends exactly at the right
            // margin.
            int right = (int)(PageWidth - margins.Right - size.Width);
            int x;
            switch (m_pageNumberAlignment)
            {
                case PageNumberAlignments.TopLeft:
                case PageNumberAlignments.BottomLeft:
                    x = left;
                    break;
                case PageNumberAlignments.TopRight:
                case PageNumberAlignments.BottomRight:
                    x = right;
                    break;
                case PageNumberAlignments.TopOutside:
                case PageNumberAlignments.BottomOutside:
                    // Odd pages put the number at the right margin and even pages at the left
                    // margin: page 1 right, page 2 left.
                    x = m_pageNumber % 2 == 1 ? right : left;
                    break;
                default:
                    // Centre alignments centre on the whole page width, not on the width between
                    // the margins.
                    x = (int)((PageWidth - size.Width) / 2);
                    break;
            }
            graphics.DrawString(text, m_pageNumberFont, m_textBrush, x, y);
        }

        protected static StringAlignment CellAlignmentToStringAlignment(DataGridViewCellStyle style)
        {
            // Maps the column part of the cell alignment; Left and NotSet become Near.
            switch (style.Alignment)
            {
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return StringAlignment.Center;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Near;
            }
        }

        protected static StringAlignment CellAlignmentToStringLineAlignment(DataGridViewCellStyle style)
        {
            // Maps the row part of the cell alignment; Top and NotSet become Near.
            switch (style.Alignment)
            {
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.MiddleRight:
                    return StringAlignment.Center;
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Near;
            }
        }

        /// <summary>
        /// Podgląd wydruku dokumentu.
        /// </summary>
        public virtual void ShowPrintPreviewDialog()
        {
            m_previewDialog = new CoolPrintPreviewDialog(m_printDocument);
            m_previewDialog.ShowDialog();
        }

        public virtual void Dispose()
        {
            // Each object is checked for null because the parameterless constructor creates none
            // of them.
            if (m_titleFont != null) m_titleFont.Dispose();
            if (m_subtitleFont != null) m_subtitleFont.Dispose();
            if (m_defaulfFont != null) m_defaulfFont.Dispose();
            if (m_pageNumberFont != null) m_pageNumberFont.Dispose();
            if (m_gridPen != null) m_gridPen.Dispose();
            if (m_headerBackgroundBrush != null) m_headerBackgroundBrush.Dispose();
            if (m_textBrush != null) m_textBrush.Dispose();
            if (m_printDocument != null) m_printDocument.Dispose();
        }
    }
}
