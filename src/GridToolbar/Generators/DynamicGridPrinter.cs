/*
 * Prints every row of a dynamic grid's data table, not only the rows loaded into its DataGridView,
 * through a preview dialog that can also raise a PDF export event. PrintPreviewDynamicGrid fetches
 * all rows and calls SetDynamicGridDefaultValues to pick the visible columns, fonts and page
 * settings. It then links each printed column to its position in the data table and to its column
 * properties before opening the preview. Each PrintPage call draws the date and signature labels,
 * the column widths, the title and subtitle on page one, the headers, and as many rows as fit,
 * resuming from m_curRowIndex on the next page; the summary footer follows the last row. Page
 * settings changed in the preview are written back to the grid settings, so later printouts reuse
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.DynamicGrid.Model.DAO;
using System.Drawing;
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Commons.GraphicsAdapters;
using System.Diagnostics;
using magazyn.DynamicGrid.UI.Controls.ButtonsDG;
using magazyn.Controls.CoolPrintPreview;

namespace magazyn.GridToolbar.Generators
{
    /// <summary>
    /// Builds on DGVPrinter, using its inherited page geometry, header drawing, column widths and
    /// page numbering. Rows are read as object arrays from a DGDataTable instead of from grid
    /// cells.
    /// </summary>
    public class DynamicGridPrinter : DGVPrinter
    {
        // helper
        protected DynamicGridCtrl m_dynamicGrid;
        /// <summary>
        /// Filled by FetchAllRows(true). Each row is an object array ordered by data-table column
        /// position, which can differ from the order of m_columns.
        /// </summary>
        protected DGDataTable m_dataTable;
        /// <summary>
        /// Parallel to m_columns: entry i holds the data-table position of the value for
        /// m_columns[i].
        /// </summary>
        protected int[] m_columnsIndexHelper;               // szybkie pobieranie indeksu kolumny (czy jest i na której pozycji) z kolekcji źródła danych przy drukowaniu wiersza
        /// <summary>
        /// The keys are positions in m_columns (the loop index i in PrintPreviewDynamicGrid), not
        /// database ids. The preview aborts if any column lacks properties, so every lookup made
        /// during printing finds an entry.
        /// </summary>
        protected Dictionary<int, DGCColumnProperties> m_columnsPropsHelper;    // szybki dostęp do propsa po id kolumny

        /// <summary>
        /// Bold version of m_defaulfFont used for summary values; it and m_sygnatureFont are
        /// created in SetDynamicGridDefaultValues and disposed in Dispose.
        /// </summary>
        protected Font m_footerFont;
        protected Font m_sygnatureFont;

        /// <summary>
        /// Raised with empty arguments when the preview dialog's PDF button fires, so the owner can
        /// perform the export.
        /// </summary>
        public event EventHandler PrintToPDFEvent;

        /// <summary>
        /// Must run before anything is printed, because SetDynamicGridDefaultValues fills
        /// m_columns, which the helper arrays below are sized from. It throws when no data comes
        /// back, when a printed column has no same-named data-table column, or when it has no
        /// column properties.
        /// </summary>
        public void PrintPreviewDynamicGrid(DynamicGridCtrl dynamicGrid)
        {
            m_dynamicGrid = dynamicGrid;
            m_dataGridView = dynamicGrid.DataGridView;
            //
            DateTime st = DateTime.Now;
            // The fetch time is traced because every row is loaded, not only the rows shown on
            // screen.
            m_dataTable = m_dynamicGrid.FetchAllRows(true);
            Trace.TraceInformation("Czas pobierania wszytkich wierszy z bazy: " + (DateTime.Now.Subtract(st)).ToString());
            if (m_dataTable == null) throw new Exception(T.R("Brak danych do wyświetlenia na podglądzie wydruku"));
            SetDynamicGridDefaultValues();

            // ogarnij wszystkie potrzebne informacje w jeden komplet (dalej ma być dostępne wszystko mocno typowane i optymalne do druku (bez zbytecznego sprawdzania, szukania itp)
            m_columnsIndexHelper = new int[m_columns.Length];
            m_columnsPropsHelper = new Dictionary<int, DGCColumnProperties>();
            // For example, if m_columns[0].Name is "Qty" and ColumnsNames is {"Id","Name","Qty"},
            // the inner loop stops at j = 2, so m_columnsIndexHelper[0] = 2.
            for (int i = 0; i < m_columns.Length; i++)
            {
                // sprawdź czy kolumna występuje w źródle danych i zapamiętaj jaki ma indeks
                for (int j = 0; j < m_dataTable.ColumnsCount; j++)
                {
                    if (m_dataTable.ColumnsNames[j] == m_columns[i].Name)
                    {
                        m_columnsIndexHelper[i] = j;
                        break;
                    }
                    else
                    {
                        // The exception is thrown only after the last data-table column has also
                        // failed to match. Names are compared exactly, including case.
                        if (j == m_dataTable.ColumnsCount - 1)
                        {
                            throw new Exception(T.R("W źródle danych brak jest kolumny o nazwie") + ": " + m_columns[i].Name);
                        }
                    }
                }
                // sprawdź czy kolumna występuje we właściwościach grida
                DGCColumnProperties prop = m_dynamicGrid.DataGridSettings.GetColumnProperties(m_columns[i].Name);
                if (prop == null) throw new Exception(T.R("Brak właściwości dla kolumny o nazwie") + ": " + m_columns[i].Name);
                m_columnsPropsHelper[i] = prop;
            }

            // The dialog is opened with Show, so this method returns while the preview is still
            // open.
            ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Rebuilds all printing state on each call, so it must run once per preview before the
        /// helper arrays are built.
        /// </summary>
        protected virtual void SetDynamicGridDefaultValues()
        {
            List<DataGridViewColumn> visibleColumns = new List<DataGridViewColumn>();
            // Visible columns are collected in display order, so the printout follows the user's
            // column arrangement (under Mono, GetFirstColumn/GetNextColumn by the Visible state find none).
            visibleColumns.AddRange(m_dataGridView.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex));
            m_columns = visibleColumns.ToArray();

            // A new PrintDocument is created on each call, and its pages are drawn by this class's
            // handler rather than by the base class page handler.
            m_printDocument = new PrintDocument();
            m_printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintDynamicGridPage);
            m_printDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);

            // The grid's cell font is reduced by one unit of its own size, for example 9 pt
            // becomes 8 pt. Row heights and footer sizes are all measured with this font.
            m_defaulfFont = new Font(m_dataGridView.DefaultCellStyle.Font.FontFamily, m_dataGridView.DefaultCellStyle.Font.Size - 1);
            Trace.Assert(m_dataGridView.DefaultCellStyle.Font != null, "brak domyślnej czcionki DataGridView!");
            
            m_footerFont = new Font(m_defaulfFont, FontStyle.Bold);
            // The date and signature labels use size 8 in the same family as the table text.
            m_sygnatureFont = new Font(m_defaulfFont.FontFamily, 8);
            
            m_titleFont = new Font("Tahoma", 14, FontStyle.Bold, GraphicsUnit.Point);
            m_subtitleFont = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Point);
            m_pageNumberFont = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point);
            m_pageNumberAlignment = PageNumberAlignments.BottomCenter;
            m_pageNumberVisible = true;
            m_cellPadding = 3;
            m_titleFormat = new StringFormat();
            m_titleFormat.Alignment = StringAlignment.Center;
            m_subtitleFormat = new StringFormat();
            m_subtitleFormat.Alignment = StringAlignment.Center;
            m_gridPen = new Pen(Color.Black);
            m_headerBackgroundBrush = new SolidBrush(Color.LightGray);
            m_textBrush = new SolidBrush(Color.Black);


            m_IsTableProportional = true;     // na razie zawsze ma być proporcjonalnie, żeby wydruki wyglądały przewidywalnie

            // 02.02.2021 - drukowanie horyzontalnie powoduje przekłamania w szerokości kolumn (czasami)
            if (m_dynamicGrid.DataGridSettings.PrintoutMarginsSettings != null)    // czy są zapisane ustawienia wydruku? to użyj marginesów z nich
            {
                m_printDocument.DefaultPageSettings.Margins = m_dynamicGrid.DataGridSettings.PrintoutMarginsSettings;
                m_printDocument.DefaultPageSettings.Landscape = m_dynamicGrid.DataGridSettings.PrintoutLandscapeSetting;
            }
            else  // jeśli nie ma (albo użytkownik nie chce użyć) to użyj domyślnych zdefiniowanych dla programu w ustawieniach
            {
                int visibleColumnsCount = 0;
                for (int i = 0; i < m_dynamicGrid.DataGridView.Columns.Count; i++)
                {
                    if (m_dynamicGrid.DataGridView.Columns[i].Visible) visibleColumnsCount++;
                }
                // More than 8 visible grid columns switch the page to landscape, so 9 columns
                // print landscape and 8 print portrait.
                m_printDocument.DefaultPageSettings.Landscape = visibleColumnsCount > 8;

                // zmniejsz domyślne marginesy tabeli 3 krotnie (żeby na drukarkach komputerowych ładnie zmieściły się arkusze)
                var margins = m_printDocument.DefaultPageSettings.Margins;
                // Integer division is used; for example, a default margin of 100 hundredths of an
                // inch becomes 33.
                m_printDocument.DefaultPageSettings.Margins = new Margins(margins.Left / 3, margins.Right / 3, margins.Top / 3, margins.Bottom / 3);
            }
        }

        /// <summary>
        /// Runs once per page. m_pageNumber and m_curRowIndex carry over between calls and decide
        /// where each page resumes; HasMorePages asks the PrintDocument for another call.
        /// </summary>
        private void PrintDocument_PrintDynamicGridPage(object sender, PrintPageEventArgs e)
        {
            // Mono's printer graphics (PostScript, reporting an empty visible area) lays out text in points
            // whatever the page unit, and the lines in the page unit (1/100 inch): both in points scaled by
            // 72/100, the page fits the paper as in the preview.
            if (e.Graphics.VisibleClipBounds.IsEmpty)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            IGraphicsAdapter graphics = new magazyn.Commons.GraphicsAdapters.GraphicsAdapter(e.Graphics);

            // The labels are drawn before the table, on every page.
            PrintDateAndSygnature(graphics);

            // Widths are recalculated on each page from the current graphics, because preview and
            // printer graphics can measure differently.
            CalculateColumnsWidth(graphics);

            // Używane współrzędne - zawsze aktualna dostępna pozycja wydruku
            int posX = PrintMargins.Left;
            int posY = PrintMargins.Top;

            // Zwiększ liczbę wydrukowanych stron (drukowanie pierwszej strony na 0)
            m_pageNumber++;

            // Wydrukuj nagłówek na pierwszej stronie
            if (m_pageNumber == 1 && !String.IsNullOrEmpty(m_title))
            {
                PrintTitle(graphics, ref posX, ref posY);

            }

            // Wydrukuj podtytuł na pierwszej stronie
            if (m_pageNumber == 1 && !String.IsNullOrEmpty(m_subtitle))
            {
                PrintSubtitle(graphics, ref posX, ref posY);
            }

            // Wydrukuj nagłówki
            PrintDataGridHeaders(graphics, ref posX, ref posY);

            // Wydrukuj wiersze danych
            for (int i = m_curRowIndex; i < m_dataTable.Rows.Count; i++)
            {
                // Oblicz wysokość pierwszego wiersza - dzięki temu wiemy, czy w ogóle dana
                // linia się przyda na stronie.
                int rowHeight = GetRowHeight(m_dataTable.Rows[i], graphics);

                // Sprawdź, czy wiersz zmieści się na stronie
                if (posY + rowHeight + PrintMargins.Bottom > PageHeight)
                {
                    // If even the first row of a page does not fit, every following page would
                    // stop at that same row. Printing is therefore cancelled with a warning
                    // instead.
                    if (i == m_curRowIndex)
                    {
                        MsgBox.ShowWarning("Rozmiar strony oraz tabeli nie pozwala na poprawne przygotowanie wydruku. Proszę wybrać inną drukarkę i spróbować ponownie.");
                        e.Cancel = true;
                        return;
                    }

                    // Jeśli nie - drukuj zebrane wiersze i zapamiętaj aktualny.
                    // Drukowanie nastąpi w kolejnej stronie dokumentu
                    m_curRowIndex = i;
                    e.HasMorePages = true;
                    break;
                }

                // Wydrukuj cały, pojedynczy wiersz
                PrintDataGridRow(m_dataTable.Rows[i], graphics, ref posX, ref posY, rowHeight);

                // Zwieksz wspolrzedna y - przejdz do kolejnego wiersza
                posY += rowHeight;
            }

            // Jeśli więcej wierszy nie będzie drukowanych - wydrukuj stopkę (o ile jest konieczność wydrukowania)
            if (!e.HasMorePages && PrintFooterCheck())
            {
                int footerHeight = GetFooterHeight(graphics);
                PrintFooter(graphics, posX, posY, footerHeight);
            }

            // Wydrukuj numer strony
            if (m_pageNumberVisible)
            {
                PrintPageNumber(graphics);
            }
        }

        /// <summary>
        /// Drukuje metkę z datą oraz metkę z sygnaturą (info kto z jakiego programu wydrukował) (jeśli użytkownik chce drukować i ma takie ustawienia)
        /// </summary>
        /// <param name="graphics"></param>
        protected void PrintDateAndSygnature(IGraphicsAdapter graphics)
        {
            SizeF size = SizeF.Empty;

            // ---- data tworzenia wydruku 
            if (Ustawienia.PrintWithDate)
            {
                string drawingDate = DateTime.Now.ToShortDateString();
                size = graphics.MeasureString(drawingDate, m_sygnatureFont);
                int x = (int)(PageWidth - 2 * HardMargins.Width - size.Width);
                int y = (int)(HardMargins.Height + size.Height);
                graphics.DrawString(drawingDate, m_sygnatureFont, m_textBrush, x, y);
            }
            
            // ---- sygnatura programu
            if (Ustawienia.PrintWithSygnature)
            {
                // The executing assembly's version number is placed between the two translated
                // parts.
                string sygnature = T.R("Wydruk z Programu Magazynowego SelvaRio") + " "
                    + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " "
                    + T.R("firmy FENTELOR");
                size = graphics.MeasureString(sygnature, m_sygnatureFont);
                int x = (int)(HardMargins.Width);
                int y = (int)(PageHeight - 0.66666666f * PrintMargins.Bottom);
                graphics.DrawString(sygnature, m_sygnatureFont, m_textBrush, x, y);
            }
        }

        /// <summary>
        /// Sprawdza czy grid zawiera kolumny z info o sumarycznym podsumowaniu - aby stwierdzić czy drukować stopkę
        /// </summary>
        /// <returns></returns>
        protected bool PrintFooterCheck()
        {
            if (m_dynamicGrid.SumarizedColumns == null || m_dynamicGrid.SumarizedColumns.Count == 0) return false;

            foreach (ColumnSumarizeItem item in m_dynamicGrid.SumarizedColumns)
            {
                foreach (DataGridViewColumn col in m_columns)
                {
                    // 28.02.2018 - uwzględnij tylko widoczne kolumny (jeśli wciąż to sprawdzanie będzie zwracało TRUE, to stąd można go wyrzucić)
                    if (col.Visible)
                    {
                        if (col.Name.ToLower() == item.Column.Trim(new char[] { '[', ']' }).ToLower()) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the tallest measured summary text plus padding on both sides, or 0 when no
        /// printed column has a non-null summary. The matching and formatting must stay the same as
        /// in PrintFooter, so the measured height fits the drawn text.
        /// </summary>
        protected int GetFooterHeight(IGraphicsAdapter graphics)
        {
            // Wysokość wiersza jest równa tej kolumnie, która ma najwyższy wiersz.
            int footHeight = 0;
            for (int i = 0; i < m_columns.Length; i++)
            {
                if (m_columns[i].Visible)
                {
                    DGCColumnProperties props = m_columnsPropsHelper[i];
                    int columnWidth = m_columnsWidth[i];
                    foreach (ColumnSumarizeItem item in m_dynamicGrid.SumarizedColumns)
                    {
                        if (item.Column.Trim(new char[] { '[', ']' }).ToLower() == m_columns[i].Name.ToLower() && item.Value != null)
                        {
                            // the default precision for numeric (non-decimal) version is two digits after the decimal
                            // see: http://msdn.microsoft.com/en-us/library/dwhawy9k.aspx
                            string format = "N2";
                            // A precision of 3 gives "N3", so 1234.5 prints as 1,234.500 under an
                            // en-US culture. A negative precision keeps N2.
                            if (props != null && props.Precision >= 0) format = "N" + props.Precision.ToString();
                            string val;
                            if (TypeUtils.IsNumeric(item.Value.GetType()))
                            {
                                val = String.Format("{0:" + format + "}", item.Value);
                            }
                            else
                            {
                                val = item.Value.ToString();
                            }

                            StringFormat format2 = new StringFormat();
                            format2.Alignment = CellAlignmentToStringAlignment(m_columns[i].InheritedStyle);
                            format2.LineAlignment = CellAlignmentToStringLineAlignment(m_columns[i].InheritedStyle);

                            // Limiting the width to the padded column width makes wrapped lines
                            // count in the height.
                            SizeF size = graphics.MeasureString(val, m_footerFont, columnWidth - 2 * m_cellPadding, format2);

                            if (footHeight < size.Height + 2 * m_cellPadding)
                                footHeight = (int)(size.Height + 2 * m_cellPadding);
                        }
                    }

                }
            }
            return footHeight;
        }

        /// <summary>
        /// Draws each summary value inside its column's padded cell without cell borders, followed
        /// by one line under the whole table. posX advances only for visible columns, so the values
        /// stay aligned with the header columns.
        /// </summary>
        protected void PrintFooter(IGraphicsAdapter graphics, int posX, int posY, int height)
        {
            int startX = posX;
            int startPosY = posY;
            for (int i = 0; i < m_columns.Length; i++)
            {
                if (m_columns[i].Visible)
                {
                    DGCColumnProperties props = m_columnsPropsHelper[i];
                    int columnWidth = m_columnsWidth[i];
                    foreach (ColumnSumarizeItem item in m_dynamicGrid.SumarizedColumns)
                    {
                        if (item.Column.Trim(new char[] { '[', ']' }).ToLower() == m_columns[i].Name.ToLower() && item.Value != null)
                        {
                            // the default precision for numeric (non-decimal) version is two digits after the decimal
                            // see: http://msdn.microsoft.com/en-us/library/dwhawy9k.aspx
                            string format = "N2";
                            if (props != null && props.Precision >= 0) format = "N" + props.Precision.ToString();
                            string val;
                            if (TypeUtils.IsNumeric(item.Value.GetType()))
                            {
                                val = String.Format("{0:" + format + "}", item.Value);
                            }
                            else
                            {
                                val = item.Value.ToString();
                            }

                            StringFormat format2 = new StringFormat();
                            format2.Alignment = CellAlignmentToStringAlignment(m_columns[i].InheritedStyle);
                            format2.LineAlignment = CellAlignmentToStringLineAlignment(m_columns[i].InheritedStyle);

                            // The rectangle is inset by m_cellPadding on every side, matching the
                            // padding GetFooterHeight added.
                            RectangleF rectangle = new RectangleF(posX + m_cellPadding, posY + m_cellPadding, columnWidth - 2 * m_cellPadding, height - 2 * m_cellPadding);
                            graphics.DrawString(val, m_footerFont, m_textBrush, rectangle, format2);
                        }
                    }
                    posX += columnWidth;
                }
            }
            // Kreska pod stopką - zawsze na całą szerokość
            using (Pen p = new Pen(Color.Black, 1))
            {
                // The line sits at startPosY + height and spans m_tableWidth from the table's left
                // edge, whichever columns have summaries.
                graphics.DrawLine(p, startX, startPosY + height, startX + m_tableWidth, startPosY + height);
            }
        }

        /// <summary>
        /// Turns the row value for printed column columnIndex into display text. The order of
        /// checks matters: image columns print "image", text in the internal link format prints the
        /// link, null and DBNull print empty text, floating and decimal types use the column
        /// precision (default N2), and integer types use N0. For example, the int 12345 prints as
        /// 12,345 and the double 1234.56 with precision 1 prints as 1,234.6 under an en-US culture.
        /// </summary>
        private string GetFormattedValue(object[] row, int columnIndex)
        {
            string sqlType = m_dataTable.SqlTypesNames[m_columnsIndexHelper[columnIndex]];

            object value = row[m_columnsIndexHelper[columnIndex]];

            string inComing;

            // url holds the value's text only for the internal link test, which may replace it
            // through its out parameter.
            string url = "";
            if (value != null) url = value.ToString() ?? "";
            if (url == null) url = "";

            string textValue;
            DGCColumnProperties props = m_columnsPropsHelper[columnIndex];
            DataGridViewColumn curColumn = m_columns[columnIndex];

            // Obsługa obrazków (zwraca string z lokalną ścieżką do obrazka)
            if (curColumn.CellTemplate is DataGridViewImageCell)
            {
                textValue = "image";
            }
            // Obsługa interlink (zwraca string z url odnoszącym do pliku lokalnego)
            else if (UrlUtils.IsInternalLinkFormat(url, out url, out inComing))
            {
                textValue = url;
            }
            else if (value == null || value == DBNull.Value)
            {
                textValue = "";
            }
            else if (value is float)
            {
                float val = (float)value;
                textValue = val.ToString(props.Precision >= 0 ? "N" + props.Precision.ToString() : "N2");
            }
            else if (value is double)
            {
                double val = (double)value;
                textValue = val.ToString(props.Precision >= 0 ? "N" + props.Precision.ToString() : "N2");
            }
            else if (value is decimal)
            {
                decimal val = (decimal)value;
                textValue = val.ToString(props.Precision >= 0 ? "N" + props.Precision.ToString() : "N2");
            }
            else if (value is sbyte)
            {
                textValue = ((sbyte)value).ToString("N0");
            }
            else if (value is byte)
            {
                textValue = ((byte)value).ToString("N0");
            }
            else if (value is short)
            {
                textValue = ((short)value).ToString("N0");
            }
            else if (value is ushort)
            {
                textValue = ((ushort)value).ToString("N0");
            }
            else if (value is int)
            {
                textValue = ((int)value).ToString("N0");
            }
            else if (value is uint)
            {
                textValue = ((uint)value).ToString("N0");
            }
            else if (value is long)
            {
                textValue = ((long)value).ToString("N0");
            }
            else if (value is ulong)
            {
                textValue = ((ulong)value).ToString("N0");
            }
            else if (value is bool)
            {
                // Booleans print as the fixed words "Tak" and "Nie".
                textValue = ((bool)value) ? "Tak" : "Nie";
            }
            else if (value is DateTime)
            {
                // DateLong uses the long date pattern ("D"), DateShort uses the short one ("d"),
                // and any other setting uses the default date-and-time text.
                if (props.DateFormat == DGCDateTimeFormat.DateLong) textValue = ((DateTime)value).ToString("D");
                else if (props.DateFormat == DGCDateTimeFormat.DateShort) textValue = ((DateTime)value).ToString("d");
                else textValue = ((DateTime)value).ToString();
            }
            else
            {
                textValue = value.ToString();
            }
            return textValue;
        }

        /// <summary>
        /// Returns the tallest cell in the row, floored to whole units. A text cell counts as its
        /// measured wrapped height plus 2 * m_cellPadding. An image cell counts as its height when
        /// scaled to the padded column width, plus the same padding.
        /// </summary>
        protected int GetRowHeight(object[] row, IGraphicsAdapter graphics)
        {
            // Wysokość wiersza jest równa tej kolumnie, która ma najwyższy wiersz.
            float rowHeight = 0;
            for (int i = 0; i < m_columns.Length; i++)
            {
                if (m_columns[i].Visible)
                {
                    int columnWidth = m_columnsWidth[i];

                    if (m_columns[i].CellTemplate is DataGridViewImageCell)
                    {
                        Bitmap image = null;
                        object selectedImage = row[m_columnsIndexHelper[i]];
                        if (selectedImage is byte[])
                        {
                            image = ConstructBitmapSafe(new System.IO.MemoryStream((byte[])selectedImage));
                        }
                        else
                        {
                            // Values that are not byte arrays, such as DBNull, use a 1x1 bitmap,
                            // so the cell is sized as a square as wide as the padded column.
                            image = new Bitmap(1, 1);
                        }
                        // For example, with columnWidth 100, padding 3 and a 200x100 image: 94 *
                        // 100 / 200 = 47, plus 6 gives 53.
                        int newHeight = (int)Math.Floor(((columnWidth - 2f * m_cellPadding) * image.Height / image.Width));
                        newHeight += 2 * m_cellPadding;
                        if (rowHeight < newHeight)
                            rowHeight = newHeight;
                        image.Dispose();
                    }
                    else
                    {
                        string val = GetFormattedValue(row, i);

                        StringFormat format = new StringFormat();
                        format.Alignment = CellAlignmentToStringAlignment(m_columns[i].InheritedStyle);
                        format.LineAlignment = CellAlignmentToStringLineAlignment(m_columns[i].InheritedStyle);

                        SizeF size = graphics.MeasureString(val, m_defaulfFont, columnWidth - 2 * m_cellPadding, format);

                        if (rowHeight < size.Height + 2 * m_cellPadding)
                            rowHeight = size.Height + 2 * m_cellPadding;
                    }
                }
            }
            // Fractional heights are truncated, so 17.8 becomes 17, and PrintPage checks this
            // value against the page bottom.
            return (int)Math.Floor(rowHeight);
        }

        /// <summary>
        /// Returns a 1x1 bitmap when the bytes are not an image Bitmap can read
        /// (ArgumentException), so a bad image prints as a blank square instead of stopping the
        /// printout. Other exceptions are not caught.
        /// </summary>
        private Bitmap ConstructBitmapSafe(System.IO.MemoryStream memoryStream)
        {
            try
            {
#pragma warning disable CA1416
                return new Bitmap(memoryStream);
#pragma warning restore CA1416
            }
            catch (ArgumentException)
            {
                return new Bitmap(1, 1);
            }
        }

        /// <summary>
        /// Draws the cells from posX to the right, each with a border of the given rowHeight.
        /// Although posX and posY are passed by reference, they are not changed; the caller
        /// advances posY. rowHeight must come from GetRowHeight for the same row, so the text and
        /// images fit.
        /// </summary>
        protected void PrintDataGridRow(object[] row, IGraphicsAdapter graphics, ref int posX, ref int posY, int rowHeight)
        {
            // Drukuj wszystkie komórki
            int startX = posX;
            for (int i = 0; i < m_columns.Length; i++)
            {
                // Any null or empty row throws before anything is drawn for it.
                if (row == null || row.Length == 0) throw new Exception(T.R("Brak kolekcji komórek w wierszu"));
                int columnWidth = m_columnsWidth[i];

                // Jeśli komórka jest typu obrazkowego - narysuj obrazek
                if (m_columns[i].CellTemplate is DataGridViewImageCell)
                {
                    // pobierz dimmy obrazka
                    Bitmap image = null;
                    object selectedImage = row[m_columnsIndexHelper[i]];
                    if (selectedImage is byte[])
                    {
                        image = ConstructBitmapSafe(new System.IO.MemoryStream((byte[])selectedImage));
                    }
                    else
                    {
                        image = new Bitmap(1, 1);
                    }
                    int imageWidth = columnWidth - 2 * m_cellPadding;
                    // Integer arithmetic keeps the aspect ratio, for example 94 * 100 / 200 = 47
                    // for a 200x100 image.
                    int imageHeight = imageWidth * image.Height / image.Width;


                    // narysuj obrazek z wyśrodkowaniem względem osi X i Y
                    graphics.DrawImage(image, startX + columnWidth / 2 - imageWidth / 2, posY + rowHeight / 2 - imageHeight / 2, imageWidth, imageHeight);
                    graphics.DrawRectangle(m_gridPen, startX, posY, columnWidth, rowHeight);
                    image.Dispose();
                }
                else
                {
                    string val = GetFormattedValue(row, i);

                    // Nakładamy formatowanie tekstu
                    StringFormat format = new StringFormat();
                    format.Alignment = CellAlignmentToStringAlignment(m_columns[i].InheritedStyle);
                    format.LineAlignment = CellAlignmentToStringLineAlignment(m_columns[i].InheritedStyle);

                    // The border uses the full cell, and the text is drawn inside it, inset by
                    // m_cellPadding on each side.
                    RectangleF rectangle = new RectangleF(startX, posY, columnWidth, rowHeight);
                    graphics.DrawRectangle(m_gridPen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                    rectangle.X += m_cellPadding;
                    rectangle.Y += m_cellPadding;
                    rectangle.Width -= 2 * m_cellPadding;
                    rectangle.Height -= 2 * m_cellPadding;
                    graphics.DrawString(val, m_defaulfFont, m_textBrush, rectangle, format);
                }

                startX += columnWidth;
            }
        }

        /// <summary>
        /// Releases the two fonts this class creates after the base class has disposed its own
        /// resources.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (m_footerFont != null) m_footerFont.Dispose();
            if (m_sygnatureFont != null) m_sygnatureFont.Dispose();
        }


        /// <summary>
        /// Replaces the base preview with a dialog that reports page setting changes and shows a
        /// PDF button; both are wired before Show.
        /// </summary>
        public override void ShowPrintPreviewDialog()
        {
            m_previewDialog = new CoolPrintPreviewDialog(m_printDocument);
            m_previewDialog.PageSettingModifiedEventHandler += m_previewDialog_PageSettingModifiedEventHandler;
            m_previewDialog.ShowPDFButton = true;
            m_previewDialog.PrintToPDFEventHandler += PreviewDialog_PrintToPDFEventHandler;
            m_previewDialog.Show();
        }

        private void PreviewDialog_PrintToPDFEventHandler(object sender, EventArgs e)
        {
            // bubble up
            if (PrintToPDFEvent != null) PrintToPDFEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// The next SetDynamicGridDefaultValues finds these saved margins and uses them together
        /// with this orientation.
        /// </summary>
        private void m_previewDialog_PageSettingModifiedEventHandler(object sender, PageSettingsEventArgs e)
        {
            // zmieniamy wartości w DataGridSettings bo mamy tam pod ręką settera do DB
            m_dynamicGrid.DataGridSettings.PrintoutLandscapeSetting = e.Settings.Landscape;
            m_dynamicGrid.DataGridSettings.PrintoutMarginsSettings = e.Settings.Margins;
        }
    }
}
