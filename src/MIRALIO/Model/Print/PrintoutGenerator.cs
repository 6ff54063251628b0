 /*
  * Renders a list of template items to a printer, a print preview or a PDF file, taking one data
  * row at a time from a data cursor. The constructor clones the items and hooks the begin, page
  * and end print events of the shared PrinterUtils instance. The begin handler resets the counters
  * and builds the cursor, the drawing-order graph and the printing context. Each page event then
  * either draws one label by walking that graph, possibly splitting a table over several
  * sub-pages, or tiles several labels in a grid. ExportToPDF repeats the same setup and page loop
  * itself, drawing onto PdfSharp pages. Page and sub-page numbers, copy number, cursor and
  * POGState carry over from one page call to the next, so pages must be produced in order after
  * the setup.
  */
 using System;
using System.Collections.Generic;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.Utils;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.Exceptions;
using magazyn.MIRALIO.UI.GraphicsAdapters;
using System.Drawing.Printing;
using System.Drawing;
using magazyn.Logika.Exceptions;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Diagnostics;
using magazyn.Commons.GraphicsAdapters;
using magazyn.Forms.Utils;
using System.Runtime.CompilerServices;
using magazyn.Commons.Utils;

namespace magazyn.MIRALIO.Model.Print {
    internal class PrintoutGenerator : IDisposable {

        #region Zmienne składowe

        // dokument wydruku
        private PrintDocument m_document;

        // rozmiar obszaru roboczego
        private Size m_printingArea = Size.Empty;

        // plan wydruku
        private List<MIRALIOItemBase> m_itemList;

        // kontekst wydruku
        private PrintingContext m_printingContext;

        // tryb wydruku (jedna etykieta/wiele etykiet)
        private PrintingMode m_printingMode;

        // numer aktualnej strony wydruku
        private int m_pageNumber;

        // numer wewnętrzny aktualnej strony wydruku - bywa, że strony są sztucznie "dzielone" na potrzeby wypisania tabeli,
        // wtedy nie jest prawdziwym numerem strony
        private int m_subPageNumber;

        // całkowita liczba stron w wydruku
        private int m_pageCount = -1;

        // cursor danych który służy do pobierania kolejnych wartości dla listy wydruku
        private DataCursor m_dataCursor;

        // element MIRALIOPageNumberItem - o ile występuje
        private MIRALIOPageNumberItem m_pageNumberItem;

        // zarzadca MIRALIOItemConcatManager
        private ItemConcatManager m_concatMgr;

        // wysokość nagłówka
        private int m_headerHeight;

        // wysokość stopki
        private int m_footerHeight;

        // nagłówek
        private List<MIRALIOItemBase> m_headerItems = new List<MIRALIOItemBase>();

        // stopka
        private List<MIRALIOItemBase> m_footerItems = new List<MIRALIOItemBase>();

        // flaga wymuszająca zatrzymanie generowania pliku PDF
        private volatile bool m_breakPDFGeneration = false;

        /// <summary>
        /// Target path for ExportToPDF, which asserts it is non-empty and saves to it unless the
        /// shared PDF document from TemplateSettings is used.
        /// </summary>
        private string m_pdfExportFile = "";

        /// <summary>
        /// Subtracted from m_printingArea to get the usable page size and applied as a translation
        /// when drawing, in the same units as the area (hundredths of an inch, judging by the
        /// division by 100 in ExportToPDF).
        /// </summary>
        private Margins m_margins = new Margins(0, 0, 0, 0);

        // graf zależności wyspółrzędnych Y
        PrintingOrderGraph m_printingOrderGraph;

        // stan algorytmu TraversePOG
        POGState m_pogState = null;

        /// <summary>
        /// GeneratePrintPreview, Print and ExportToPDF branch on its MultipleTemplates,
        /// HasMoreTemplates and UseCommonPdfDocument flags.
        /// </summary>
        TemplateSettings m_templateSettings = new TemplateSettings();

        #endregion Zmienne składowe

        #region Właściwości

        /// <summary>
        /// The backing field is volatile so a value set from another thread is seen by the page
        /// loop in ExportToPDF, which tests it before every page and skips saving the file when it
        /// is true.
        /// </summary>
        public bool BreakPDFGeneration{
            set { m_breakPDFGeneration = value; }
            get { return m_breakPDFGeneration; }
        }

        /// <summary>
        /// Must be non-empty before ExportToPDF is called.
        /// </summary>
        public string PdfExportFile {
            set { m_pdfExportFile = value; }
            get { return m_pdfExportFile; }
        }

        /// <summary>
        /// GeneratePrintPreview and Print read its members without a null check, so they need a
        /// non-null value.
        /// </summary>
        public TemplateSettings TemplateSettings { 
            get {
                return m_templateSettings;
            } set {
                m_templateSettings = value;
            }
        }

        #endregion

        #region Zdarzenia

        /// <summary>
        /// Zdarzenie przekazywane do okna podglądu wydruku, obsługujące eksport do PDF'a.
        /// </summary>
        public event EventHandler<EventArgs> PrintToPDFEventHandler = null;

        #endregion Zdarzenia

        #region Metody

        /// <summary>
        /// Each item is cloned and has change notification suspended before it is added, so the
        /// values, positions and removals made while printing land on these copies and not on the
        /// caller's items. Null itemList throws ArgumentNullException.
        /// </summary>
        public PrintoutGenerator(List<MIRALIOItemBase> itemList, Size printingArea, PrintingMode printingMode, ItemConcatManager mgr, Margins margins) {
            if (itemList == null) {
                throw new ArgumentNullException("itemList");
            }
            
            m_itemList = new List<MIRALIOItemBase>();

            foreach (MIRALIOItemBase item in itemList) {
                MIRALIOItemBase clone = (MIRALIOItemBase)item.Clone();
                clone.SuspendItemChangeNotification();
                m_itemList.Add(clone);
            }

            // The concat manager is cloned with the copied list rather than the caller's, so its
            // later CalculateDistances, UpdateItemsPositions and Restore calls are made against
            // this generator's copies.
            m_concatMgr = mgr.Clone(m_itemList);
            m_printingArea = printingArea;
            m_margins = margins;
            m_printingMode = printingMode;

            // rejestracja zdarzeń drukowania na instancji PrinterUtils
            PrinterUtils.Instance.AddPrintEventHandler(OnPrintPageEventHandler);
            // The begin and end handlers bracket every pass: begin rebuilds all per-job state, end
            // restores the concat manager and reports collected warnings.
            PrinterUtils.Instance.AddBeginPrintEventHandler(OnBeginPrintEventHandler);
            PrinterUtils.Instance.AddEndPrintEventHandler(OnEndPrintEventHandler);
        }

