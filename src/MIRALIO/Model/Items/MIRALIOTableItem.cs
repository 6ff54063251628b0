/*
 * Lays out a report table bound to one named subquery and draws it in two modes: a placeholder
 * preview inside the item's frame for the template editor (DrawItem) and the real data flowed
 * across printed pages (DrawTable). Column settings are built from the query's columns by
 * InitializeTable or reconciled with saved ones by SetupItem; their order and Hidden flags decide
 * which cells appear, and each visible column's width is its WidthWeight share of the item width.
 * DrawTable resolves column names to data indexes and draws headers through DrawHeaders. For each
 * row it formats every visible cell into parallel text and object lists, sizes the row with
 * MeasureRowHeight and then draws it, closing with a bold footer of summed columns. DrawHeaders
 * leaves the drawn table width in m_realTableWidth for DrawDescriptionRow, and m_needToDrawFooter
 * carries a pending footer from one DrawTable call to the next.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.UI;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using magazyn.MIRALIO.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Position and size used in every drawing method (Point, m_point, m_size), the focus pen and
    /// OnItemChanged are inherited from MIRALIOItemBase; everything table-specific is held in the
    /// fields below.
    /// </summary>
    public class MIRALIOTableItem : MIRALIOItemBase
    {
        /// <summary>
        /// Bit flags choosing which cell edges DrawRectangleInternal draws: Top, Bottom, Left and
        /// Right apply only to outer edges of the header or body, Middle to every inner edge shared
        /// between cells.
        /// </summary>
        [Flags]
        public enum Borders
        {
            None = 0x0,
            Top = 0x1,
            Bottom = 0x2,
            Left = 0x4,
            Right = 0x8,
            Middle = 0x10,
            /// <summary>
            /// All combines the five edge flags, giving a full grid of lines; both border settings
            /// default to it.
            /// </summary>
            All = Top | Bottom | Left | Right | Middle
        }

        // szerokość tabeli w przypadku urwania kolumn z prawej jest jakaś. Wykorzystywane przy rysowaniu sztucznych wierszy (np. z zsumowaniem)
        private int m_realTableWidth;

        /// <summary>
        /// Set while a footer of summed columns is still owed; because it outlives a single
        /// DrawTable call, a footer that did not fit at the bottom of one page is drawn on the
        /// next, and the flag is cleared once it has been drawn.
        /// </summary>
        private bool m_needToDrawFooter;

        /// <summary>
        /// Name of the subquery that feeds this table; it is the lookup key passed to DataManager
        /// in every method that reads data.
        /// </summary>
        private string m_tableName;

        [Browsable(false)]
        public string TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }

        /// <summary>
        /// Read-only, translated copy of the table name for the property grid; it is XmlIgnore, so
        /// only TableName is written to XML.
        /// </summary>
        [LocalizedDisplayName("Nazwa tabeli")]
        [ReadOnly(true)]
        [XmlIgnore]
        public string TableNameProp => T.R(m_tableName);

        /// <summary>
        /// Property-grid entry bound to this item at construction and edited through
        /// TableConfigTypeEditor; it is not serialized and is not copied by CopyTo.
        /// </summary>
        private TableConfigurationPropertyClass m_tableConfigurationProperty;

        [Editor(typeof (TableConfigTypeEditor), typeof (UITypeEditor))]
        [LocalizedDisplayName("Kolumny")]
        [XmlIgnore]
        public TableConfigurationPropertyClass TableConfigurationProperty
        {
            get { return m_tableConfigurationProperty; }
            set { m_tableConfigurationProperty = value; }
        }

        /// <summary>
        /// One entry per data column plus any complex columns; array order is drawing order, and
        /// every row-building loop below walks it in that order while skipping Hidden entries.
        /// </summary>
        private ColumnProperties[] m_columnProperties;

        [Browsable(false)]
        public ColumnProperties[] ColumnProperties
        {
            get { return m_columnProperties; }
            // Assigning through the property raises OnItemChanged; SetColumnProperties and
            // InitializeTable replace the array without raising it.
            set
            {
                m_columnProperties = value;
                OnItemChanged();
            }
        }

        private Font m_font;

        [LocalizedDisplayName("Czcionka")]
        [XmlIgnore]
        public Font TableFont
        {
            get { return m_font; }
            // The previously held font is disposed before the new one is stored, so any other code
            // still holding the old Font object must not use it afterwards.
            set
            {
                if (m_font != null)
                    m_font.Dispose();
                m_font = value;
                OnItemChanged();
            }
        }

        /// <summary>
        /// XML-serializable form of the table font, needed because TableFont is XmlIgnore; the
        /// getter builds a new serializer from the current font each time, and the setter disposes
        /// the old font without raising OnItemChanged.
        /// </summary>
        [Browsable(false)]
        public FontSerializer FontSerializer
        {
            get { return FontSerializer.FromFont(m_font); }
            set
            {
                if (m_font != null)
                    m_font.Dispose();
                m_font = value.ToFont();
            }
        }

        private Color m_headerColor = Color.LightGray;

        [LocalizedDisplayName("Kolor nagłówka")]
        [XmlIgnore]
        public Color HeaderColor
        {
            get { return m_headerColor; }
            set
            {
                m_headerColor = value;
                OnItemChanged();
            }
        }

        /// <summary>
        /// Serialized form of HeaderColor as an ARGB integer; the setter restores the colour
        /// without raising OnItemChanged, which suits deserialization.
        /// </summary>
        [Browsable(false)]
        public int HeaderColorInt
        {
            get { return m_headerColor.ToArgb(); }
            set { m_headerColor = Color.FromArgb(value); }
        }

        private Color m_rowColor = Color.White;

        [LocalizedDisplayName("Kolor wierszy")]
        [XmlIgnore]
        public Color RowColor
        {
            get { return m_rowColor; }
            set
            {
                m_rowColor = value;
                OnItemChanged();
            }
        }

        /// <summary>
        /// Serialized form of RowColor as an ARGB integer, following the same pattern as
        /// HeaderColorInt.
        /// </summary>
        [Browsable(false)]
        public int RowColorInt
        {
            get { return m_rowColor.ToArgb(); }
            set { m_rowColor = Color.FromArgb(value); }
        }

        /// <summary>
        /// Padding used only inside complex columns laid out as a table: 2 units on each side
        /// horizontally and 2 vertically around each line of cells.
        /// </summary>
        private Size m_cellMargin = new Size(2, 2);

        /// <summary>
        /// Label drawn at the left edge of the footer row when ShowSummedWord is true;
        /// TranslateColumns replaces it with its translation.
        /// </summary>
        private string m_summedWord;

        [Browsable(false)]
        public string SummedWord
        {
            get { return m_summedWord; }
            set
            {
                m_summedWord = value;
                OnItemChanged();
            }
        }

        private bool m_showSummedWord = false;

        [Browsable(false)]
        public bool ShowSummedWord
        {
            get { return m_showSummedWord; }
            set
            {
                m_showSummedWord = value;
                OnItemChanged();
            }
        }

        /// <summary>
        /// Space kept free at the bottom of each page: a data row is not started if it would end
        /// lower than pageHeight minus this value, which defaults to 30.
        /// </summary>
        private int m_bottomMargin = 30;

        [LocalizedDisplayName("Dolny margines")]
        public int BottomMargin
        {
            get { return m_bottomMargin; }
            set { m_bottomMargin = value; }
        }

        private int m_minRowHeight = 0;

        /// <summary>
        /// Lower bound applied to header, data, footer and preview row heights after measuring;
        /// images and barcodes can still make a row taller.
        /// </summary>
        [LocalizedDisplayName("Minimalna wysokość wiersza")]
        public int MinRowHeight
        {
            get { return m_minRowHeight; }
            // Values above 200 are clamped, so setting 250 stores 200; negative values are stored
            // as given and have no effect, since measured heights are never negative.
            set
            {
                m_minRowHeight = value;
                if (m_minRowHeight > 200) m_minRowHeight = 200;
            }
        }

        /// <summary>
        /// InitializeTable hides every column whose index is greater than this value, so the
        /// default of 8 leaves columns 0 to 8, the first nine, visible.
        /// </summary>
        private int m_hiddenColumnsThreshold = 8;

        [Browsable(false)]
        public int HiddenColumnsThreshold
        {
            get { return m_hiddenColumnsThreshold; }
            set { m_hiddenColumnsThreshold = value; }
        }

        /// <summary>
        /// Hides the inherited rotation from the property grid while still forwarding reads and
        /// writes to the base item.
        /// </summary>
        [Browsable(false)]
        public new MIRALIOItemRotations Rotation
        {
            get { return base.Rotation; }
            set { base.Rotation = value; }
        }

        /// <summary>
        /// Edge set used for header cells; DrawRectangle passes it for every cell drawn with
        /// isHeader true.
        /// </summary>
        private Borders m_headerBorder = Borders.All;

        [Browsable(false)]
        public Borders HeaderBorder
        {
            get { return m_headerBorder; }
            set { m_headerBorder = value; }
        }

        /// <summary>
        /// Edge set used for data rows, the preview body and description rows.
        /// </summary>
        private Borders m_tableBorder = Borders.All;

        [Browsable(false)]
        public Borders TableBorder
        {
            get { return m_tableBorder; }
            set { m_tableBorder = value; }
        }

        /// <summary>
        /// Every new table starts with a configuration entry bound to itself and an Arial 10 font,
        /// which this item owns and disposes in Dispose.
        /// </summary>
        public MIRALIOTableItem()
        {
            m_tableConfigurationProperty = new TableConfigurationPropertyClass(this);
            ItemKind = MIRALIOItemKind.Tabela;
            m_font = new Font("Arial", 10);
        }

        /// <summary>
        /// Ustawia parametry w polach <see cref="MIRALIOTableItem"/> na podstawie danych ze zwróconych przez zapytania.
        /// </summary>
        public void InitializeTable()
        {
            // Rebuilds the column settings from scratch from the subquery's column list,
            // discarding any earlier per-column choices.
            SubQueryData sqData = DataManager.Instance.GetSubQueryData(m_tableName);

            // The new array has exactly one entry per data column and no complex columns.
            m_columnProperties = new ColumnProperties[sqData.Columns.Length];

            for (int i = 0; i < sqData.Columns.Length; ++i)
            {
                m_columnProperties[i] = new ColumnProperties();
                m_columnProperties[i].ColumnOutputName = m_columnProperties[i].ColumnName = sqData.Columns[i];
                m_columnProperties[i].Alignment = StringAlignment.Near;
                // Hiding depends only on the position in the query: with the default threshold of
                // 8, a tenth column (index 9) starts hidden.
                m_columnProperties[i].Hidden = (i > m_hiddenColumnsThreshold);
                m_columnProperties[i].Precision = TemplatePrinting.DefaultPrecision;
                m_columnProperties[i].Summed = false;
                // Every column gets the same weight of 10, so the visible columns start with equal
                // widths.
                m_columnProperties[i].WidthWeight = 10;
                // Only Float columns take a decimal precision, only Float and Integer can be
                // summed, Date columns get date formatting, and every type except Image may be
                // shown as a barcode.
                m_columnProperties[i].IsPrecisionable = (sqData.ColumnsTypes[i] == ColumnType.Float);
                m_columnProperties[i].IsDateTime = (sqData.ColumnsTypes[i] == ColumnType.Date);
                m_columnProperties[i].IsSummable = (sqData.ColumnsTypes[i] == ColumnType.Float || sqData.ColumnsTypes[i] == ColumnType.Integer);
                m_columnProperties[i].IsCodable = (sqData.ColumnsTypes[i] != ColumnType.Image);
                m_columnProperties[i].CodingType = Utils.BARCODETYPE.UNSPECIFIED;
                // Float columns are right-aligned so their decimal places line up.
                if (sqData.ColumnsTypes[i] == ColumnType.Float)
                    m_columnProperties[i].Alignment = StringAlignment.Far;
            }
        }

        /// <summary>
        /// Rysuje tabelkę
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="context"></param>
        public override void DrawItem(Commons.GraphicsAdapters.IGraphicsAdapter graphics, PrintingContext context)
        {
            // Editor preview: headers at the item's top edge, then identical sample rows until the
            // frame is full, then the word TABELA across the middle and the item outline; no real
            // data rows are read here.
            int verticalPos = Point.Y;

            // A pageHeight of 0 switches off the fit check in DrawHeaders, so the preview headers
            // are always drawn.
            DrawHeaders(graphics, ref verticalPos, 0);
            DrawTemplateBody(graphics, verticalPos);

            Font tableDescFont = new Font("Arial", 20, FontStyle.Bold);
            Brush descBrush = new SolidBrush(Color.Gray);
            Pen drawRectPen = new Pen(Color.Black);

            StringFormat descSF = new StringFormat();
            descSF.Alignment = StringAlignment.Center;
            descSF.LineAlignment = StringAlignment.Center;

            // The label is drawn after the sample rows and on top of them, centred in the item
            // rectangle.
            graphics.DrawString(T.R("TABELA", TemplateSettings.Language), tableDescFont, descBrush,
                 new RectangleF(m_point.X, m_point.Y, m_size.Width, m_size.Height), descSF);

            // The focused item is outlined with the inherited focus pen, any other item with a
            // thin black pen.
            if (m_focused)
            {
                graphics.DrawRectangle(m_focusedPen,
                   new Rectangle(m_point, m_size));
            }
            else
            {
                graphics.DrawRectangle(drawRectPen,
                   new Rectangle(m_point, m_size));
            }

            tableDescFont.Dispose();
            descBrush.Dispose();
            drawRectPen.Dispose();
        }

        /// <summary>
        /// Rysuje szablon ze wszystkimi nagłówkami i wartościami kolumn zwróconymi przez zapytania
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="verticalPos"></param>
        public bool DrawTable(Commons.GraphicsAdapters.IGraphicsAdapter graphics, ref int verticalPos, ref int sqRowIndex, int tableIndex, int pageHeight)
        {
            // Draws one page of real data. sqRowIndex enters as the first row to draw and leaves
            // as the first row not yet drawn, and verticalPos leaves below the last thing drawn.
            // The method returns true only when all rows and any footer are done, so a caller
            // repeats it on new pages until it does. The starting index is kept so that the first
            // row of a page is always drawn, even when it is taller than the space left.
            int startRowIndex = sqRowIndex;
            // Result flag; it becomes false when a row does not fit or the footer has to move to
            // the next page.
            bool ci = true;

            Brush brush = new SolidBrush(Color.Black);
            Pen drawRectPen = new Pen(Color.Black);
            Brush backBrush = new SolidBrush(m_rowColor);
            // May return m_font itself rather than a new font, which is why disposal at the end
            // checks before disposing it.
            Font infoFont = CreateDescriptionRowFont();


            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;

            // Both values depend only on the column settings and match what MeasureRowHeight and
            // DrawHeaders compute, so cell widths stay aligned between header, rows and footer.
            int totalWidthWeight = GetTotalWidthWeight();
            ColumnProperties[] visibleColumns = GetVisibleColumns();

            SubQueryData sqData = DataManager.Instance.GetSubQueryData(m_tableName);

            // A missing subquery stops printing with an exception rather than drawing an empty
            // table.
            if (sqData == null)
                throw new Exception("No data for subquery: " + m_tableName);

            // DICT< nazwa kolumny, indeks w sqData >
            Dictionary<string, int> dictColumnNameToIndex = new Dictionary<string, int>();
            // Maps each configured column name to its position in the query result by exact,
            // case-sensitive comparison; complex columns normally match no data column and get no
            // entry. Two configured columns with the same name raise an exception.
            foreach (ColumnProperties cp in m_columnProperties)
            {
                for (int i = 0; i < sqData.Columns.Length; ++i)
                {
                    if (cp.ColumnName == sqData.Columns[i])
                    {
                        if (dictColumnNameToIndex.ContainsKey(cp.ColumnName))
                        {
                            throw new Exception(String.Format(T.R("Wykryto duplikat kolumny '{0}'. Proszę zweryfikować ustawienia kolumn dedykowanych."), cp.ColumnName));
                        }
                        dictColumnNameToIndex.Add(cp.ColumnName, i);
                    }
                }
            }

            // Headers are repeated at the top of every page. If they do not fit, nothing is drawn,
            // sqRowIndex stays unchanged and false is returned so the caller moves to a new page.
            if (!DrawHeaders(graphics, ref verticalPos, pageHeight))
            {
                backBrush.Dispose();
                brush.Dispose();
                drawRectPen.Dispose();
                return false;
            }

            // Local drawing cursor; verticalPos is written back only at the end, after rows and
            // footer.
            int tmp = verticalPos;

            // Rows are taken from the given result table of the subquery; this loop ignores the
            // item's own height and flows rows down to the page limit instead.
            while (sqRowIndex < sqData.Tables[tableIndex].Rows.Count)
            {
                int horPos = Point.X;
                // A description row is detected from its null marker column; it can use a separate
                // font and is overdrawn with its text after its cells are drawn.
                bool isDescriptionRow = IsDescriptionRow(sqData.SubQuery, sqData.Tables[tableIndex], sqRowIndex, dictColumnNameToIndex);
                Font fontToUse = m_font;
                if (isDescriptionRow)
                    fontToUse = infoFont;

                List<string> rowTextList = new List<string>();
                List<object> rowObjectsList = new List<object>();

                // Builds two parallel lists with one entry per visible column, in the same order
                // as GetVisibleColumns; the measuring and drawing loops below index
                // visibleColumns[i] by that position.
                foreach (ColumnProperties cp in m_columnProperties)
                {
                    if (cp.Hidden == true) continue;

                    // Cell width is the column's share of the item width in integer division; for
                    // example weight 10 of a total 40 on an 800-wide item gives 200.
                    int currWidth = cp.WidthWeight * m_size.Width / totalWidthWeight;
                    // A complex column contributes its body text with column values filled in, and
                    // as its object the map of images referenced by that text.
                    if (cp is ComplexColumnProperties)
                    {
                        object imgMap;
                        rowTextList.Add(FillComplexColumnBodyWithValues(cp as ComplexColumnProperties, dictColumnNameToIndex, sqRowIndex, sqData, tableIndex, out imgMap));
                        rowObjectsList.Add(imgMap);
                        continue;
                    }

                    // The raw value is read through the data index found for this column name.
                    object rowValue = sqData.Tables[tableIndex].Rows[sqRowIndex][dictColumnNameToIndex[cp.ColumnName]];

                    {
                        // wyciąganie odnośników
                        if (rowValue is string)
                        {
                            // A string in the internal link format becomes a LinkData object when
                            // its target is a web address, so it is drawn as a link; any other
                            // target is reduced to its display text.
                            string displayText = string.Empty;
                            string url = string.Empty;
                            if (UrlUtils.IsInternalLinkFormat((string)rowValue, out displayText, out url))
                            {
                                if (UrlUtils.IsWebLink(url))
                                {
                                    // Hiperlink
                                    rowValue = new LinkData(url, displayText);
                                }
                                else
                                {
                                    // Przekierowanie
                                    rowValue = displayText;
                                }
                            }
                        }
                    }

                    // The column's data type decides whether the value is treated as an image.
                    int idx = -1;
                    if (!dictColumnNameToIndex.TryGetValue(cp.ColumnName, out idx) || idx < 0)
                    {
                        throw new Exception("Error while painting table. Wrong index (" + idx + ") dla col (" + cp.ColumnName + ")");
                    }
                    ColumnType ct = sqData.ColumnsTypes[idx];

                    //kody kreskowe sa przydatne wtedy gdy kolumna udostepnia wartości kodu kreskowego
                    //cp.CodingType to typ kodu kreskowego
                    //dodanie kodu kreskowego bedzie tunelowane do rysowania właściwej tabeli
                    if (cp.CodingType != Utils.BARCODETYPE.UNSPECIFIED)
                    {
                        // Barcode cells keep the formatted value as text, which is printed under a
                        // linear barcode, and a BarcodeTableItem as the object.
                        rowTextList.Add(FormatValue(cp, rowValue));
                        try
                        {
                            // QR codes are generated square, with the cell width as their height;
                            // linear codes use the column's BarcodeHeight.
                            int hght = cp.BarcodeHeight;
                            if (cp.CodingType == Utils.BARCODETYPE.QR_CODE)
                                hght = currWidth;

                            rowObjectsList.Add(GenerateBarcode(FormatValue(cp, rowValue), cp.CodingType, currWidth, hght));
                        }
                        catch (Exception ex)
                        {
                            // A generation failure is logged and replaced with the shared empty
                            // item, so the lists stay aligned and the row is still drawn without
                            // the barcode image.
                            ErrorLog.Instance.Add("Błąd podczas rysowania kodu kreskowego wartości [" + rowValue + "]: " + ex.Message);
                            rowObjectsList.Add(BarcodeTableItem.EMPTY_ITEM);
                        }
                    }
                    //w przypadku obrazów dodaje się bitmape do rysowania addImages do rysowania właściwej tabeli
                    else if (ct == ColumnType.Image)
                    {
                        // The text Image only fills the text slot; the object carries the bitmap,
                        // decoded from a byte array, or a 1 by 1 bitmap for a database null. Any
                        // other value type raises an exception.
                        rowTextList.Add("Image");
                        if (rowValue is byte[])
                        {
                            MemoryStream ms = new MemoryStream((byte[])rowValue);
                            rowObjectsList.Add(new Bitmap(ms));
                        }
                        else if (rowValue is DBNull)
                        {
                            rowObjectsList.Add(new Bitmap(1, 1));
                        }
                        else
                        {
                            throw new Exception(T.R("Problem podczas rysowania tabeli. Nieobsługiwany format obrazu") + ": " + rowValue);
                        }
                    }
                    else
                    {
                        // Normalne wartości
                        rowTextList.Add(FormatValue(cp, rowValue, TemplateSettings.AllowShowRoundingsOnReports ? Ustawienia.ShowRoundingsOnReports : false));
                        // The raw value is kept as the object so that LinkData created above is
                        // recognised when the cell is drawn.
                        rowObjectsList.Add(rowValue);
                    }
                }

                string[] rowText = rowTextList.ToArray();
                object[] rowObjects = rowObjectsList.ToArray();

                // Height first comes from measuring the text of each cell at its column width,
                // then the minimum height is applied, then images and barcodes below may raise it.
                int rowHeight = MeasureRowHeight(graphics, rowText, rowObjects, sf, fontToUse, sqData.SubQuery, isDescriptionRow);
                {
                    int ImageHeight = 0;

                    //obsługa rysowania obrazków
                    if (rowHeight < m_minRowHeight) rowHeight = m_minRowHeight;
                    for (int i = 0; i < rowObjects.Length; i++)
                    {
                        // An image needs the height GetImageNormalizedSize gives it for this
                        // column width, and the row grows to match the tallest one.
                        int colWidth = visibleColumns[i].WidthWeight * m_size.Width / totalWidthWeight;
                        if (rowObjects[i] is Image)
                        {
                            ImageHeight = GetImageNormalizedSize((Image)rowObjects[i], colWidth).Height;
                            if (ImageHeight > rowHeight)
                                rowHeight = ImageHeight;
                        }
                        //UWAGA - tu zrodlem bledu moze byc zbyt wysoka wartosc BarcodeHeight
                        else if (rowObjects[i] is BarcodeTableItem)
                        {
                            // A QR code needs a square of the column width; a linear barcode needs
                            // its bar height, the height of one text line for the printed value
                            // and three vertical margins.
                            ImageHeight = 0;
                            if (((BarcodeTableItem)rowObjects[i]).CodingType == Utils.BARCODETYPE.QR_CODE)
                                ImageHeight = colWidth;
                            else
                            {
                                // wysokosc rysunku kodu + margines indeksu + wysokość indeksu + margines + wysokosc rysunku kodu
                                SizeF barcodeNumberIndexSize = graphics.MeasureString("X", fontToUse);
                                ImageHeight = (int)(3 * BarcodeTableItem.VERTICAL_MARGIN_PT + barcodeNumberIndexSize.Height + visibleColumns[i].BarcodeHeight);
                            }
                            if (ImageHeight > rowHeight)
                                rowHeight = ImageHeight;
                        }
                    }

                    // The fit check is skipped for the first row of a page, so a page always draws
                    // at least one row and the loop always makes progress. On break, sqRowIndex is
                    // not incremented, so the next call starts with the row that did not fit.
                    if (startRowIndex < sqRowIndex)
                    {
                        if (tmp + rowHeight > pageHeight - m_bottomMargin)
                        {
                            ci = false;
                            break;
                        }
                    }

                    // Rysujemy wiersz
                    Rectangle columnNumberColumnRect = Rectangle.Empty; // do ustawiania rysowania wiersza z opisem np. "Poprzednie salda"
                    // Draws the row cell by cell, moving right by each column's width; a cell is
                    // drawn as an image, a barcode, a complex table, a link or plain text
                    // depending on its object.
                    for (int i = 0; i < rowText.Length; i++)
                    {
                        int colWidth = visibleColumns[i].WidthWeight * m_size.Width / totalWidthWeight;
                        Rectangle bounds = new Rectangle(horPos, tmp, colWidth, rowHeight);
                        // The row colour is painted first, so content and edges are drawn over it.
                        graphics.FillRectangle(backBrush, bounds);

                        // Alignment is set per column and reset to Near after each cell, because
                        // the same StringFormat is shared with measuring.
                        sf.Alignment = visibleColumns[i].Alignment;
                        //Tunelowanie miedzy rysowaniem obrazków zamiast tekstu
                        if (rowObjects[i] is Image)
                        {
                            // An image keeps its size when narrower than the column, otherwise it
                            // is scaled to 90% of the width; it is centred in the cell and
                            // released right after drawing.
                            Size imageSize = GetImageNormalizedSize((Image)rowObjects[i], colWidth);
                            graphics.DrawImage((Image)rowObjects[i], horPos + colWidth / 2 - imageSize.Width / 2, tmp + rowHeight / 2 - imageSize.Height / 2, imageSize.Width, imageSize.Height);
                            graphics.DisposeObject((Image)rowObjects[i]);
                        }
                        else if (rowObjects[i] is BarcodeTableItem)
                        {
                            // Image of barcode, QR Code
                            BarcodeTableItem b = (BarcodeTableItem)rowObjects[i];
                            // A QR code is drawn at the cell's top-left corner at its generated
                            // size; the shared empty item draws nothing.
                            if (b.CodingType == Utils.BARCODETYPE.QR_CODE)
                            {
                                //QR code
                                if (b != BarcodeTableItem.EMPTY_ITEM)
                                    graphics.DrawImage((Bitmap)b.Image, horPos, tmp);
                            }
                            else
                            {
                                SizeF barcodeNumberIndexSize = graphics.MeasureString("X", fontToUse);
                                // A linear barcode loses HORIZONTAL_MARGIN_PERCENT of the column
                                // width on each side, and the block of bars, margin and value text
                                // is centred vertically in the row.
                                int width = (int)(colWidth * (1 - 2 * BarcodeTableItem.HORIZONTAL_MARGIN_PERCENT));
                                int height = visibleColumns[i].BarcodeHeight;
                                int barcodeLocationX = (int)(horPos + BarcodeTableItem.HORIZONTAL_MARGIN_PERCENT * colWidth);
                                int barcodeLocationY = (int)(tmp + (rowHeight - height - BarcodeTableItem.VERTICAL_MARGIN_PT - barcodeNumberIndexSize.Height) / 2);
                                if (b != BarcodeTableItem.EMPTY_ITEM)
                                    graphics.DrawImage(b.Image, barcodeLocationX, barcodeLocationY, width, height);
                                // drukowanie indeksu pod kodem kreskowym
                                StringFormat indexFormat = new StringFormat();
                                indexFormat.Alignment = StringAlignment.Center;
                                indexFormat.LineAlignment = StringAlignment.Center;
                                // The value text is printed under the bars even when barcode
                                // generation failed and only the empty item is present.
                                graphics.DrawString(rowText[i].ToString(), fontToUse, Brushes.Black, new RectangleF(barcodeLocationX, barcodeLocationY + height + BarcodeTableItem.VERTICAL_MARGIN_PT, width, barcodeNumberIndexSize.Height), indexFormat);
                            }
                            // The barcode object is released after use, like the images.
                            graphics.DisposeObject(b);
                        }
                        else
                        {
                            //rysowanie tekstu
                            Font effectFont = new Font(fontToUse, visibleColumns[i].FontStyle);
                            // Each cell gets a font with its column's style. Complex columns in
                            // table layout are drawn by the same routine that measured them, this
                            // time with print set to true.
                            if (visibleColumns[i] is ComplexColumnProperties && (visibleColumns[i] as ComplexColumnProperties).Layout == ComplexColumnLayouts.Table)
                            {
                                PrintOrMeasureComplexColumnTableInRow(graphics, rowText[i].ToString(), sf, effectFont, brush,
                                     visibleColumns[i] as ComplexColumnProperties, bounds.Width, bounds, true,
                                     rowObjects[i]);
                            }
                            else
                            {
                                // próba pobrania
                                LinkData linkData = rowObjects[i] as LinkData;
                                // LinkData cells are drawn through the adapter's link support;
                                // every other value is drawn as its formatted text.
                                if (linkData != null)
                                {
                                    graphics.DrawLink(linkData.Url, linkData.DisplayText, effectFont, brush, bounds, sf);
                                }
                                else
                                {
                                    graphics.DrawString(rowText[i].ToString(), effectFont, brush, bounds, sf);
                                }
                          
                                    
                            }
                    
                            graphics.DisposeObject(effectFont);
                        }
                        sf.Alignment = StringAlignment.Near;

                        // Top and bottom refer to the first and last row of the whole result, not
                        // of the page, so rows at a page break get inner edges from the Middle
                        // flag.
                        DrawRectangle(graphics, drawRectPen, bounds, false, sqRowIndex == 0,
                           sqRowIndex == sqData.Tables[tableIndex].Rows.Count - 1, i == 0, i == (rowText.Length - 1));
                        horPos += colWidth;

                        // The cell of the column named by DescRowNrColumn, compared
                        // case-insensitively, is remembered so a description row can keep that
                        // cell visible.
                        if (!Str.IsEmpty(sqData.SubQuery.DescRowNrColumn) && String.Compare(visibleColumns[i].ColumnName, sqData.SubQuery.DescRowNrColumn, true) == 0)
                        {
                            columnNumberColumnRect = bounds;
                        }
                    }

                    // Wiersz opisu
                    if (isDescriptionRow)
                    {
                        // The description text is painted over the cells just drawn, at the same
                        // vertical position; tmp advances only once, below.
                        DrawDescriptionRow(graphics, fontToUse, sqData.SubQuery, sqData.Tables[tableIndex], sqRowIndex, ref tmp, pageHeight, dictColumnNameToIndex, columnNumberColumnRect, rowHeight);
                    }

                    tmp += rowHeight;
                }
                // Only rows that were drawn reach this increment; the break above skips it.
                ++sqRowIndex;
            }


            // The footer is built when the last row has been drawn, or when a footer that did not
            // fit earlier is still pending; in that case the row loop above did nothing on this
            // page.
            if (sqRowIndex == sqData.Tables[tableIndex].Rows.Count || m_needToDrawFooter)
            {
                //Add footer values
                List<string> footerList = new List<string>();
                // The footer has one text per visible column: the sum of a Summed column,
                // formatted with that column's settings, or an empty string.
                foreach (ColumnProperties cp in m_columnProperties)
                {
                    if (cp.Hidden == true) continue;
                    if (cp.Summed == true)
                    {
                        // Any summed visible column makes a footer necessary; without one, nothing
                        // more is drawn.
                        m_needToDrawFooter = true;
                        footerList.Add(FormatValue(cp,
                            DataManager.Instance.GetSQColumnSummedValue(m_tableName, tableIndex, cp.ColumnName, cp.Precision)));
                    }
                    else
                        footerList.Add("");
                }

                //Draw footer
                if (m_needToDrawFooter)
                {
                    // The footer uses a bold copy of the table font and a 2-unit pen for the rule
                    // below it.
                    Font footerFont = new Font(m_font.FontFamily.Name, m_font.Size, FontStyle.Bold);
                    Pen footerPen = new Pen(Color.Black, 2);
                    string[] footerRow = footerList.ToArray();
                    int footerRowHeight = MeasureRowHeight(graphics, footerRow, null, sf, footerFont, null, false);
                    if (footerRowHeight < m_minRowHeight) footerRowHeight = m_minRowHeight;

                    // The footer needs room for a blank gap one footer-row high plus the row
                    // itself, measured against the full page height. For example, tmp 900 and a
                    // 20-high footer on a 950 page gives 940, which fits.
                    if (tmp + 2 * footerRowHeight <= pageHeight)
                    {
                        int footerHorPos = Point.X;
                        // Skips the blank gap above the footer row.
                        tmp += footerRowHeight;

                        // The label is drawn at the table's left edge at the top of the footer
                        // row, outside any cell rectangle.
                        if (m_showSummedWord)
                            graphics.DrawString(m_summedWord, footerFont, brush, footerHorPos, tmp);

                        for (int i = 0; i < footerRow.Length; i++)
                        {
                            int colWidth = visibleColumns[i].WidthWeight * m_size.Width / totalWidthWeight;
                            Rectangle bounds = new Rectangle(footerHorPos, tmp, colWidth, footerRowHeight);
                            sf.Alignment = visibleColumns[i].Alignment;
                            graphics.DrawString(footerRow[i].ToString(), footerFont, brush, bounds, sf);
                            sf.Alignment = StringAlignment.Near;
                            footerHorPos += colWidth;
                        }
                        // A rule is drawn under the footer across the summed width of the footer
                        // cells.
                        graphics.DrawLine(footerPen, Point.X, tmp + footerRowHeight, footerHorPos, tmp + footerRowHeight);
                        tmp += footerRowHeight;

                        // Clearing the flag keeps the next call from drawing the footer again.
                        m_needToDrawFooter = false;
                    }
                    else
                        ci = false;
                    // When the footer did not fit, false makes the caller continue on a new page;
                    // the flag is still set, so the next call draws only headers and the footer.
                    graphics.DisposeObject(footerFont);
                    graphics.DisposeObject(footerPen);
                }
            }

            verticalPos = tmp;
            graphics.DisposeObject(backBrush);
            graphics.DisposeObject(brush);
            graphics.DisposeObject(drawRectPen);
            // infoFont is disposed only when CreateDescriptionRowFont made a separate font; m_font
            // belongs to the item.
            if (m_font != infoFont)
                graphics.DisposeObject(infoFont);

            return ci;
        }

        /// <summary>
        /// Rysuje nagłówki tabeli. Zwraca true, jeżeli nagłówki są narysowane. Zwraca false jeśli nie zmieściły się w <paramref name="graphics"/>
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="verticalPos"></param>
        private bool DrawHeaders(Commons.GraphicsAdapters.IGraphicsAdapter graphics, ref int verticalPos, int pageHeight)
        {
            // Draws one header row from the visible columns' output names, centred in both
            // directions, and advances verticalPos by its height. A positive pageHeight turns on
            // the fit check; zero skips it.
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;
            int totalWidthWeight = GetTotalWidthWeight();
            //Add Headers

            // NAGŁÓWKI
            // Wyszukujemy wszystkie niezerowe kolumny
            List<string> headerList = new List<string>();
            // The first and last visible columns are found so that only they get the outer left
            // and right edges.
            ColumnProperties firstProp = null;
            ColumnProperties lastProp = null;
            foreach (ColumnProperties cp in m_columnProperties)
            {
                if (cp.Hidden == true) continue;
                if (firstProp == null) firstProp = cp;
                lastProp = cp;
                headerList.Add(cp.ColumnOutputName);
            }
            // Header height is the tallest name measured at its column width, raised to
            // MinRowHeight when needed.
            int headerHeight = MeasureRowHeight(graphics, headerList.ToArray(), null, sf, m_font, null, false);
            if (headerHeight < m_minRowHeight) headerHeight = m_minRowHeight;
            // This check compares against the full page height and does not keep the bottom margin
            // that data rows keep.
            if (pageHeight > 0 && headerHeight + verticalPos > pageHeight)
            {
                return false;
            }

            var headerBrush = new SolidBrush(Color.Black);
            var drawRectPen = new Pen(Color.Black);
            var headerBackBrush = new SolidBrush(m_headerColor);

            int horPos = Point.X;
            int tmp = verticalPos;

            // Recomputed on every header draw and used by DrawDescriptionRow. Because of integer
            // division it can be narrower than the item; for example three weights of 10 on a
            // 100-wide item give 33 each, so the table is 99 wide.
            m_realTableWidth = 0;
            // Rysujemy nagłówki
            foreach (ColumnProperties cp in m_columnProperties)
            {
                if (cp.Hidden == true) continue;
                string col = cp.ColumnOutputName;
                int colWidth = cp.WidthWeight * m_size.Width / totalWidthWeight;
                Rectangle bounds = new Rectangle(horPos, tmp, colWidth, headerHeight);
                graphics.FillRectangle(headerBackBrush, bounds);
                graphics.DrawString(col, m_font, headerBrush, bounds, sf);
                // Header cells count as both top and bottom row, so their horizontal edges follow
                // HeaderBorder's Top and Bottom flags.
                DrawRectangle(graphics, drawRectPen, bounds, true, true, true,
                    cp == firstProp, cp == lastProp);

                horPos += colWidth;
                m_realTableWidth += colWidth;
            }

            graphics.DisposeObject(headerBrush);
            graphics.DisposeObject(drawRectPen);
            graphics.DisposeObject(headerBackBrush);

            verticalPos += headerHeight;
            return true;
        }

        private void DrawTemplateBody(Commons.GraphicsAdapters.IGraphicsAdapter graphics, int verticalPos)
        {
            Brush brush = new SolidBrush(Color.Black);
            Pen drawRectPen = new Pen(Color.Black);
            Brush headerBackBrush = new SolidBrush(m_headerColor);
            Brush backBrush = new SolidBrush(m_rowColor);

            SubQueryData sqData = DataManager.Instance.GetSubQueryData(m_tableName);
            int tmp = verticalPos;

            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;
            int totalWidthWeight = GetTotalWidthWeight();

            // Fills the preview frame with identical sample rows; there is no row count, and the
            // loop stops only when there are no visible columns or the next row would not fit.
            for (int j = 0; ; j++)
            {
                int horPos = Point.X;
                // Wyszukujemy wszystkie niezerowe kolumny
                List<string> rowTab = new List<string>();
                Dictionary<int, int> widths = new Dictionary<int, int>();
                int k = 0;

                foreach (ColumnProperties cp in m_columnProperties)
                {
                    if (cp.Hidden == true) continue;
                    widths.Add(k++, cp.WidthWeight * m_size.Width / totalWidthWeight);

                    if (cp.IsSummable)
                    {
                        // Summable columns show a sample number, the others a translated sample
                        // word, so the preview shows roughly how the columns will look.
                        rowTab.Add("123,45");
                    }
                    else
                    {
                        rowTab.Add(T.R("Tekst", TemplateSettings.Language));
                    }
                }

                // With every column hidden there is nothing to draw, and stopping here also keeps
                // the loop from running without end.
                if (rowTab.Count == 0)
                    break;

                int rowHeight = MeasureRowHeight(graphics, rowTab.ToArray(), null, sf, m_font, null, false);
                if (rowHeight < m_minRowHeight) rowHeight = m_minRowHeight;

                // A row is drawn only if it ends inside the item frame, so the preview never runs
                // past the item's bottom edge.
                if (tmp + rowHeight > m_point.Y + m_size.Height)
                    break;

                // Rysujemy przykładowy wiersz
                for (int i = 0; i < rowTab.Count; i++)
                {
                    int width = widths[i];
                    Rectangle bounds = new Rectangle(horPos, tmp, width, rowHeight);
                    graphics.FillRectangle(backBrush, bounds);
                    graphics.DrawString(rowTab[i], m_font, brush, bounds, sf);
                    // A row counts as the bottom one when another row of the same height would not
                    // fit, so the outer bottom edge lands on the last drawn row.
                    DrawRectangle(graphics, drawRectPen, bounds, false, j == 0,
                         (tmp + (2 * rowHeight) > m_point.Y + m_size.Height), i == 0, i == rowTab.Count - 1);
                    horPos += width;
                }
                tmp += rowHeight;
            }

            brush.Dispose();
            drawRectPen.Dispose();
            headerBackBrush.Dispose();
            backBrush.Dispose();
        }

        /// <summary>
        /// Sprawdza, czy wiersz ma być traktowany jako wiersz z opisem (takie rzeczy jak "Salda poprzednie", czy 
        /// dodatkowo podsumowania po kategorii.
        /// 
        /// Na podstawie <paramref name="dictColumnNameToIndex"/> szukamy tylko wartości, z kolumn niezbędnnych do zdefiniowania wiersza
        /// z opisem.
        /// </summary>
        /// <param name="subQuery"></param>
        /// <param name="tableData"></param>
        /// <param name="sqRowIndex"></param>
        /// <returns></returns>
        private bool IsDescriptionRow(SubQuery subQuery, TableData tableData, int sqRowIndex, Dictionary<string, int> dictColumnNameToIndex)
        {
            // Description rows exist only when the subquery names both a null marker column and a
            // text column; otherwise no row is a description row.
            if (Str.IsEmpty(subQuery.DescRowsNullColumn) || Str.IsEmpty(subQuery.DescRowTextColumn))
                return false;

            // A missing marker column is reported through ExceptionHelper's soft exception.
            if (!dictColumnNameToIndex.ContainsKey(subQuery.DescRowsNullColumn))
                ExceptionHelper.ThrowLMExceptionSoft($"Data does not contain column {subQuery.DescRowsNullColumn}");

            // The row is a description row when its marker value is null or DBNull; any other
            // value, including an empty string, marks an ordinary row.
            if (tableData.Rows[sqRowIndex][dictColumnNameToIndex[subQuery.DescRowsNullColumn]] == null ||
                tableData.Rows[sqRowIndex][dictColumnNameToIndex[subQuery.DescRowsNullColumn]] is DBNull)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rysuje wiersz z opisem np. salda poprzednie. Funkcja zakłada, że właśnie narysowaliśmy wiersz, więc jeżeli był przekroczony rozmiar tabelki
        /// to zostało to zdiagnozowane poprzednio (nie nalezy sprawdzać tutaj.
        /// </summary>
        private void DrawDescriptionRow(Commons.GraphicsAdapters.IGraphicsAdapter graphics, Font font, SubQuery subQuery, TableData tableData, int sqRowIndex, ref int verticalPos, int pageHeight, Dictionary<string, int> dictColumnNameToIndex, Rectangle nrColumnRect, int rowHeight)
        {
            // The description text column must be among the mapped data columns, or a soft
            // exception is reported.
            if (!dictColumnNameToIndex.ContainsKey(subQuery.DescRowTextColumn))
                ExceptionHelper.ThrowLMExceptionSoft($"Data does not contain column {subQuery.DescRowTextColumn}");

            // Str.ToString turns the row's description value into the text to draw.
            string descRowText = Str.ToString(tableData.Rows[sqRowIndex][dictColumnNameToIndex[subQuery.DescRowTextColumn]]);

            Brush backBrush = new SolidBrush(m_rowColor);

            // By default the text spans the whole drawn table width, starting at the table's left
            // edge in the current row.
            Rectangle rect = new Rectangle(Point.X, verticalPos, m_realTableWidth, rowHeight);
            // When the number column's cell is known, the row is split into the area left of it
            // (r1) and right of it (r2), and the text goes in the wider one. For example, with the
            // table at X 0 and 600 wide and the number cell from 100 to 150, r1 is 100 wide and r2
            // 450, so r2 is used.
            if (nrColumnRect != Rectangle.Empty)
            {
                Rectangle r1 = new Rectangle(Point.X, verticalPos, nrColumnRect.Left - Point.X, rowHeight);
                Rectangle r2 = new Rectangle(nrColumnRect.Right, verticalPos, m_realTableWidth - r1.Width - nrColumnRect.Width, rowHeight);

                if (r1.Width > r2.Width)
                    rect = r1;
                else
                    rect = r2;

                graphics.FillRectangle(backBrush, r1);
                // Both parts are repainted with the row colour and framed, covering the cells
                // drawn before; the number cell is left as drawn.
                DrawRectangle(graphics, Pens.Black, r1, false, sqRowIndex == 0, sqRowIndex == tableData.Rows.Count - 1, true, false);
                graphics.FillRectangle(backBrush, r2);
                DrawRectangle(graphics, Pens.Black, r2, false, sqRowIndex == 0, sqRowIndex == tableData.Rows.Count - 1, false, true);
            }

            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = GetDescriptionRowAlignment();

            graphics.FillRectangle(backBrush, rect);
            // The text area is framed as a single cell with outer left and right edges, using the
            // table border setting.
            DrawRectangle(graphics, Pens.Black, rect, false, sqRowIndex == 0, sqRowIndex == tableData.Rows.Count - 1, true, true);
            graphics.DrawString(descRowText, font, Brushes.Black, rect, sf);

            graphics.DisposeObject(backBrush);
        }

        /// <summary>
        /// Tlumaczy nazwy kolumn wedlug zdefiniowanego w globalnej konfiguracji jezyka.
        /// </summary>
        public void TranslateColumns()
        {
            // Translates only columns whose output name has not been changed by the user.
            TranslateColumns(false);
        }

        public void TranslateColumns(bool force)
        {
            // The footer label is translated on every call, not only when force is set.
            m_summedWord = T.R(m_summedWord, TemplateSettings.Language);
            foreach (ColumnProperties col in m_columnProperties)
            {
                // A column is translated while its output name still equals its data name, or in
                // every case when force is true; the single bar is a non-short-circuit bool OR
                // with the same result as the double one.
                if (col.ColumnName == col.ColumnOutputName | force)
                    col.ColumnOutputName = T.R(col.ColumnName, TemplateSettings.Language);
            }
        }

        /// <summary>
        /// Replaces the column settings directly, without raising OnItemChanged.
        /// </summary>
        public void SetColumnProperties(ColumnProperties[] props)
        {
            m_columnProperties = props;
        }

        /// <summary>
        /// Wywołany tylko w edytorze szablonów przy dodawaniu tabeli
        /// </summary>
        public override void ItemAdded()
        {
            base.ItemAdded();
            // New tables in a template whose language is not Polish get their column names and
            // label translated straight away.
            if (TemplateLanguage != T.PL)
                TranslateColumns();
        }

        /// <summary>
        /// Wywołany tylko w edytorze szablonów przy ładowaniu szablonu
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public bool SetupItem(TemplateSettings settings)
        {
            // Brings saved column settings in line with the subquery's current columns on template
            // load. It returns false, changing nothing, when there are no subqueries or none
            // carries this table's name.
            if (!DataManager.Instance.IsSubQuery)
            {
                Trace.TraceWarning("MIRALIOTableItem.SetupItem: Brak SubQuery");
                return false;
            }

            SubQueryData sqd = null;
            // If several subqueries share the name, the last one found is used.
            foreach (SubQueryData item in DataManager.Instance.SubQueriesData)
            {
                if (item.SubQuery.Name == TableName)
                {
                    sqd = item;
                }
            }

            if (sqd == null)
            {
                Trace.TraceWarning("MIRALIOTableItem.SetupItem: Brak SubQuery o nazwie: " + TableName);
                return false;
            }

            List<ColumnProperties> removeCP = new List<ColumnProperties>();
            List<ColumnProperties> addCP = new List<ColumnProperties>();

            // Data columns with no settings yet are added hidden, with the same type-based
            // defaults as InitializeTable; existing columns only have their date flag refreshed
            // from the current type.
            for (int i = 0; i < sqd.Columns.Length; ++i)
            {
                if (!ContainsColumn(sqd.Columns[i]))
                {
                    ColumnProperties cp = new ColumnProperties();
                    cp.ColumnName = cp.ColumnOutputName = sqd.Columns[i];
                    cp.Alignment = (sqd.ColumnsTypes[i] == ColumnType.Float) ? StringAlignment.Far : StringAlignment.Near;
                    cp.Hidden = true;
                    cp.Precision = TemplatePrinting.DefaultPrecision;
                    cp.Summed = false;
                    cp.WidthWeight = 10;
                    cp.IsPrecisionable = (sqd.ColumnsTypes[i] == ColumnType.Float);
                    cp.IsDateTime = (sqd.ColumnsTypes[i] == ColumnType.Date);
                    cp.IsSummable = (sqd.ColumnsTypes[i] == ColumnType.Float || sqd.ColumnsTypes[i] == ColumnType.Integer);
                    cp.IsCodable = (sqd.ColumnsTypes[i] != ColumnType.Image);
                    cp.CodingType = Utils.BARCODETYPE.UNSPECIFIED;
                    addCP.Add(cp);
                }
                else
                {
                    GetProperties(sqd.Columns[i]).IsDateTime = (sqd.ColumnsTypes[i] == ColumnType.Date);
                }
            }

            // Plain columns whose name no longer appears in the query are marked for removal;
            // complex columns are skipped because they do not stand for a single data column.
            foreach (ColumnProperties col in m_columnProperties)
            {
                if (col is ComplexColumnProperties) continue;

                // dodajemy do usunięcia nazwy kolumn które już nie występują
                if (Array.IndexOf(sqd.Columns, col.ColumnName) == (-1))
                    removeCP.Add(col);

                // jezeli dla danej kolumny jest zdefiniowany filtr, dajemy go jako dekoracje nazwy kolumny
                if (settings.IsColumnFiltered(TableName, col.ColumnName))
                    AsteriskDecorate(col);
            }

            // The final order is the existing columns, then the new ones, with removed entries
            // taken out, so user ordering is kept.
            List<ColumnProperties> tmp = new List<ColumnProperties>();

            tmp.AddRange(m_columnProperties);
            tmp.AddRange(addCP);
            foreach (ColumnProperties col in removeCP) tmp.Remove(col);

            m_columnProperties = tmp.ToArray();

            // Translation runs after the merge, so new columns get translated names in non-Polish
            // templates, as far as TranslateColumns allows.
            TranslateColumns();
            return true;
        }

        /// <summary>
        /// Metoda dodaje do nazwy kolumny wyróżnienie w postaci gwiazdek.
        /// </summary>
        /// <param name="col"></param>
        private void AsteriskDecorate(ColumnProperties col)
        {
            // An empty output name is rebuilt from the data name, so Qty becomes *Qty*.
            if (Str.IsEmpty(col.ColumnOutputName))
            {
                col.ColumnOutputName = "*" + col.ColumnName + "*";
                return;
            }

            // A name already wrapped in asterisks with at least one character between them is left
            // unchanged, so repeated loads do not stack asterisks.
            if (!(new Regex(@"^\*.+\*$")).IsMatch(col.ColumnOutputName))
                col.ColumnOutputName = "*" + col.ColumnOutputName + "*";
        }

        /// <summary>
        /// Exact, case-sensitive match on the data column name, including complex columns.
        /// </summary>
        private bool ContainsColumn(string name)
        {
            foreach (ColumnProperties cp in m_columnProperties)
            {
                if (cp.ColumnName == name)
                {
                    return true;
                }
            }
            return false;
        }

        private ColumnProperties[] GetVisibleColumns()
        {
            // Visible columns in configured order; this order must match the order in which row,
            // header and footer texts are built.
            return m_columnProperties.Where(cp => !cp.Hidden).ToArray();
        }

        /// <summary>
        /// Generuje obraz kodu kreskowego
        /// </summary>
        /// <returns></returns>
        private BarcodeTableItem GenerateBarcode(string value, Utils.BARCODETYPE code, int width, int height)
        {
            // Builds the barcode image for one cell value. QR codes are generated at the given
            // pixel size; linear codes are sized from the current printer resolution.
            BarcodeTableItem bti = new BarcodeTableItem(null, value);
            bti.CodingType = code;

            if (code == Utils.BARCODETYPE.QR_CODE)
            {
                Bitmap bmp = QRUtils.GenerateBarcodeWriter(width, height).Write(value);
                // The barcode image is a copy of the writer's bitmap, so it does not share GDI+
                // state with it, and the writer's bitmap is released here.
                bti.Image  = new Bitmap(bmp);
                bmp.Dispose();
               
                return bti;
            }

            // Linear codes need the printer resolution; an empty resolution raises an exception,
            // which DrawTable catches and logs.
            SizeF dpi = PrinterUtils.Instance.CurrentResolution;

            if (dpi == SizeF.Empty)
                throw new Exception(T.R("Brak domyślnej rozdzielczości"));

            Barcode enc = new Barcode();
            enc.IncludeLabel = false;
            int barGraphicWidth = 0;

            // PureEncode returns the bar pattern string for the value, and its length is used
            // below as the module count.
            String sample = enc.PureEncode(code, value);
            // The cell width is scaled by resolution over 100; for example a 200-wide cell at 300
            // dpi gives 600.
            int temp_width = (int)(width * dpi.Width / 100);

            barGraphicWidth = temp_width;

            // part is the whole number of pixels available per module. With 600 pixels and a
            // 95-character pattern, part is 6 and the width passed to Encode becomes 100; when
            // part is 1 or less the scaled width is passed unchanged.
            int part = (int)Math.Floor((double)temp_width / (double)sample.Length);
            if (part > 1)
            {
                barGraphicWidth = temp_width / part;
            }
            bti.Image = enc.Encode(code, value, barGraphicWidth, height);
            return bti;
        }

        /// <summary>
        /// Metoda dokonuje norralizacji wymiarów obrazu, do takiego, który będzie pozwalał na narysowanie go we fragmencie wiersza.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="rowWidth"></param>
        /// <returns></returns>
        private Size GetImageNormalizedSize(Image image, int rowWidth)
        {
            // The asserts require a real image and a positive width.
            Trace.Assert(image != null);
            Trace.Assert(image.Size != Size.Empty);
            Trace.Assert(rowWidth > 0);

            float normalizationFactor = 0.9f;

            // An image narrower than the width keeps its own size, whatever its height.
            if (image.Size.Width < rowWidth)
                return image.Size;

            // Wider images are scaled to 90% of the width with the aspect ratio kept; for example
            // 400 by 200 at width 200 gives 180 by 90. An image exactly as wide as the width is
            // also scaled.
            return new Size((int)(normalizationFactor * rowWidth), (int)(image.Size.Height * normalizationFactor * rowWidth / image.Size.Width));
        }

        /// <summary>
        /// Metoda z przekazanej listy wartości oblicza wysokość, jaką będzie zajmował wiersz tabelki.
        /// W przypadku gdy w liście znajdują się wartości obrazów, szerokość rozważanego wiersza moze okazać
        /// się większa od wysokości potrzebnej dla tekstu
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="row"></param>
        /// <param name="values"></param>
        /// <param name="sf"></param>
        /// <returns></returns>
        private int MeasureRowHeight(Commons.GraphicsAdapters.IGraphicsAdapter graphics, string[] row, object[] values, StringFormat sf, Font font, SubQuery subQuery, bool isDescriptionRow)
        {
            // Measures one row: each text is paired with the visible column at the same position,
            // so row must not be longer than the visible column list. The result is the tallest
            // cell height truncated to an integer, or 0 for an empty row.
            int totalWidthWeight = GetTotalWidthWeight();
            ColumnProperties[] visibleColumns = GetVisibleColumns();
            int result = 0;
            for (int i = 0; i < row.Length; i++)
            {
                // Each cell is measured with the column's own font style, matching the font
                // DrawTable draws it with.
                using (Font f = new Font(font, visibleColumns[i].FontStyle))
                {
                    int width = visibleColumns[i].WidthWeight * m_size.Width / totalWidthWeight;

                    if (visibleColumns[i] is ComplexColumnProperties && (visibleColumns[i] as ComplexColumnProperties).Layout == ComplexColumnLayouts.Table)
                    {
                        // Complex table-layout cells are measured by a dry run of the drawing
                        // routine, with print false and their image map taken from values when
                        // provided.
                        int x = PrintOrMeasureComplexColumnTableInRow(graphics, row[i], sf, f, Brushes.Black,
                           visibleColumns[i] as ComplexColumnProperties, width, RectangleF.Empty, false, values == null ? null : values[i]);

                        if (x > result)
                        {
                            result = x;
                        }
                    }
                    else
                    {
                        // In a description row the text column is measured at the full item width,
                        // because DrawDescriptionRow spreads that text across the row rather than
                        // into one cell.
                        if (isDescriptionRow)
                        {
                            if (String.Compare(visibleColumns[i].ColumnName, subQuery.DescRowTextColumn) == 0)
                            {
                                width = m_size.Width;
                            }
                        }

                        // Text is measured wrapped to the column width, so long values make the
                        // row taller instead of being cut off.
                        SizeF size = graphics.MeasureString(row[i], f, width, sf);
                        if (result < size.Height)
                        {
                            result = (int)size.Height;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sum of the weights of visible columns, used as the divisor in every width calculation;
        /// it is 0 when every column is hidden.
        /// </summary>
        private int GetTotalWidthWeight()
        {
            int result = 0;
            foreach (ColumnProperties cp in this.ColumnProperties)
            {
                if (cp.Hidden) continue;
                result += cp.WidthWeight;
            }
            return result;
        }

        /// <summary>
        /// Zwraca właściwości kolumny o podanej nazwie
        /// </summary>
        public ColumnProperties GetProperties(string colName)
        {
            // Returns the first column whose data name matches exactly and throws when there is
            // none; FillComplexColumnBodyWithValues relies on this for every referenced column.
            foreach (ColumnProperties cp in m_columnProperties)
            {
                if (cp.ColumnName == colName)
                {
                    return cp;
                }
            }
            throw new Exception("No properties for column: " + colName);
        }

        public int GetPropertiesIndex(string colName)
        {
            // Same search as GetProperties, but it returns -1 instead of throwing.
            for (int i = 0; i < m_columnProperties.Length; i++)
            {
                if (m_columnProperties[i].ColumnName == colName)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Formatuje wartość kolumny celem prawidłowego pokazanie na podglądzie raportu.
        /// </summary>
        /// <returns></returns>
        private string FormatValue(ColumnProperties col, object value)
        {
            // Formats without the rounding digit; used for barcodes and footer sums.
            return FormatValue(col, value, false);
        }

        private string FormatValue(ColumnProperties col, object value, bool showExtention)
        {
            // Precisionable columns accept only double, float, decimal or DBNull; any other type,
            // such as an int, raises an exception naming the column.
            if (col.IsPrecisionable)
            {
                string format = "N0";
                // Precision 2 gives the format N02, which .NET reads as N with two decimals;
                // precision 0 or less keeps N0.
                if (col.Precision > 0)
                    format += Math.Min(col.Precision, Int32.MaxValue).ToString();

                // The culture is cloned so the group separator can be changed for this value
                // without touching the current culture.
                var clone = (System.Globalization.CultureInfo)(System.Globalization.CultureInfo.CurrentCulture.Clone());
                if (col.ThousandSeparator == false)
                {
                    // With thousand separators off the group separator is removed, so 12345.6
                    // prints as 12345.60 at precision 2 rather than with grouping.
                    clone.NumberFormat.NumberGroupSeparator = "";
                }
                else
                {
                    var s = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
                    // A culture with no group separator falls back to a space, so grouping stays
                    // visible.
                    clone.NumberFormat.NumberGroupSeparator = string.IsNullOrEmpty(s) ? " " : s;
                }

                if (value is double)
                {
                    return ((double)value).ToString(format, clone);
                }
                else if (value is float)
                {
                    return ((float)value).ToString(format, clone);
                }
                else if (value is decimal)
                {
                    // Only decimal values can show the extra rounding digit; double and float
                    // always use the plain format.
                    if (showExtention)
                        return GenerateRoundedDecimalWithExtention((decimal)value, col.Precision);
                    else
                        return ((decimal)value).ToString(format, clone);
                }
                else if (value is DBNull)
                {
                    // A database null prints as zero at the column's precision, using the current
                    // culture.
                    return ((float)0).ToString(format);
                }
                else
                {
                    throw new Exception("Value" + value + "(" + value.GetType() + ") is neither float nor double. Col: " + col.ColumnName);
                }
            }
            else
            {
                if (value is DateTime)
                {
                    DateTime dtVal = (DateTime)value;
                    // Dates use the column's chosen style: long date, short date, month name with
                    // year, or the default DateTime text.
                    if (col.DateTimeFormat == DateTimeFormat.CzytelnyOkres)
                    {
                        return dtVal.ToLongDateString();
                    }
                    else if (col.DateTimeFormat == DateTimeFormat.Krotki)
                    {
                        return dtVal.ToShortDateString();
                    }
                    else if (col.DateTimeFormat == DateTimeFormat.Miesiac_Rok)
                    {
                        return dtVal.ToString("MMMM yyyy");
                    }
                    else
                    {
                        return dtVal.ToString();
                    }
                }
                else
                {
                    // Other values use their own ToString; DBNull gives an empty string.
                    return value.ToString();
                }
            }
        }

        private string GenerateRoundedDecimalWithExtention(decimal x, int prec)
        {
            // Isolates the first digit after the shown precision. For x 12.3456 and prec 2:
            // rounded to 12.346, times 1000 gives 12346, and modulo 10 leaves 6.
            decimal extension = decimal.Round(x, prec + 1, MidpointRounding.AwayFromZero) * ((decimal)Math.Pow(10, prec + 1));

            extension = extension % 10;

            string format = "0";
            if (prec > 0)
                format += "." + new string('0', prec + 1);

            // The value is formatted with one extra decimal and that digit is then cut off, so the
            // shown part is not rounded up: 12.3456 gives 12.346, then 12.34.
            string numberpart = x.ToString(format);

            if (prec > 0)
                numberpart = numberpart.Substring(0, numberpart.Length - 1);

            // The hidden digit is appended in brackets when it is not zero and prec is positive,
            // so the example gives 12.34(6), while 12.3404 gives plain 12.34.
            return numberpart + ((extension != 0 && prec > 0) ? "(" + ((int)extension).ToString() + ")" : "");
        }

        private Font CreateDescriptionRowFont()
        {
            // With default description settings, the table font itself is returned and must not be
            // disposed by the caller; otherwise a new font in the table's family is built from the
            // saved size, bold and italic settings.
            if (Ustawienia.ReadBool("DescRowsDefaultSettings", true))
                return m_font;

            int fontSize = Ustawienia.ReadInt("DescRowsFontSize", 10);
            bool isBold = Ustawienia.ReadBool("DescRowsIsBold", false);
            bool isItalics = Ustawienia.ReadBool("DescRowsIsItalics", false);

            FontStyle fontStyle = FontStyle.Regular;
            if (isBold) fontStyle |= FontStyle.Bold;
            if (isItalics) fontStyle |= FontStyle.Italic;

            return new Font(m_font.FontFamily, fontSize, fontStyle);
        }

        private StringAlignment GetDescriptionRowAlignment()
        {
            // Default settings align description text to the left; otherwise saved values 0, 1 and
            // 2 map to near, centre and far, and any other value falls back to near.
            if (Ustawienia.ReadBool("DescRowsDefaultSettings", true))
                return StringAlignment.Near;

            switch (Ustawienia.ReadInt("DescRowsAlign", 0))
            {
                case 0: return StringAlignment.Near;
                case 1: return StringAlignment.Center;
                case 2: return StringAlignment.Far;

                default:
                    return StringAlignment.Near;
            }
        }

        public override void Dispose()
        {
            // The font is owned by this item and nulled after disposal, so a second Dispose does
            // not dispose it again.
            base.Dispose();
            if (m_font != null)
            {
                m_font.Dispose();
                m_font = null;
            }
        }

        /// <summary>
        /// Copies this table's settings into another table item; a non-table target fails on the
        /// cast.
        /// </summary>
        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            var dest = (MIRALIOTableItem)item;
            dest.m_tableName = m_tableName;
            dest.m_headerColor = m_headerColor;
            dest.m_rowColor = m_rowColor;
            dest.m_summedWord = m_summedWord;
            dest.m_showSummedWord = m_showSummedWord;
            dest.m_bottomMargin = m_bottomMargin;
            dest.m_minRowHeight = m_minRowHeight;
            dest.HeaderBorder = HeaderBorder;
            dest.TableBorder = TableBorder;
            // The font is cloned so that each item owns its own font, because setters and Dispose
            // dispose the held font.
            if (m_font != null)
                dest.m_font = (Font)m_font.Clone();
            if (m_columnProperties != null)
            {
                // Column settings are cloned one by one, so editing the copy's columns leaves this
                // item's columns unchanged.
                dest.m_columnProperties = new ColumnProperties[m_columnProperties.Length];

                for (int i = 0; i < m_columnProperties.Length; ++i)
                {
                    dest.m_columnProperties[i] = m_columnProperties[i].Clone();
                }
            }
        }

        public override object Clone()
        {
            // A new item starts with its constructor defaults, including its own configuration
            // entry, and then receives this item's settings through CopyTo.
            var cl = new MIRALIOTableItem();
            CopyTo(cl);
            return cl;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MIRALIOTableItem))
                return false;

            var item = (MIRALIOTableItem)obj;

            // Compares the base item, name, colours, footer label, font, column settings, minimum
            // row height and both border sets; other fields, such as BottomMargin, do not take
            // part.
            if (!base.Equals(item))
                return false;
            if (item.m_tableName != m_tableName)
                return false;
            if (item.m_headerColor != m_headerColor)
                return false;
            if (item.m_rowColor != m_rowColor)
                return false;
            if (item.m_summedWord != m_summedWord)
                return false;
            if (item.m_showSummedWord != m_showSummedWord)
                return false;
            if (!ItemUtils.FontCompare(item.m_font, m_font))
                return false;
            if (!ItemUtils.ColumnPropertiesCompare(item.m_columnProperties, m_columnProperties))
                return false;
            if (item.m_minRowHeight != m_minRowHeight)
                return false;
            if (item.TableBorder != TableBorder)
                return false;
            if (item.HeaderBorder != HeaderBorder)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Uses only the base item's hash, so items that are equal here also get equal hashes
            // whenever the base hash follows the base equality.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return GetType().Name + "[" + m_tableName + "]";
        }

        /// <summary>
        /// Metoda zwraca listę nazw kolumn z zapytania (db), które będą użyte, przy rysowaniu tabeli.
        /// W trakcie rysowania używamy tylko zaznaczonych kolumn z wyjątkiem kolumn zawierających ID. Te nie powinny być wykorzystywane służą one 
        /// za zakotwiczenie w bazie dla ewentualnej funkcji drillDown.
        /// </summary>
        /// <returns></returns>
        internal List<string> GetActiveColumns()
        {
            // Lists the data columns a query must return for this table. Visible complex columns
            // add every column their body references, without duplicates; plain columns are added
            // when visible, or when their trimmed lower-case name starts or ends with id, so
            // ProductId is kept even when hidden.
            List<string> result = new List<string>();
            foreach (var col in m_columnProperties)
            {
                if (col is ComplexColumnProperties)
                {
                    // Complex
                    if (!col.Hidden)
                    {
                        foreach (var colName in GetColumnUsedInComplexColumn(col as ComplexColumnProperties))
                        {
                            if (!result.Contains(colName))
                                result.Add(colName);
                        }
                    }
                }
                else
                {
                    var incol = SqlUtils.TrimColumn(col.ColumnName.ToLower());
                    if (!col.Hidden || incol.StartsWith("id") || incol.EndsWith("id"))
                    {
                        result.Add(col.ColumnName);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rysuje krawędzie komórki zgodnie z ustawieniami obramowania nagłówka lub tabeli.
        /// </summary>
        private void DrawRectangle(Commons.GraphicsAdapters.IGraphicsAdapter graphics, Pen pen, Rectangle rect, bool isHeader, bool isTopRow, bool isBottomRow, bool isFirstColumn, bool isLastColumn)
        {
            // Chooses HeaderBorder for header cells and TableBorder for every other cell.
            if (isHeader)
            {
                DrawRectangleInternal(graphics, pen, rect, isTopRow, isBottomRow, isFirstColumn, isLastColumn, HeaderBorder);
                return;
            }
            DrawRectangleInternal(graphics, pen, rect, isTopRow, isBottomRow, isFirstColumn, isLastColumn, TableBorder);
        }

        private void DrawRectangleInternal(Commons.GraphicsAdapters.IGraphicsAdapter graphics, Pen pen, Rectangle rect, bool isTopRow, bool isBottomRow, bool isFirstColumn, bool isLastColumn, Borders borders)
        {
            // Each edge is drawn when it is an outer edge whose flag is set, or an inner edge
            // while Middle is set. For example, Top, Bottom, Left and Right without Middle give
            // only the outline of the table.
            System.Drawing.Point topLeft = rect.Location;
            System.Drawing.Point bottomRight = new System.Drawing.Point(rect.Right, rect.Bottom);
            System.Drawing.Point bottomLeft = new System.Drawing.Point(rect.Left, rect.Bottom);
            System.Drawing.Point topRight = new System.Drawing.Point(rect.Right, rect.Top);

            if ((isFirstColumn && (borders & Borders.Left) != 0) || (!isFirstColumn && (borders & Borders.Middle) != 0))
                graphics.DrawLine(pen, topLeft, bottomLeft);

            if ((isLastColumn && (borders & Borders.Right) != 0) || (!isLastColumn && (borders & Borders.Middle) != 0))
                graphics.DrawLine(pen, topRight, bottomRight);

            if ((isTopRow && (borders & Borders.Top) != 0) || (!isTopRow && (borders & Borders.Middle) != 0))
                graphics.DrawLine(pen, topLeft, topRight);

            if ((isBottomRow && (borders & Borders.Bottom) != 0) || (!isBottomRow && (borders & Borders.Middle) != 0))
                graphics.DrawLine(pen, bottomLeft, bottomRight);
        }

        #region Complex Columns
        /// <summary>
        /// Metoda zwraca tablicę zawierającą mapę kolumn użytych w danej kolumnie
        /// </summary>
        /// <param name="ccp"></param>
        /// <returns></returns>
        private List<string> GetColumnUsedInComplexColumn(ComplexColumnProperties ccp)
        {
            // A body that is empty or has no @ sign references no columns.
            List<string> result = new List<string>();
            if (Str.IsEmpty(ccp.Body) || Str.ContainsAny(ccp.Body, '@') == false)
            {
                return result;
            }
            // Matches @[name] where the name is any run of characters other than a closing
            // bracket; the class uses .NET character class subtraction. For example, @[Qty] x
            // @[Price] yields Qty and Price, in order and with repeats kept.
            Regex exp = new Regex(@"@\[(?<col>[\w\W-[\]]]+)\]");
            foreach (Match m in exp.Matches(ccp.Body))
            {
                result.Add(m.Groups["col"].Value);
            }
            return result;
        }

        /// <summary>
        /// Metoda podstawia, w miejsce kolumn użytych w złożonej kolumnie, rzeczywiste wartości dla aktualnego wiersza tabeli.
        /// 
        /// Podstawenia uzupełniana jest również mapa dla ewentualnych obiektów typu Image. Mapa ta wykorzystywana jest przy rysowaniu obrazów.
        /// </summary>
        /// <param name="ccp"></param>
        /// <param name="dictColumnNameToIndex"></param>
        /// <param name="sqRowIndex"></param>
        /// <param name="subQueryData"></param>
        /// <param name="tableIndex"></param>
        /// <returns></returns>
        private string FillComplexColumnBodyWithValues(ComplexColumnProperties ccp, Dictionary<string, int> dictColumnNameToIndex, int sqRowIndex, SubQueryData subQueryData, int tableIndex, out object imgMap)
        {
            // Fills a complex column body for one row: each referenced data column is replaced by
            // its formatted value, and each image column by a numbered key such as IMAGE_1 that
            // points to its bitmap in the returned map. For example, @[Photo] then a tab then
            // @[Name] becomes IMAGE_1, a tab and Widget.
            Dictionary<string, object> imgMapDict = new Dictionary<string, object>();
            int imgCounter = 1;
            string finalString = ccp.Body;
            foreach (string colName in GetColumnUsedInComplexColumn(ccp))
            {
                // Referenced names that are not mapped data columns stay in the text as literal
                // @[name] placeholders.
                if (dictColumnNameToIndex.ContainsKey(colName))
                {
                    ColumnProperties colProp = GetProperties(colName);
                    object finalValue = subQueryData.Tables[tableIndex].Rows[sqRowIndex][dictColumnNameToIndex[colName]];
                    // Image data is decoded into a Bitmap, a database null becomes a 1 by 1
                    // bitmap, and any other value raises an exception, as for plain image columns.
                    if (subQueryData.ColumnsTypes[dictColumnNameToIndex[colName]] == ColumnType.Image)
                    {
                        string imgIndex = "IMAGE_" + (imgCounter++).ToString();
                        // Replace swaps every occurrence of the placeholder, so one column used
                        // twice shows the same key both times.
                        finalString = finalString.Replace("@[" + colName + "]", imgIndex);
                        byte[] olefile = finalValue as byte[];
                        if (olefile != null)
                        {
                            imgMapDict[imgIndex] = new Bitmap(new MemoryStream(olefile));
                        }
                        else if (finalValue is DBNull)
                        {
                            imgMapDict[imgIndex] = new Bitmap(1, 1);
                        }
                        else
                        {
                            throw new Exception(T.R("Problem podczas rysowania tabeli. Nieobsługiwany format obrazu") + ": " + finalValue);
                        }
                    }
                    else
                    {
                        // Text values use the same formatting and rounding-digit rule as plain
                        // cells.
                        string formattedValue = FormatValue(colProp, finalValue, TemplateSettings.AllowShowRoundingsOnReports ? Ustawienia.ShowRoundingsOnReports : false);
                        finalString = finalString.Replace("@[" + colName + "]", formattedValue);
                    }
                }
            }
            imgMap = imgMapDict;
            return finalString;
        }

        /// <summary>
        /// Metoda albo oblicza albo faktycznie drukuje wartościć complexa w wierszu w postaci tabelki.
        /// 
        /// Dzięki temu złożonym kolumnom (mogącym zawierać zdjęcia) można zrobić mapę ich rzeczywistych rozmiarów na potrzeby wyznaczenia wysokości wiersza.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="text"></param>
        /// <param name="sf"></param>
        /// <param name="f"></param>
        /// <param name="brush"></param>
        /// <param name="ccp"></param>
        /// <param name="width"></param>
        /// <param name="rect"></param>
        /// <param name="print"></param>
        /// <returns></returns>
        private int PrintOrMeasureComplexColumnTableInRow(Commons.GraphicsAdapters.IGraphicsAdapter graphics, string text, StringFormat sf, Font f, Brush brush, ComplexColumnProperties ccp, int width, RectangleF rect, bool print, object objImgMap)
        {
            // Measures or draws a complex column laid out as a two-column mini table: each line of
            // the text is a row, and its first tab splits it into a left and a right cell. The
            // left cell takes the TabStop fraction of the width, and each cell loses its margins
            // on both sides.
            Dictionary<string, object> imgMap = objImgMap as Dictionary<string, object>;
            // For example, width 200, TabStop 0.3 and margin 2 give a left cell of 56 and a right
            // cell of 136.
            float columnWidth1 = ccp.TabStop * width - m_cellMargin.Width * 2;
            float columnWidth2 = (1 - ccp.TabStop) * width - m_cellMargin.Width * 2;
            // Running height starts at the top margin; each line adds its taller cell plus both
            // vertical margins, rounded up.
            float maxHeight = m_cellMargin.Height;


            Image rowspan1 = null, rowspan2 = null;


            foreach (var row in text.Split('\n'))
            {
                var col1 = row.Trim();
                var col2 = "";


                // A line with no tab goes entirely into the left cell; text after the tab is
                // trimmed into the right cell.
                var tabIndex = row.IndexOf('\t');
                if (tabIndex >= 0)
                {
                    col1 = row.Substring(0, tabIndex).Trim();
                    col2 = row.Substring(tabIndex).Trim();
                }

                float col1Height = PrintOrMeasureCCPCell(graphics, col1, sf, f, brush, ccp, imgMap, columnWidth1, print, rect, rect.X + m_cellMargin.Width, rect.Y + maxHeight);
                // The right cell starts at the TabStop position plus three margins: the left
                // cell's right margin and the right cell's left margin, plus one more margin.
                float col2Height = PrintOrMeasureCCPCell(graphics, col2, sf, f, brush, ccp, imgMap, columnWidth2, print, rect, rect.X + ccp.TabStop * width + 3 * m_cellMargin.Width, rect.Y + maxHeight);

                maxHeight += (float)Math.Ceiling(Math.Max(col1Height, col2Height) + 2 * m_cellMargin.Height);

                // With RowSpanImage set, the last image key met in each cell column is remembered,
                // and that image is drawn once at the top of its column instead of inside a line.
                var im1 = imgMap.Value(col1) as Image;
                if (im1 != null && ccp.RowSpanImage) rowspan1 = im1;
                var im2 = imgMap.Value(col2) as Image;
                if (im2 != null && ccp.RowSpanImage) rowspan2 = im2;
            }

            // A spanning image taller than the accumulated lines sets the height to the image plus
            // both margins; its width is capped at MaxImageWidth and the cell width.
            if (rowspan1 != null)
            {
                var imgSize = GetImageNormalizedSize(rowspan1, Math.Min(ccp.MaxImageWidth, (int)Math.Floor(columnWidth1)));
                if (maxHeight < imgSize.Height)
                {
                    maxHeight = imgSize.Height + 2 * m_cellMargin.Height;
                }
                if (print)
                {
                    graphics.DrawImage(rowspan1, (int)(rect.X + m_cellMargin.Width), (int)(rect.Y + m_cellMargin.Height), imgSize.Width, imgSize.Height);
                }
            }

            if (rowspan2 != null)
            {
                var imgSize = GetImageNormalizedSize(rowspan2, Math.Min(ccp.MaxImageWidth, (int)Math.Floor(columnWidth2)));
                if (maxHeight < imgSize.Height)
                {
                    maxHeight = imgSize.Height + 2 * m_cellMargin.Height;
                }

                if (print)
                {
                    graphics.DrawImage(rowspan2, (int)(rect.X + ccp.TabStop * width + 3 * m_cellMargin.Width), (int)(rect.Y + m_cellMargin.Height), imgSize.Width, imgSize.Height);
                }
            }


            // Every image in the map is handed to graphics.DisposeObject at the end of the call,
            // whether the call measured or printed.
            if (imgMap != null)
            {
                foreach (var item in imgMap.Values)
                {
                    graphics.DisposeObject((Image)item);
                }
            }

            // The height is rounded up so the row is never shorter than its contents.
            return (int)Math.Ceiling(maxHeight);
        }

        private float PrintOrMeasureCCPCell(Commons.GraphicsAdapters.IGraphicsAdapter graphics, string text, StringFormat sf, Font f, Brush brush, ComplexColumnProperties ccp, Dictionary<string, object> imgMap, float colWidth, bool print, RectangleF rect, float curX, float curY)
        {
            // A cell counts as an image only when its text is a key of the map holding an Image,
            // which is how FillComplexColumnBodyWithValues marks image positions.
            bool isImage = (imgMap != null && imgMap.ContainsKey(text) && (imgMap[text] as Image) != null);
            Image img = null;
            if (isImage)
            {
                img = imgMap[text] as Image;
            }

            SizeF size;
            // Text cells, and image keys under RowSpanImage, are measured as wrapped text; other
            // images are measured at their scaled size.
            if (!isImage || ccp.RowSpanImage)
            {
                size = graphics.MeasureString(text, f, (int)Math.Floor(colWidth), sf);
            }
            else
            {
                size = GetImageNormalizedSize(img, Math.Min(ccp.MaxImageWidth, (int)Math.Floor(colWidth)));
            }

            if (print)
            {
                RectangleF currRect = new RectangleF(curX, curY, colWidth, size.Height);
                // An inline image is centred in its cell, and text is drawn from the cell's
                // top-left corner; an image key under RowSpanImage draws nothing here, because the
                // spanning image is drawn by the caller.
                if (isImage && !ccp.RowSpanImage)
                {
                    graphics.DrawImage(img, (int)(currRect.Left + currRect.Width / 2 - size.Width / 2), (int)(currRect.Top + currRect.Height / 2 - size.Height / 2), (int)size.Width, (int)size.Height);
                }
                else if (!isImage)
                {
                    graphics.DrawString(text, f, brush, currRect, sf);
                }
            }
            // Returns the cell's height so the caller can take the taller of the two cells in the
            // line.
            return size.Height;
        }
        #endregion
    }
}
