/*
 * Shows a print preview form. When first shown it renders every page of a PrintDocument to images,
 * through a preview controller swapped in for the call or taken from pages already rendered, and
 * then paints one or two of those images scaled to the chosen zoom. The arrows move m_startPage
 * and repaint. Page setup raises PageSettingModifiedEventHandler and renders again. Printing
 * either reprints the document or, with pre-rendered pages, prints the stored images through a
 * separate PrintDocument. The form owns the page images and disposes them when it closes. The file
 * also holds a controller that turns landscape paper while rendering and a panel that paints
 * without flicker.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls.ButtonsDG;

namespace magazyn.Controls.CoolPrintPreview
{
    /// <summary>
    /// Podgląd wydruku dokumentu: strony renderowane raz do obrazów, powiększenie, przechodzenie
    /// między stronami, wydruk, ustawienia strony i (na życzenie) eksport do PDF.
    /// </summary>
    public partial class CoolPrintPreviewDialog : Form
    {
        private readonly PrintDocument m_document;
        /// <summary>
        /// Never null: empty until rendering and again after closing, so the paint and navigation
        /// code can rely on Length.
        /// </summary>
        private PreviewPageInfo[] m_pages = new PreviewPageInfo[0];
        /// <summary>
        /// Index of the first page shown; kept between 0 and Length - 1, or 0 when there are no
        /// pages.
        /// </summary>
        private int m_startPage;
        private ZoomMode m_zoomMode = ZoomMode.FullPage;
        /// <summary>
        /// Used only in ZoomMode.Custom, as a factor on actual size.
        /// </summary>
        private float m_zoom = 1f;

        /// <summary>
        /// Zmieniono ustawienia strony (marginesy, orientację).
        /// </summary>
        public event EventHandler<PageSettingsEventArgs> PageSettingModifiedEventHandler;

        /// <summary>
        /// Użytkownik wybrał eksport do PDF.
        /// </summary>
        public event EventHandler<EventArgs> PrintToPDFEventHandler;

        /// <summary>
        /// Dokument został już wyrenderowany przez podgląd (PreviewPrintController dokumentu):
        /// strony są brane z niego bez ponownego drukowania.
        /// </summary>
        public bool OmitRenderingOnDocument { get; set; }

        /// <summary>
        /// Strony wyrenderowane już poza kontrolerem dokumentu (kolejnych szablonów): brane zamiast jego stron.
        /// </summary>
        public PreviewPageInfo[] RenderedPages { get; set; }

        public bool ShowPDFButton
        {
            get { return btnPdf.Visible; }
            set { btnPdf.Visible = value; }
        }

        /// <summary>
        /// Czy można zmieniać ustawienia strony (marginesy).
        /// </summary>
        public bool AllowMargins
        {
            get { return btnPageSetup.Visible; }
            set { btnPageSetup.Visible = value; }
        }

        public CoolPrintPreviewDialog(PrintDocument document)
        {
            InitializeComponent();
            T.Translate(this);
            m_document = document;
            btnPdf.Visible = false;

            // The item order must match the index switch in cmbZoom_SelectedIndexChanged.
            cmbZoom.Items.AddRange(new object[] { T.R("Cała strona"), T.R("Szerokość strony"), T.R("Dwie strony"), "100%", "200%", "50%" });
            // Setting the index raises SelectedIndexChanged, which starts the preview in FullPage
            // mode.
            cmbZoom.SelectedIndex = 0;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Rendering starts once the form is on screen, so the wait cursor is visible during a
            // long render.
            RenderPages();
        }

        private void RenderPages()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Pre-rendered pages are used only when the document's controller is a
                // PreviewPrintController, and RenderedPages wins over that controller's own pages.
                if (OmitRenderingOnDocument && m_document.PrintController is PreviewPrintController)
                {
                    m_pages = RenderedPages ?? ((PreviewPrintController)m_document.PrintController).GetPreviewPageInfo();
                }
                else
                {
                    // The caller's controller is restored in the finally block, so the document
                    // keeps it even when Print throws.
                    PrintController saved = m_document.PrintController;
                    PreviewPrintController preview = new LandscapePreviewController();
                    m_document.PrintController = preview;
                    try
                    {
                        m_document.Print();
                    }
                    finally
                    {
                        m_document.PrintController = saved;
                    }
                    m_pages = preview.GetPreviewPageInfo();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // Keeps the start page in range after a new render: page index 4 with only 3 pages now
            // becomes 2, and no pages gives 0.
            m_startPage = Math.Min(m_startPage, Math.Max(0, m_pages.Length - 1));
            UpdatePageInfo();
            pnlPreview.Invalidate();
        }

        private void UpdatePageInfo()
        {
            // Shows a 1-based page number, e.g. "1 / 3" for index 0.
            lblPage.Text = m_pages.Length == 0 ? "0 / 0" : (m_startPage + 1) + " / " + m_pages.Length;
            btnPrev.Enabled = m_startPage > 0;
            btnNext.Enabled = m_startPage < m_pages.Length - 1;
        }

        private void pnlPreview_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.AppWorkspace);
            if (m_pages.Length == 0) return;

            // Two-page mode shows a single page when the start page is the last one.
            int count = m_zoomMode == ZoomMode.TwoPages ? Math.Min(2, m_pages.Length - m_startPage) : 1;
            const int margin = 10;
            // The first shown page's size sets the scale for both pages in two-page view.
            Size pageSize = m_pages[m_startPage].PhysicalSize;   // setne części cala
            Size client = pnlPreview.ClientSize;

            float scale;
            // Converts hundredths of an inch to pixels: at 96 DPI the factor is 0.96, so an
            // 850-wide page is 816 pixels at 100%.
            float dpi = e.Graphics.DpiX / 100f;
            switch (m_zoomMode)
            {
                case ZoomMode.PageWidth:
                    scale = (client.Width - 2f * margin) / pageSize.Width;
                    break;
                case ZoomMode.FullPage:
                case ZoomMode.TwoPages:
                    // The smaller of the width and height fits wins: a 1000x700 client and an
                    // 827x1169 page give min(980/827, 680/1169) = 0.58, i.e. a 481x680 page.
                    scale = Math.Min((client.Width - (count + 1f) * margin) / (count * pageSize.Width), (client.Height - 2f * margin) / pageSize.Height);
                    break;
                case ZoomMode.ActualSize:
                    scale = dpi;
                    break;
                default:
                    scale = dpi * m_zoom;
                    break;
            }
            // A panel too small for its margins gives a scale of zero or less, and nothing is
            // drawn.
            if (scale <= 0) return;

            int w = (int)(pageSize.Width * scale);
            int h = (int)(pageSize.Height * scale);
            // The scroll area covers the pages plus margins, so zoom levels larger than the panel
            // get scroll bars.
            pnlPreview.AutoScrollMinSize = new Size(count * (w + margin) + margin, h + 2 * margin);

            // Centres the pages when they are narrower than the panel, never nearer the edge than
            // the margin; AutoScrollPosition is negative once scrolled, so adding it moves the
            // drawing.
            int x = Math.Max(margin, (client.Width - count * (w + margin) + margin) / 2) + pnlPreview.AutoScrollPosition.X;
            int y = margin + pnlPreview.AutoScrollPosition.Y;
            for (int i = 0; i < count; i++)
            {
                Rectangle rect = new Rectangle(x, y, w, h);
                e.Graphics.FillRectangle(Brushes.White, rect);
                e.Graphics.DrawImage(m_pages[m_startPage + i].Image, rect);
                e.Graphics.DrawRectangle(Pens.Black, rect);
                x += w + margin;
            }
        }

        private void cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbZoom.SelectedIndex)
            {
                case 0: m_zoomMode = ZoomMode.FullPage; break;
                case 1: m_zoomMode = ZoomMode.PageWidth; break;
                case 2: m_zoomMode = ZoomMode.TwoPages; break;
                case 3: m_zoomMode = ZoomMode.ActualSize; break;
                case 4: m_zoomMode = ZoomMode.Custom; m_zoom = 2f; break;
                case 5: m_zoomMode = ZoomMode.Custom; m_zoom = 0.5f; break;
            }
            // Each zoom change returns to the top-left corner, since the old offset belongs to the
            // old scale.
            pnlPreview.AutoScrollPosition = Point.Empty;
            pnlPreview.Invalidate();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (m_startPage > 0) m_startPage--;
            UpdatePageInfo();
            pnlPreview.Invalidate();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (m_startPage < m_pages.Length - 1) m_startPage++;
            UpdatePageInfo();
            pnlPreview.Invalidate();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Read before the print dialog, which under Mono wraps the document's preview controller in its own.
            bool rendered = OmitRenderingOnDocument && m_document.PrintController is PreviewPrintController;
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = m_document;
                dlg.UseEXDialog = true;
                // Cancelling leaves the preview open and prints nothing.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
            }

            if (rendered)
            {
                // Strony są już gotowe: drukujemy obrazy podglądu.
                int index = 0;
                // A separate document that prints only the stored images, with the printer and
                // page settings chosen in the dialog.
                using (PrintDocument pages = new PrintDocument())
                {
                    pages.PrinterSettings = m_document.PrinterSettings;
                    pages.DefaultPageSettings = m_document.DefaultPageSettings;
                    pages.PrintPage += (o, args) =>
                    {
                        // index is captured by the handler and moves one page per call; each image
                        // is drawn at its physical size in hundredths of an inch.
                        args.Graphics.DrawImage(m_pages[index].Image, new Rectangle(Point.Empty, m_pages[index].PhysicalSize));
                        index++;
                        // Asks for another page until the last stored image has been printed.
                        args.HasMorePages = index < m_pages.Length;
                    };
                    pages.Print();
                }
            }
            else
            {
                m_document.Print();
            }
            // The preview closes after printing on both paths.
            Close();
        }

        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.Document = m_document;
                dlg.EnableMetric = true;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
            }
            // Raised before the new render, so subscribers see the new page settings before the
            // pages are drawn again.
            if (PageSettingModifiedEventHandler != null)
                PageSettingModifiedEventHandler(this, new PageSettingsEventArgs(m_document.DefaultPageSettings));
            RenderPages();
        }

        private void btnPdf_Click(object sender, EventArgs e)
        {
            if (PrintToPDFEventHandler != null)
                PrintToPDFEventHandler(this, EventArgs.Empty);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Disposes every page image, including those passed in through RenderedPages, since
            // the form is their last user.
            foreach (PreviewPageInfo page in m_pages)
                page.Image.Dispose();
            // An empty array lets a late Paint call return at once.
            m_pages = new PreviewPageInfo[0];
            base.OnFormClosed(e);
        }

        private void pnlPreview_Resize(object sender, EventArgs e)
        {
            // Repaints so the fit-to-window modes recompute their scale for the new size.
            pnlPreview.Invalidate();
        }
    }

    /// <summary>
    /// The preview's pages: Mono's PreviewPrintController makes each page image as its PaperSize stands, upright also for
    /// a landscape page; it gets the paper turned while it makes the image (the page itself still reads the paper as set).
    /// </summary>
    internal class LandscapePreviewController : PreviewPrintController
    {
        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            // The page's paper is saved and swapped to width and height reversed only for
            // base.OnStartPage: an 827x1169 landscape page is rendered on 1169x827.
            PaperSize paper = e.PageSettings.PaperSize;
            if (e.PageSettings.Landscape)
                e.PageSettings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
            try
            {
                return base.OnStartPage(document, e);
            }
            finally
            {
                // Restored in the finally block so the page handler, and the next page, read the
                // paper as set.
                e.PageSettings.PaperSize = paper;
            }
        }
    }

    /// <summary>
    /// Panel rysowany bez migotania.
    /// </summary>
    internal class PreviewPanel : Panel
    {
        public PreviewPanel()
        {
            // Double buffering stops flicker, and ResizeRedraw repaints the whole panel on every
            // resize.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }
}