        // //////////////////////////
        // OBSŁUGA WYDRUKU ETYKIETY
        // //////////////////////////

        public void GeneratePrintPreview(string printerName, string paperName) {
            // In multiple-template mode each call renders one template into a PrintDocument shared
            // through TemplateSettings and appends its pages to PreviewPages; the dialog opens
            // only on the call where HasMoreTemplates is false and shows all gathered pages. In
            // single mode a fresh document is fetched and the dialog renders it through the print
            // events. Exceptions are shown in a message box, not rethrown.
            try {
                if (m_templateSettings.MultipleTemplates) {
                    // The shared document is created once, on the first template, and its original
                    // print controller kept so the finally block can put it back after the last
                    // one.
                    if (m_templateSettings.Document == null) {
                        m_templateSettings.Document = PrinterUtils.Instance.GetPrintDocument(printerName, paperName);
                        m_templateSettings.SavedPrintController = m_templateSettings.Document.PrintController;
                    }

                    m_document = m_templateSettings.Document;
                    m_document.DefaultPageSettings.Margins = m_margins;
                    // Each template into a preview controller of its own, its pages gathered: Mono's drops
                    // the pages it holds at each Print().
                    m_templateSettings.Document.PrintController = new PreviewPrintController();
                    // Print raises the begin, page and end handlers registered in the constructor,
                    // so this template's pages are drawn here, before any dialog exists.
                    m_templateSettings.Document.Print();
                    m_templateSettings.PreviewPages.AddRange(((PreviewPrintController)m_templateSettings.Document.PrintController).GetPreviewPageInfo());
                } else {
                    m_document = PrinterUtils.Instance.GetPrintDocument(printerName, paperName);
                    m_document.DefaultPageSettings.Margins = m_margins;
                }

                // True in single mode, or on the last template in multiple mode; earlier templates
                // only add pages.
                if (!m_templateSettings.MultipleTemplates || m_templateSettings.MultipleTemplates && !m_templateSettings.HasMoreTemplates) {
                    // uruchomienie dialogu, który wyświetla podgląd stron wydruku
                    magazyn.Controls.CoolPrintPreview.CoolPrintPreviewDialog dialog = new magazyn.Controls.CoolPrintPreview.CoolPrintPreviewDialog(m_document);

                    if (m_templateSettings.MultipleTemplates) {
                        // Pages were already rendered template by template, so the dialog is
                        // handed them directly instead of rendering the document itself.
                        dialog.OmitRenderingOnDocument = true;
                        dialog.RenderedPages = m_templateSettings.PreviewPages.ToArray();
                    }

                    // The PDF button appears only when something subscribed to
                    // PrintToPDFEventHandler; those subscribers are passed on to the dialog.
                    if (PrintToPDFEventHandler != null) {
                        dialog.ShowPDFButton = true;
                        dialog.PrintToPDFEventHandler += PrintToPDFEventHandler;
                    }

                    dialog.AllowMargins = false;
                    dialog.ShowDialog();
                    dialog.Dispose();
                    GC.Collect();
                }
            } catch (Exception exc) {
                Trace.TraceError("GeneratePrintPreview: Wyjątek podczas tworzenia podglądu wydruku: " + exc);
                MsgBox.ShowError(exc, "Wystąpił nieoczekiwany wyjątek podczas tworzenia podglądu wydruku: @1", exc.Message);
            } finally {
                // Only after the last template is the shared document's saved controller put back;
                // earlier calls leave the preview controller in place for the next template.
                if (m_templateSettings.MultipleTemplates && !m_templateSettings.HasMoreTemplates && m_templateSettings.SavedPrintController != null) {
                    m_templateSettings.Document.PrintController = m_templateSettings.SavedPrintController;
                }
            }
        }

        /// <summary>
        /// Sends the document to a printer after the user confirms the print dialog; nothing prints
        /// on Cancel. Page ranges, selection and current page are turned off, so only the whole job
        /// is offered. Composite templates are refused, and any exception from that or from
        /// printing is caught below and shown.
        /// </summary>
        public void Print(string printerName, string paperName) {
            try {
                if (m_templateSettings.MultipleTemplates) {
                    ExceptionHelper.ThrowLMExceptionSoft(T.R("Wydruk szablonów złożonych nie jest obsługiwany."));
                } else {
                    m_document = PrinterUtils.Instance.GetPrintDocument(printerName, paperName);
                    m_document.DefaultPageSettings.Margins = m_margins;
                    using (System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog()) {
                        printDialog.AllowSomePages = false;
                        printDialog.AllowSelection = false;
                        printDialog.AllowCurrentPage = false;
                        printDialog.UseEXDialog = true;
                        printDialog.Document = m_document;

                        if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                            m_document.Print();
                        }
                    }
                }

                GC.Collect();
            } catch (Exception exc) {
                Trace.TraceError("GeneratePrintPreview: Wyjątek podczas drukowania: " + exc);
                MsgBox.ShowError(exc, "Wystąpił nieoczekiwany wyjątek podczas drukowania: @1", exc.Message);
            }
        }

        /// <summary>
        /// Runs once at the start of every print or preview pass, before any page, so a preview
        /// followed by a print each start from page 1 with a new cursor, graph and context. Setting
        /// args.Cancel stops the job before any page when the user does not confirm the parameter
        /// dialog.
        /// </summary>
        private void OnBeginPrintEventHandler(object sender, PrintEventArgs args) {
            // rozpoczęcie formatowania/drukowania dokumentu czyli wyrenderowania strony/stron
            m_pageNumber = 1;
            m_subPageNumber = 1;

            // On a printer the origin sits at the margins; in preview it stays at the paper corner
            // and OnPrintPageEventHandler translates by the margins, so margins are applied
            // exactly once either way.
            if (args.PrintAction == PrintAction.PrintToPrinter) {
                m_document.OriginAtMargins = true;
            } else {
                m_document.OriginAtMargins = false;
            }

            // wygeneruj odpowiedni kursor danych
            m_dataCursor = DataManager.Instance.GenerateDataCursor(m_printingMode);

            m_pageNumberItem = null;
            m_pogState = new POGState();
            m_printingOrderGraph = new PrintingOrderGraph(m_itemList, m_concatMgr);
            Trace.TraceInformation("Graf Hierarchii Rysowania: " + m_printingOrderGraph.ToString());

            m_printingContext = new PrintingContext();
            m_printingContext.IsPrintMode = true;
            m_printingContext.CopyNumber = 1;
            m_printingContext.CopyCount = m_printingMode.CopyCount;
            m_printingContext.PageNumber = 1;
            // Usable page size: an area of 827 x 1169 with margins of 20 on every side gives 787 x
            // 1129.
            m_printingContext.PageSize = new Size(m_printingArea.Width - m_margins.Left - m_margins.Right, 
                                                  m_printingArea.Height - m_margins.Top - m_margins.Bottom);
            m_printingContext.IsTablePresent = false;
            m_printingContext.PrintAction = args.PrintAction;

            // VerticalMargin only grows: the bottom margin replaces it only when it is larger than
            // the context's current value.
            if (m_margins.Bottom > m_printingContext.VerticalMargin) {
                m_printingContext.VerticalMargin = m_margins.Bottom;
            }

            // Cleared so the end handler reports only warnings from this pass.
            ErrorLog.Instance.Clear();

            // Must follow the creation of m_printingContext, since PreprocessItems sets
            // IsTablePresent on it and may show the parameter dialog.
            if (!PreprocessItems()) {
                args.Cancel = true;
                return;
            }

            // With a table, pages split unpredictably, so PageCount takes m_pageCount, the
            // sub-page count of the last finished label (-1 before any label has been drawn).
            // Without one there is one page per data row.
            if (m_printingContext.IsTablePresent) {
                m_printingContext.PageCount = m_pageCount;
            } else {
                m_printingContext.PageCount = m_dataCursor.GetRowsCount();
            }
            
            m_concatMgr.CalculateDistances();
            
            // Needs PageSize and VerticalMargin set above.
            PrepareHeaderAndFooter();
        }

        /// <summary>
        /// Only in single-label mode are header and footer items collected; in every other mode
        /// both lists stay empty and both band heights equal VerticalMargin. Throws when an item is
        /// both header and footer, when a table or page number is in the header, a table is in the
        /// footer, or an item lies in the wrong half of the page.
        /// </summary>
        private void PrepareHeaderAndFooter() {
            m_headerItems = new List<MIRALIOItemBase>();
            m_footerItems = new List<MIRALIOItemBase>();

            int maxHeaderBottom = 0;
            int maxFooterTop = 0;

            if (m_printingMode.PrintingModeTypeProp == PrintingMode.PrintingModeType.SingleLabel) {
                foreach (MIRALIOItemBase item in m_itemList) {
                    if (item.IsHeader && item.IsFooter) {
                        throw new Exception(T.R("Ten sam element nie może być jednocześnie w nagłówku i stopce."));
                    }

                    if (item.IsHeader) {
                        if (item is MIRALIOTableItem) {
                            throw new Exception(T.R("Tabela nie może być elementem nagłówka"));
                        }

                        if (item.GetType() == typeof(MIRALIOPageNumberItem)) {
                            throw new Exception(T.R("Numer strony nie może być elementem nagłówka"));
                        }

                        // Integer half: with page height 1129 the limit is 564, so a header item
                        // with Top 565 is rejected; a footer item needs Top of at least 564.
                        if (item.Top > m_printingContext.PageSize.Height / 2) {
                            throw new Exception(T.R("Element będący częścią nagłówka musi się znajdować na górnej połowie strony wydruku."));
                        }

                        m_headerItems.Add(item);

                        if (maxHeaderBottom < item.Bottom) {
                            maxHeaderBottom = item.Bottom;
                        }
                    } else if (item.IsFooter) {
                        if (item is MIRALIOTableItem) {
                            throw new Exception(T.R("Tabela nie może być elementem stopki."));
                        }

                        if (item.Top < m_printingContext.PageSize.Height / 2) {
                            throw new Exception(T.R("Element będący częścią stopki musi się znajdować w dolnej połowie strony wydruku."));
                        }

                        m_footerItems.Add(item);

                        // The footer band is measured from an item's top down to the page bottom,
                        // and the highest footer item wins: Top 1000 on a 1129 page gives 129.
                        if (maxFooterTop < m_printingContext.PageSize.Height - item.Top) {
                            maxFooterTop = m_printingContext.PageSize.Height - item.Top;
                        }
                    }
                }
            }

            // Both bands include VerticalMargin: a header bottom of 120 with margin 20 gives 140.
            // TraversePOG uses the header height as the first Y on continuation pages and the
            // footer height to cut the drawable area.
            m_headerHeight = maxHeaderBottom + m_printingContext.VerticalMargin;
            m_footerHeight = maxFooterTop + m_printingContext.VerticalMargin;
        }

        /// <summary>
        /// Draws one page per event and sets args.HasMorePages to request the next. In single-label
        /// mode, drawing goes through an OrderedGraphics wrapper built over the item list, and
        /// ExecuteDrawing is called once the page's items have been drawn to it. Any exception ends
        /// the job after an error box.
        /// </summary>
        private void OnPrintPageEventHandler(object sender, PrintPageEventArgs args) {
            try {
                // Mono's printer graphics (PostScript, reporting an empty visible area) lays out text in points
                // whatever the page unit, and lines and images in the page unit (1/100 inch): both in points
                // scaled by 72/100, the page fits the paper as in the preview.
                if (args.Graphics.VisibleClipBounds.IsEmpty) {
                    args.Graphics.PageUnit = GraphicsUnit.Point;
                    args.Graphics.ScaleTransform(0.72f, 0.72f);
                }
                IGraphicsAdapter graphics = new GraphicsAdapter(args.Graphics);

                // Seeded from the event args; the drawing methods raise it when another page is
                // needed.
                graphics.HasMorePages = args.HasMorePages;

                if (m_printingContext.PrintAction == PrintAction.PrintToPreview) {
                    // obsługa marginesów w podglądzie wydruku - przy drukowaniu do drukarki działa domyślnie
                    graphics.TranslateTransform(m_margins.Left, m_margins.Top);
                }

                if (m_printingMode.PrintingModeTypeProp == PrintingMode.PrintingModeType.SingleLabel) {
                    // wypisz strony wydruku na podstawie kursora danych
                    IGraphicsAdapter outGraphics = new OrderedGraphics(graphics, m_itemList);

                    PrintSingleLabelOnPage(ref outGraphics);

                    Trace.TraceInformation("ExecuteDrawing started...");
                    ((OrderedGraphics)outGraphics).ExecuteDrawing();
                    Trace.TraceInformation("ExecuteDrawing done!");

                    // In CopyLast mode copies repeat the whole run: once the cursor is exhausted
                    // and copies remain, the copy number rises, counters reset and a new cursor
                    // starts again from the first row. With CopyCount 3 and rows A, B the pages
                    // are A, B, A, B, A, B.
                    if (!graphics.HasMorePages) {
                        if (this.m_printingMode.CopyCount > this.m_printingContext.CopyNumber && m_printingMode.CopyMode == CopyModes.CopyLast) {
                            this.m_printingContext.CopyNumber++;
                            m_printingContext.PageNumber = 1;
                            m_pageNumber = 1;
                            m_subPageNumber = 1;
                            m_dataCursor = DataManager.Instance.GenerateDataCursor(m_printingMode);
                            args.HasMorePages = true;
                        } else {
                            args.HasMorePages = false;
                        }
                    } else {
                        args.HasMorePages = true;
                    }
                } else {
                    PrintMultipleLabelsOnPage(ref graphics);
                    if (!graphics.HasMorePages) {
                        args.HasMorePages = false;
                    } else {
                        args.HasMorePages = true;
                    }
                }
            } catch (Exception exc) {
                args.HasMorePages = false;
                Trace.TraceError("OnPrintPageEventHandler: Wyjątek podczas tworzenia podglądu wydruku: " + exc);
                MsgBox.ShowError(exc, "Wystąpił nieoczekiwany wyjątek podczas tworzenia podglądu wydruku: @1", exc.Message);
            }
        }

        /// <summary>
        /// Restore runs after every pass so the next pass starts from the same item layout.
        /// Warnings are then shown once and cleared.
        /// </summary>
        private void OnEndPrintEventHandler(object sender, PrintEventArgs args) {

            if (m_concatMgr != null) {
                m_concatMgr.Restore();
            }

            if (!ErrorLog.Instance.IsEmpty()) {
                string warnings = ErrorLog.Instance.ToString();

                // An 800-character log is shown as its first 500 characters followed by "...".
                if (warnings.Length > 500) {
                    warnings = warnings.Substring(0, 500) + "...";
                }

                MsgBox.ShowWarning("Podczas tworzenia podglądu wydruku wystąpiły pewne problemy:\r\n @1", warnings);
                ErrorLog.Instance.Clear();
            }
        }

        /// <summary>
        /// Drukowanie wielu etykiet na stronie (grupa etykiet informacyjnych, zbiorczych itp)
        /// </summary>
        /// <param name="graphics">Obiekt Graphics</param>
        private void PrintMultipleLabelsOnPage(ref IGraphicsAdapter graphics) {
            // Lays the usable area out as Rows x Columns cells and fills them left to right, top
            // to bottom, one data row per cell. On the first page, cells numbered below StartIndex
            // stay blank: StartIndex 3 on a 2 x 3 grid skips cells 1 and 2. specialLabelCounter is
            // the 1-based cell number and is given to the items as their page number.
            int specialLabelCounter = 0;

            // wyliczanie wielkości jednej etykiety
            double oneLabelWidth = (double)(m_printingArea.Width - m_margins.Left - m_margins.Right) / (double)m_printingMode.Columns;
            // Cell sizes stay in double so rounding does not add up across the row: width 790 over
            // 3 columns is 263.33, and the cells start at 0, 263 and 526.
            double oneLabelHeight = (double)(m_printingArea.Height - m_margins.Top - m_margins.Bottom) / (double)m_printingMode.Rows;

            // The grid uses its own context instead of m_printingContext.
            PrintingContext context = new PrintingContext(1, true);
            context.Graphics = graphics;

            // wyrysowanie etykiet
            double moveX = 0;
            // Offset of the current cell from the top-left of the usable area.
            double moveY = 0;

            for (int y = 1; y <= m_printingMode.Rows; y++) {
                for (int x = 1; x <= m_printingMode.Columns; x++) {
                    specialLabelCounter++;

                    if (m_pageNumber == 1 && specialLabelCounter < m_printingMode.StartIndex) {
                        // pominięcie etykiet przed indeksem początkowym na pierwszej stronie
                        moveX += oneLabelWidth;
                    } else {
                        // Break leaves only the column loop; each remaining grid row calls
                        // MoveNext again before drawing anything.
                        if (!m_dataCursor.MoveNext()) {
                            // brak kolejnych danych - wyjście z pętli
                            break;
                        }

                        // Values are filled in for the current row before drawing; items missing a
                        // column are dropped here.
                        PrepareItems(graphics, context);

                        // Save and Restore bracket the translation and clip, so the next cell
                        // starts again from the page origin.
                        graphics.Save();

                        // The clip is in cell-local coordinates; after the translation it covers
                        // exactly the current cell, so anything an item draws past the cell edge
                        // is cut off.
                        Rectangle cr = new Rectangle(0, 0, (int)oneLabelWidth, (int)oneLabelHeight);

                        // TranslateTransform w taki sposób przekłada plan wydruku, że polecenia wydruku rysują się w poprawnych miejscach
                        graphics.TranslateTransform((int)moveX, (int)moveY);

                        // wyznaczenie obszaru ograniczającego (bounding rect 0, 0, width, height iteracji pętli): elementy rysują się tylko na tym obszarze
                        graphics.SetClip(cr);

                        // The cell number, not the sheet number, is what items see as the page
                        // number.
                        context.PageNumber = specialLabelCounter;

                        // wyrysowanie planu wydruku
                        foreach (MIRALIOItemBase item in m_itemList) {
                            // wyrysowanie elementu
                            PrintItem(item, context);
                        }

                        // przywrócenie stanu obiektu Graphics
                        graphics.Restore();

                        // etykiety rysują się w tej samej linii aż do jej wypełnienia
                        moveX += oneLabelWidth;
                    }
                }

                moveX = 0;
                moveY += oneLabelHeight;
            }

            // sprawdzenie czy istnieją jeszcze dane do wydrukowania
            if (m_dataCursor.HasMore()) {
                // istnieją jeszcze dane do wydrukowania
                graphics.HasMorePages = true;
            }

            // Counts sheets; only sheet 1 applies the StartIndex skip.
            m_pageNumber++;
        }

        /// <summary>
        /// Wypisuje na stronie wydruku jedną etykietę
        /// </summary>
        /// <param name="graphics">Obiekt Graphics</param>
        private void PrintSingleLabelOnPage(ref IGraphicsAdapter graphics) {
            // A new label starts when m_pogState holds no pending items. The cursor then advances,
            // always in CopyLast mode and otherwise only for the first copy, so further copies
            // repeat the same row. The header and footer are drawn and the graph is walked from
            // its top items. When the previous page left items pending, the same row continues
            // from their saved positions and table row indexes. The method ends by deciding
            // whether another page follows and updating the counters.
            Trace.TraceInformation("PrintSingleLabelOnPage started...");

            if (m_pogState == null || m_pogState.Items.Count == 0) {
                // przejdź do następnego wiersza i sprawdź czy dane są dostępne do wydrukowania
                if (m_printingMode.CopyMode == CopyModes.CopyLast) {
                    // An exhausted cursor ends the job with nothing drawn on this page.
                    if (!m_dataCursor.MoveNext()) {
                        graphics.HasMorePages = false;
                        return;
                    }
                } else {
                    // Copies after the first reuse the row already under the cursor.
                    if (m_printingContext.CopyNumber == 1) {
                        if (!m_dataCursor.MoveNext()) {
                            graphics.HasMorePages = false;
                            return;
                        }
                    }
                }
            }

            // uzupełnij odpowiednie Label/Value wartościami pobranymi z kursora danych
            PrepareItems(graphics, m_printingContext);

            // zaktualizuj kontekst wyrysowania
            m_printingContext.Graphics = graphics;

            // jeżeli istnieje element numeru strony - wyrysuj go
            if (m_pageNumberItem != null) {
                // The page number item is drawn on every page here, outside the graph walk,
                // because PrintItem skips that type.
                if (graphics is OrderedGraphics) {
                    ((OrderedGraphics)graphics).SetCurrentItem(m_pageNumberItem);
                }

                m_pageNumberItem.DrawItem(graphics, m_printingContext);
            }

            if (m_pogState == null || m_pogState.Items.Count == 0) {
                // Fresh label: the walk starts from the graph's top items at their designed
                // positions.
                List<MIRALIOItemBase> itemsToTraverse = m_printingOrderGraph.GetTopItems();

                // Reset before the walk, since TraversePOG appends everything that does not fit on
                // this page to the new state.
                m_pogState = new POGState();

                PrintHeaderAndFooter(m_printingContext);

                // wyrysuj graf zależności w głąb
                Trace.TraceInformation("Traversing POG started...");
                TraversePOG(itemsToTraverse, null, null, m_printingContext);
                Trace.TraceInformation("Traversing POG done!");
            } else {
                // The pending items, table row indexes and Y positions are read out before
                // m_pogState is replaced, because the walk writes the next page's leftovers into
                // the new state.
                List<MIRALIOItemBase> itemsToTraverse = m_pogState.Items;
                Dictionary<MIRALIOTableItem, int> tableIndexes = m_pogState.TableIndexes;
                Dictionary<MIRALIOItemBase, int> itemsYPositions = m_pogState.ItemsPositions;
                PrintHeaderAndFooter(m_printingContext);

                m_pogState = new POGState();

                // wyrysuj graf zależności w głąb
                Trace.TraceInformation("Traversing POG started...");
                TraversePOG(itemsToTraverse, tableIndexes, itemsYPositions, m_printingContext);
                Trace.TraceInformation("Traversing POG done!");
            }

            // Pending items mean the label continues on another page; m_subPageNumber counts that
            // label's pages.
            if (m_pogState.Items.Count != 0) {
                m_subPageNumber++;
                graphics.HasMorePages = true;
            } else {
                // wszystkie elementy zostały wyrysowane

                // reset liczników obiektów używanych dla algorytmu TraverseGraph
                m_printingOrderGraph.ResetCounters();

                // The finished label's page count, used as PageCount by the next begin-print pass
                // when a table is present.
                m_pageCount = m_subPageNumber;

                // CopyLast moves to the next row; its copies are added by the callers once the
                // cursor is exhausted.
                if (m_printingMode.CopyMode == CopyModes.CopyLast) {
                    // drukuj nową stronę wydruku, zerowanie numerka sub-strony wydruku

                    m_subPageNumber = 1;
                    m_pageNumber++;

                    if (m_dataCursor.HasMore()) {
                        graphics.HasMorePages = true;
                    }
                } else {
                    // najpierw wszystkie kopie bieżącego wiersza, następnie kolejny wiersz wyniku

                    if (m_printingMode.CopyCount > m_printingContext.CopyNumber) {
                        // wydrukuj kolejną kopię; numer sub-strony wróć do ustawień początkowych
                        m_printingContext.CopyNumber++;
                        // All copies of one row come before the next row: with CopyCount 2 and
                        // rows A, B the pages are A, A, B, B.
                        m_subPageNumber = 1;
                        graphics.HasMorePages = true;
                    } else if (m_dataCursor.HasMore()) {
                        m_printingContext.CopyNumber = 1;
                        m_pageNumber++;
                        m_subPageNumber = 1;
                        graphics.HasMorePages = true;
                    } else {
                        // wszystko zostało wydrukowane
                        graphics.HasMorePages = false;
                    }
                }
            }

            // With a table the page number restarts for every label and counts its sub-pages;
            // otherwise it is the label (row) number.
            if (m_printingContext.IsTablePresent) {
                m_printingContext.PageNumber = m_subPageNumber;
            } else {
                m_printingContext.PageNumber = m_pageNumber;
            }

            Trace.TraceInformation("PrintSingleLabelOnPage done!");
        }

        /// <summary>
        /// Header and footer items are drawn at their designed positions on every page,
        /// continuation pages included, before the graph walk; TraversePOG does not draw them
        /// again.
        /// </summary>
        private void PrintHeaderAndFooter(PrintingContext context) {
            foreach (var item in m_headerItems) {
                PrintItem(item, context);
            }

            foreach (var item in m_footerItems) {
                PrintItem(item, context);
            }
        }

        /// <summary>
        /// Uzupełnij odpowiednie Label/Value wartościami pobranymi z kursora danych
        /// </summary>
        /// <param name="graphics">Obiekt Graphics</param>
        private void PrepareItems(IGraphicsAdapter graphics, PrintingContext context) {
            // Each item type gets its value from the current row: formatted text, image bytes (or
            // null), a unit-sum text for the row index, or a GS1 data string. Only text and image
            // columns call PrepareItem. An item whose lookup throws MIRALIONoItemException is
            // removed from m_itemList for the rest of this generator's life, not just for this
            // row. Removal waits until after the loop, since changing a list inside its own
            // foreach throws.
            var itemsToRemove = new List<MIRALIOItemBase>();

            // uzupełnij odpowiednie Label/Value wartościami pobranymi z kursora danych
            foreach (MIRALIOItemBase item in m_itemList) {
                try {
                    if (item is MIRALIOTextColumnItem) {
                        var textItem = (MIRALIOTextColumnItem)item;
                        textItem.Value = textItem.GetFormattedValue(m_dataCursor.GetValue(textItem.ColumnName));
                        item.PrepareItem(graphics, context);
                    } else if (item is MIRALIOImageColumnItem) {
                        var imageItem = (MIRALIOImageColumnItem)item;
                        object imageData = m_dataCursor.GetValue(imageItem.ColumnName);

                        // Image columns must hold a byte array or DBNull; anything else fails the
                        // assertion and is treated as no image.
                        System.Diagnostics.Trace.Assert(imageData is byte[] || imageData is DBNull, "obraz nie jest typu Byte[] ani DBNull");

                        if (imageData is byte[]) {
                            imageItem.ImageData = (byte[])imageData;
                        } else {
                            imageItem.ImageData = null;
                        }

                        item.PrepareItem(graphics, context);
                    } else if (item as MIRALIOUnitSum != null) {
                        ((MIRALIOUnitSum)item).Value = ((MIRALIOUnitSum)item).Label = DataManager.Instance.GetUnitSumText(m_dataCursor.RowIndex, ((MIRALIOUnitSum)item).Precision);
                    } else if (item is MIRALIOGs1Item) {
                        ((MIRALIOGs1Item)item).Value = ((MIRALIOGs1Item)item).GenerateGs1LabelDataString(m_dataCursor);
                    }
                } catch (MIRALIONoItemException exc) {
                    Trace.TraceWarning("Brak wartości dla kolumny " + exc.Column + ". Usuwam element z listy...");
                    itemsToRemove.Add(item);
                }
            }

            foreach (var item in itemsToRemove) {
                m_itemList.Remove(item);
            }

            // The concat manager updates positions only after every item has its new value.
            m_concatMgr.UpdateItemsPositions();
        }

        /// <summary>
        /// Tags the item on an OrderedGraphics target before drawing. Page number items are skipped
        /// because PrintSingleLabelOnPage draws that item itself. A failing item is logged to
        /// ErrorLog and drawn as an empty item, so one bad item does not stop the page.
        /// </summary>
        private void PrintItem(MIRALIOItemBase item, PrintingContext context) {
            try {
                if (context.Graphics is OrderedGraphics) {
                    ((OrderedGraphics)context.Graphics).SetCurrentItem(item);
                }

                // wydrukowanie elementu
                if (item.GetType() != typeof(MIRALIOPageNumberItem)) {
                    item.DrawItem(context.Graphics, context);
                }
            } catch (Exception exc) {
                Trace.TraceWarning("Wyjątek podczas rysowania elementu [" + item.ToString() + "]: " + exc);
                ErrorLog.Instance.Add(T.R("Wyjątek podczas rysowania elementu") + " [" + item.ToString() + "]: " + exc.Message);

                item.DrawEmptyItem(context.Graphics);
            }
        }

        /// <summary>
        /// Walks the order graph depth first. An item's Y is its designed Y unless
        /// verticalPositions gives a shifted one. Tables draw rows down to the line above the
        /// footer band; a table that does not finish is saved in m_pogState with its next row index
        /// and a start just below the header, and its successors are not visited on this page.
        /// Other items that would cross the footer line are deferred to the next page when a table
        /// exists. After each item its actual bottom goes into ItemBottomMap, and each successor's
        /// Y is computed from it.
        /// </summary>
        private void TraversePOG(List<MIRALIOItemBase> items, Dictionary<MIRALIOTableItem, int> tableIndexes, Dictionary<MIRALIOItemBase, int> verticalPositions, PrintingContext context) {
            foreach (MIRALIOItemBase item in items) {
                int currentItemYPosition = item.Point.Y;

                if (verticalPositions != null && verticalPositions.ContainsKey(item)) {
                    currentItemYPosition = verticalPositions[item];
                }

                int pozy = currentItemYPosition;
                // Starts as the designed bottom; replaced below by the bottom actually reached.
                int bottom = item.Point.Y + item.ItemSize.Height;

                if (item is MIRALIOTableItem) {
                    MIRALIOTableItem tableItem = (MIRALIOTableItem)item;
                    int tableIndex = 0;

                    if (tableIndexes != null && tableIndexes.ContainsKey(tableItem)) {
                        tableIndex = tableIndexes[tableItem];
                    }

                    if (context.Graphics is OrderedGraphics) {
                        ((OrderedGraphics)context.Graphics).SetCurrentItem(tableItem);
                    }

                    int previousTableIndex = tableIndex;

                    // DrawTable receives the Y limit above the footer band and updates the Y
                    // position and row index through ref; a false result is treated as a table
                    // that must continue on another page.
                    if (!tableItem.DrawTable(context.Graphics, ref currentItemYPosition, ref tableIndex, m_dataCursor.RowIndex, context.PageSize.Height - m_footerHeight)) {
                        // If no row was drawn and the table already started at or above the header
                        // line, a row cannot fit even on a fresh page, so the job stops instead of
                        // producing empty pages. The message shows the row as tableIndex + 1,
                        // counted from 1.
                        if (previousTableIndex == tableIndex &&
                            currentItemYPosition <= m_headerHeight) {
                            throw new Exception(string.Format(T.R("Wiersz nr {0} nie mieści się na jednej stronie wydruku."), tableIndex + 1));
                        }

                        m_pogState.TableIndexes[tableItem] = tableIndex;
                        // The continuation resumes directly below the header band on the next
                        // page.
                        m_pogState.ItemsPositions[tableItem] = m_headerHeight;
                        m_pogState.Items.Add(tableItem);

                        // Skips both the bottom entry and the successors, which are reached again
                        // when the table is walked on a later page.
                        continue;
                    } else {
                        // A finished table ends where its last row ended, not at its designed
                        // height.
                        bottom = currentItemYPosition;
                    }

                    m_printingOrderGraph.ItemBottomMap[item] = bottom;
                } else {
                    // Page number, header and footer items are not drawn here but still record a
                    // bottom, so their successors can be placed.
                    if (item.GetType() != typeof(MIRALIOPageNumberItem) && !item.IsHeader && !item.IsFooter) {
                        if (currentItemYPosition + item.ItemSize.Height > context.PageSize.Height - m_footerHeight) {
                            // Deferral happens only when a table exists and the item, plus the
                            // vertical margin, fits above the footer line. Otherwise the item is
                            // drawn here even if it crosses the footer line.
                            if (item.ItemSize.Height + context.VerticalMargin < context.PageSize.Height - m_footerHeight && m_printingContext.IsTablePresent) {
                                // item can be drawn, but not in this part
                                m_pogState.Items.Add(item);

                                // Y is carried onto the next page by subtracting the page height
                                // and adding the header band, then raised to at least the header
                                // line: with page 1129 and header 140, Y 1150 becomes 161 and Y
                                // 1000 becomes 140.
                                int pos = currentItemYPosition - context.PageSize.Height + m_headerHeight;
                                
                                if (pos < m_headerHeight) {
                                    pos = m_headerHeight;
                                }

                                m_pogState.ItemsPositions[item] = pos;

                                continue;
                            }
                        }

                        // The item is moved to its computed Y only while it is drawn and then put
                        // back, so its designed position stays available for the next label and
                        // for the gap arithmetic below.
                        Point point = item.Point;

                        item.Point = new Point(point.X, currentItemYPosition);
                        PrintItem(item, context);
                        item.Point = point;
                    }

                    // The bottom uses the actual Y, so later items shift by as much as this one
                    // moved.
                    bottom = currentItemYPosition + item.ItemSize.Height;
                    m_printingOrderGraph.ItemBottomMap[item] = bottom;
                }

                List<MIRALIOItemBase> nextItems = m_printingOrderGraph.GetNextItems(item);

                Dictionary<MIRALIOItemBase, int> verticalPositionsForNextItems = new Dictionary<MIRALIOItemBase, int>();

                foreach (MIRALIOItemBase nextItem in nextItems) {
                    // A successor is placed from the predecessor chosen by
                    // GetLowestItemFromPreviousList, or from the current item if none is returned.
                    MIRALIOItemBase previousItemOnList = m_printingOrderGraph.GetLowestItemFromPreviousList(nextItem, currentItemYPosition);

                    if (previousItemOnList == null) {
                        previousItemOnList = item;
                    }

                    // Successor Y is the predecessor's actual bottom plus their designed gap: a
                    // predecessor designed at Y 100 with height 50 and a successor at Y 170 give a
                    // gap of 20, so if the predecessor really ended at 400 the successor goes to
                    // 420.
                    verticalPositionsForNextItems.Add(nextItem, m_printingOrderGraph.ItemBottomMap[previousItemOnList]
                                                               + nextItem.Point.Y
                                                               - previousItemOnList.Point.Y
                                                               - previousItemOnList.ItemSize.Height);
                }

                Trace.TraceInformation(" --> DRAWN: " + item.ToString() + " POZ: " + pozy + "; BOTTOM: " + bottom);
                TraversePOG(nextItems, tableIndexes, verticalPositionsForNextItems, context);
            }
        }

        // //////////////////////////
        // OBSŁUGA WYDRUKU DO PLIKU
        // //////////////////////////

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ExportToPDF() {
            // Synchronized on the instance, like Dispose, so calls on the same generator run one
            // at a time. Repeats the begin-print setup and page loop, adding one PdfPage per
            // iteration until no pages remain, an exception occurs, or m_breakPDFGeneration is
            // set. Here PageSize is the whole printing area, not the area minus margins.
            System.Diagnostics.Trace.Assert(!string.IsNullOrEmpty(m_pdfExportFile), "niewłaściwa nazwa pliku");

            // potrzebne do poprawnej pracy progressbara
            if(!DataManager.Instance.AllDataLoaded) {
                // All data is loaded first, so the progress values based on the QueryData row
                // count cover the whole result.
                Trace.TraceInformation("ExportToPDF: Ładuję dane z bazy...");
                DataManager.Instance.LoadAllData();        
            }

            // Cleared at the start so a cancel from an earlier run does not stop this one.
            m_breakPDFGeneration = false;

            m_pageNumber = 1;
            m_subPageNumber = 1;

            m_dataCursor = DataManager.Instance.GenerateDataCursor(m_printingMode);

            m_pageNumberItem = null;
            m_pogState = new POGState();
            m_printingOrderGraph = new PrintingOrderGraph(m_itemList, m_concatMgr);
            Trace.TraceInformation("Graf Hierarchii Rysowania: " + m_printingOrderGraph.ToString());

            m_printingContext = new PrintingContext();
            m_printingContext.IsPrintMode = true;
            m_printingContext.PageNumber = 1;
            m_printingContext.PageSize = this.m_printingArea;
            m_printingContext.IsTablePresent = false;

            m_printingContext.CopyNumber = 1;
            m_printingContext.CopyCount = m_printingMode.CopyCount;

            ErrorLog.Instance.Clear();

            m_concatMgr.CalculateDistances();
            PrepareHeaderAndFooter();

            // A cancelled parameter dialog raises the break flag, so callers see through
            // BreakPDFGeneration that no file was produced.
            if (!PreprocessItems()) {
                m_breakPDFGeneration = true;
                return;
            }
            
            bool hasMorePages = true;
            PdfDocument file;

            // With UseCommonPdfDocument, pages are appended to the document held by
            // TemplateSettings and nothing is saved here; otherwise a new document is saved to
            // m_pdfExportFile.
            if (this.TemplateSettings != null && this.TemplateSettings.UseCommonPdfDocument) {
                file = this.TemplateSettings.PdfDocument;
            } else {
                file = new PdfDocument();
            }

            while (hasMorePages && !m_breakPDFGeneration) {
                try {
                    // dodaj nową stronę
                    PdfPage page = file.AddPage();

                    // The printing area is in hundredths of an inch: width 827 becomes 8.27
                    // inches.
                    page.Width = new XUnit(m_printingArea.Width / 100d, XGraphicsUnit.Inch);
                    page.Height = new XUnit(m_printingArea.Height / 100d, XGraphicsUnit.Inch);

                    // stwórz kontekst graficzny z uwzględnieniem marginesów
                    IGraphicsAdapter graphics = new XGraphicsAdapter(XGraphics.FromPdfPage(page));

                    // A PDF page has no printer origin at the margins, so they are applied by
                    // translation, as in preview.
                    graphics.TranslateTransform(m_margins.Left, m_margins.Top);

                    if (this.m_printingMode.PrintingModeTypeProp == PrintingMode.PrintingModeType.SingleLabel) {
                        // wypisz strony wydruku na podstawie kursora danych
                        IGraphicsAdapter outGraphics = new OrderedGraphics(graphics, m_itemList);

                        PrintSingleLabelOnPage(ref outGraphics);

                        ((OrderedGraphics)outGraphics).ExecuteDrawing();

                        if (!graphics.HasMorePages) {
                            // Once the cursor is exhausted, remaining copies repeat the run from
                            // the first row with a new cursor; in the other copy mode
                            // PrintSingleLabelOnPage has already used every copy per row, so the
                            // condition is false by then.
                            if (this.m_printingMode.CopyCount > this.m_printingContext.CopyNumber) {
                                this.m_printingContext.CopyNumber++;
                                m_printingContext.PageNumber = 1;
                                m_pageNumber = 1;
                                m_subPageNumber = 1;
                                m_dataCursor = DataManager.Instance.GenerateDataCursor(m_printingMode);
                                hasMorePages = true;
                            } else {
                                hasMorePages = false;
                            }
                        } else {
                            hasMorePages = true;
                        }
                    } else {
                        PrintMultipleLabelsOnPage(ref graphics);
                        hasMorePages = graphics.HasMorePages;
                    }
                } catch (Exception exc) {
                    // An exception ends the loop; the pages made so far are still saved unless the
                    // export was cancelled.
                    hasMorePages = false;
                    Trace.TraceError("ExportToPDF: Wyjątek podczas eksportowania do pliku PDF: " + exc);
                    MsgBox.ShowError(exc, "Wystąpił problem podczas eksportowania do pliku PDF: @1", exc.Message);
                }
            }

            // Restore runs once after all pages, as the end-print handler does for printing.
            m_concatMgr.Restore();
            GC.Collect();

            // A cancelled export saves nothing and shows no warnings.
            if (m_breakPDFGeneration) {
                Trace.TraceInformation("ExportToPDF: PDF generation canceled");
                return;
            }

            try {
                if (!this.TemplateSettings.UseCommonPdfDocument) {
                    file.Save(m_pdfExportFile);
                }
            } catch (Exception exc) {
                hasMorePages = false;
                Trace.TraceError("ExportToPDF: Wyjątek podczas zapisywania pliku PDF: " + exc);
                MsgBox.ShowError(exc, "Wystąpił problem podczas zapisywania pliku PDF: @1", exc.Message);
            }

            // Warnings are shown as in the end-print handler: at most 500 characters, then the log
            // is cleared.
            if (!ErrorLog.Instance.IsEmpty()) {
                string warnings = ErrorLog.Instance.ToString();

                if (warnings.Length > 500) {
                    warnings = warnings.Substring(0, 500) + "...";
                }

                MsgBox.ShowWarning("Podczas tworzenia podglądu wydruku wystąpiły pewne problemy:\r\n @1", warnings);
                ErrorLog.Instance.Clear();
            }
        }

        /// <summary>
        /// One pass over the items marks the context when any table exists, keeps the page number
        /// item (the last one if there are several), and collects text parameter items with a
        /// non-empty label that are not yet filled. These are asked for in a single dialog. Returns
        /// false only when that dialog is not confirmed. m_printingContext must already exist.
        /// </summary>
        private bool PreprocessItems() {
            List<MIRALIOTextParameterItem> itemsToQuery = new List<MIRALIOTextParameterItem>();

            // wyszukaj element MIRALIOPageNumberItem, aby mieć do niego dostęp przy każdej kolejnej stronie
            // zbierz parametry szablonu, które nie zostały jeszcze uzupełnione
            foreach (MIRALIOItemBase item in m_itemList) {
                if (item is MIRALIOTableItem) {
                    m_printingContext.IsTablePresent = true;
                } else if (item.GetType() == typeof(MIRALIOPageNumberItem)) {
                    m_pageNumberItem = (MIRALIOPageNumberItem)item;
                } else if (item is MIRALIOTextParameterItem && !Str.IsEmpty(((MIRALIOTextParameterItem)item).Label) && !((MIRALIOTextParameterItem)item).Filled) {
                    itemsToQuery.Add(item as MIRALIOTextParameterItem);
                }
            }

            if (itemsToQuery.Count > 0) {
                frmMultiTextInput frmMTI = new frmMultiTextInput(T.R("Uzupełnienie parametrów:"), T.R("Proszę uzupełnić parametry szablonu:"));

                foreach (MIRALIOTextParameterItem item in itemsToQuery) {
                    // Fields are keyed by trimmed lower-case label, so items labelled "Batch" and
                    // " batch " share one field and get the same value.
                    string key = item.Label.ToLower().Trim();

                    if (!frmMTI.ContainsKey(key)) {
                        frmMTI.AddField(item.Label, key);
                    }                    
                }

                if (frmMTI.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
                    return false;
                }

                foreach (MIRALIOTextParameterItem item in itemsToQuery) {
                    string key = item.Label.ToLower().Trim();

                    // Filled items keep the entered value as their label, so a later pass over the
                    // same copies does not ask again; items without a matching key stay unfilled
                    // and are asked for next time.
                    if (frmMTI.FieldKeyToValueMap.ContainsKey(key)) {
                        item.Label = frmMTI.FieldKeyToValueMap[key];
                        item.Filled = true;
                    }
                }
            }

            return true;
        }

        // //////////////////////////
        // POSTĘP EKSPORTU PDF
        // //////////////////////////

        public void CancelExportToPDFThread() {
            // Stops data loading and raises the flag the PDF loop tests before each page; a page
            // already being drawn is finished first.
            DataManager.Instance.CancelLoading();
            m_breakPDFGeneration = true;
        }

        /// <summary>
        /// Pobierz aktualną wartość progresu dla operacji PDF.
        /// Uwzględnia indeks bieżącego wiersza danych oraz numer drukowanej kopii.
        /// </summary>
        /// <returns>Wartość licznika progresu</returns>
        public int GetPDFGenerationProgressValue() {
            try {
                if (m_dataCursor != null && m_printingContext != null) {
                    // Progress is rows done over all copies: 50 rows, copy 2, row index 10 gives
                    // 10 + 50 x 1 = 60. Any exception here is logged and 0 returned.
                    return m_dataCursor.RowIndex + DataManager.Instance.QueryData.Rows.Count * (m_printingContext.CopyNumber - 1);
                }
            } catch (Exception exc) {
                Trace.TraceWarning("Wyjątek (ignoruję): " + exc);
            }

            return 0;
        }

        /// <summary>
        /// Pobierz wartość maksymalną progresu: liczba wierszy danych pomnożona przez liczbę kopii.
        /// </summary>
        /// <returns>Maksymalna wartość progresu</returns>
        public int GetPDFGenerationMaxProgressValue() {
            try {
                // With 50 rows and 3 copies the maximum is 150; a failure yields 0.
                return DataManager.Instance.QueryData.Rows.Count * m_printingMode.CopyCount;
            } catch (Exception exc) {
                Trace.TraceWarning("Nie udało się pobrać maksymalnej wartości progresu. Przyjmuję 0. Wyjątek: " + exc);
                return 0;
            }
        }

        /// <summary>
        /// Synchronized on the instance, so it waits for a running ExportToPDF on the same
        /// generator. Disposes the cloned items and drops the list, so a second call does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Dispose() {
            if (m_itemList != null) {
                foreach (MIRALIOItemBase item in m_itemList) {
                    item.Dispose();
                }

                m_itemList = null;
            }
        }

        #endregion Metody
    }

}
