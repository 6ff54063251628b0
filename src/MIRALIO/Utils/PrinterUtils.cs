/*
 * Wraps printer queries behind one shared instance that owns a single PrintDocument with zero
 * margins, the list of installed printers, and caches per printer. GetPaperSizes fills two caches,
 * paper lists and default paper names. GetPaperSize and GetDefaultPaperSize only read them, so
 * they return null for a printer until GetPaperSizes has run for it. GetPrintDocument points the
 * shared document at a printer and paper, and GetHardMargins goes through it, so every caller sees
 * the last printer and paper set.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace magazyn.MIRALIO.Utils
{
    internal class PrinterUtils
    {
        public String DefaultPrinter
        {
            get
            {
                return m_defaultPrinter;
            }
            set
            {
                m_defaultPrinter = value;
            }
        }

        public SizeF CurrentResolution
        {
            get
            {
                // SizeF.Empty marks that UpdatePrinterResolution has not run yet; until it does, a
                // fixed 600 x 600 is reported.
                if (m_currentResolution != SizeF.Empty)
                {
                    return m_currentResolution;
                }

                return new SizeF(600.0f, 600.0f);
            }
        }

        public PrintDocument PrintDocument
        {
            get
            {
                return m_printDocument;
            }
        }

        public List<String> InstalledPrinters
        {
            get
            {
                return m_installedPrinters;
            }
        }

        public static readonly string A4 = "A4";
        public static readonly string A5 = "A5";

        public static readonly string BIXOLON32x20 = "BIXOLON 32x20 mm";

        private SizeF m_currentResolution = SizeF.Empty;

        private PrinterUtils()
        {
            // The default and installed printers are read only when the instance is created, so
            // printers added later do not appear in InstalledPrinters.
            m_printDocument = new PrintDocument();
            m_installedPrinters = new List<string>();

            m_paperMap = new Dictionary<string, List<PaperSize>>();
            m_defaultPaperMap = new Dictionary<string, string>();

            m_defaultPrinter = m_printDocument.PrinterSettings.PrinterName;
            foreach (String installedPrinters in PrinterSettings.InstalledPrinters)
            {
                m_installedPrinters.Add(installedPrinters);
            }

            // The margins of the shared document are set to zero here, once; GetPrintDocument does
            // not reset them.
            m_printDocument.DefaultPageSettings.Margins.Bottom = 0;
            m_printDocument.DefaultPageSettings.Margins.Top = 0;
            m_printDocument.DefaultPageSettings.Margins.Left = 0;
            m_printDocument.DefaultPageSettings.Margins.Right = 0;
        }

        public static PrinterUtils Instance
        {
            get
            {
                // Created on first access, without locking.
                if (m_printerUtils == null)
                {
                    m_printerUtils = new PrinterUtils();
                }

                return m_printerUtils;
            }
        }

        public void UpdatePrinterResolution(String printer)
        {
            PrinterSettings ps = new PrinterSettings();
            ps.PrinterName = printer;

            // Starts at 300 x 300, and only Custom-kind resolutions no larger than 1200 on either
            // axis replace it, with the last such entry winning. For example, Custom 600x600
            // followed by Custom 2400x2400 leaves 600 x 600, and a printer that lists no Custom
            // kind stays at 300 x 300.
            SizeF bestResolution = new SizeF(300f, 300f);
            SizeF maxResolution = new SizeF(1200f, 1200f);

            Trace.TraceInformation("Dostępne rozdzielczości");
            foreach (PrinterResolution res in ps.PrinterResolutions)
            {
                Trace.TraceInformation("Rozdzielczość: " + res.Kind.ToString() + " (" + res.X.ToString() + ":" + res.Y.ToString() + ")");

                if (res.Kind == PrinterResolutionKind.Custom)
                {
                    if (res.X <= maxResolution.Width && res.Y <= maxResolution.Height)
                    {
                        bestResolution = new SizeF((float)res.X, (float)res.Y);
                    }
                }
            }

            m_currentResolution = bestResolution;
            Trace.TraceInformation("Ustawiam rozdzielczość domyślną na: " + m_currentResolution.Width.ToString() + ":" + m_currentResolution.Height.ToString());
        }

        /// <summary>
        /// Returns list of papers supported by given printer.
        /// </summary>
        public List<PaperSize> GetPaperSizes(String printerName)
        {
            List<PaperSize> paperNames = null;
            // Results are cached by printer name for the lifetime of the instance, so later driver
            // changes are not picked up.
            if (m_paperMap.TryGetValue(printerName, out paperNames))
            {
                return paperNames;
            }

            PrinterSettings printer = new PrinterSettings();
            printer.PrinterName = printerName;
            // The default paper name is recorded in the same call as the paper list, so both
            // caches get the key together.
            m_defaultPaperMap.Add(printerName, printer.DefaultPageSettings.PaperSize.PaperName);

            List<PaperSize> paperSizes = new List<PaperSize>();
            foreach (PaperSize paper in printer.PaperSizes)
            {
                // Papers whose Kind is not a named PaperKind value are left out of the list.
                if (Enum.IsDefined(paper.Kind.GetType(), paper.Kind) == false)
                {
                    continue;
                }
                paperSizes.Add(paper);
            }

            m_paperMap.Add(printerName, paperSizes);
            return paperSizes;
        }

        /// <summary>
        ///  Zwraca paper po nazwie.
        /// </summary>
        public PaperSize GetPaperSize(String printerName, String paperName)
        {
            List<PaperSize> papers = null;
            // Searches only the cache and compares names exactly; the result is null without an
            // earlier GetPaperSizes call for printerName, or when no name matches.
            if (m_paperMap.TryGetValue(printerName, out papers))
            {
                foreach (PaperSize paper in papers)
                {
                    if (paper.PaperName == paperName)
                    {
                        return paper;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Zwraca domyślny format papieru dla danej drukarki.
        /// </summary>
        public String GetDefaultPaperSize(String printerName)
        {
            // This check also keeps a null key away from TryGetValue, which would throw on one.
            if (String.IsNullOrEmpty(printerName))
            {
                return null;
            }

            String name = null;
            if (m_defaultPaperMap.TryGetValue(printerName, out name))
            {
                Trace.TraceInformation("Pobieram domyślny papier dla drukarki: " + printerName + " : " + name);
                return name;
            }

            Trace.TraceWarning("Nie udało się pobrać domyślnego papieru dla drukarki: " + printerName);
            return null;
        }

        /// <summary>
        /// Zwraca rozdzielczość drukarki
        /// </summary>
        public Size GetPrinterResolution(String printerName)
        {
            if (String.IsNullOrEmpty(printerName))
            {
                return new Size(600, 600);
            }

            // Any exception while querying the printer is logged, and the same 600 x 600 used for
            // an empty name is returned.
            try
            {
                PrinterSettings printer = new PrinterSettings();
                printer.PrinterName = printerName;
                return new Size(printer.DefaultPageSettings.PrinterResolution.X, printer.DefaultPageSettings.PrinterResolution.Y);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się pobrać rozdzielczości drukarki. Przyjmują domyślną wartość: " + ex);
            }

            return new Size(600, 600);
        }

        /// <summary>
        /// Zwraca rozmiar strony.
        /// </summary>
        public Size GetPageSize(String printerName, String paperName)
        {
            // Without a printer, the size comes from GetDefaultPageSize and the screen DPI. With
            // one, it is the driver's width and height for the first paper whose name matches
            // exactly, and Size.Empty when none does.
            if (String.IsNullOrEmpty(printerName))
            {
                return GetDefaultPageSize(paperName);
            }

            // Typy papierów.
            PrinterSettings printer = new PrinterSettings();
            printer.PrinterName = printerName;
            foreach (PaperSize paper in printer.PaperSizes)
            {
                if (paper.PaperName == paperName)
                {
                    return new Size(paper.Width, paper.Height);
                }
            }
            
            return Size.Empty;
        }

        /// <summary>
        /// Zwraca DOMYŚLNY rozmiar strony.
        /// </summary>
        public Size GetDefaultPageSize(String pageName)
        {
            // The DPI is read from a Graphics of Program.g_FormaGlowna, so that form must exist;
            // the starting value of 100 is always overwritten.
            float dpiX = 100.0f;

            using (Graphics g = Program.g_FormaGlowna.CreateGraphics())
            {
                dpiX = g.DpiX;
            }

            // Default: A4
            if (pageName == A5)
            {
                // Sizes are inches times DPI, truncated: at 96 DPI, A5 is 559 x 793, the BIXOLON
                // label is 120 x 75 and A4 is 793 x 1122.
                return new Size((int)(dpiX * 5.83), (int)(dpiX * 8.27));
            }

            if (pageName == BIXOLON32x20)
            {
                return new Size((int)(dpiX * 1.26), (int)(dpiX * 0.79));
            }

            // Any other name, null included, gets A4.
            return new Size((int)(dpiX * 8.27), (int)(dpiX * 11.69));
        }

        /// <summary>
        /// Pobiera twarde marginesy z drukarki.
        /// </summary>
        public SizeF GetHardMargins(String printerName, String paperSize)
        {
            try
            {
                // Goes through the shared document, so this call also switches that document to
                // printerName and paperSize.
                PrintDocument pd = this.GetPrintDocument(printerName, paperSize);
                SizeF res = new SizeF(pd.DefaultPageSettings.HardMarginX, pd.DefaultPageSettings.HardMarginY);
                // Negative hard margins from a driver are clamped to 0 on each axis, and any
                // exception gives 0 x 0 as well.
                if (res.Width < 0.0f)
                {
                    res.Width = 0.0f;
                }

                if (res.Height < 0.0f)
                {
                    res.Height = 0.0f;
                }

                return res;
            }
            catch (Exception ex)
            {
                // Przyjmuję domyślnie, że wynosi 0.
                Trace.TraceWarning("Problem podczas pobierania twardych marginesów. Przyjmuję domyślne wartości. " + ex.Message);
                return new SizeF(0.0f, 0.0f);
            }
        }

        /// <summary>
        /// Zwraca fałszywy print document.
        /// </summary>
        public PrintDocument GetPrintDocument(String printerName, String paperSize)
        {
            // No new document is created: the shared instance is reconfigured and returned, so
            // earlier callers holding it see the change.
            m_printDocument.PrinterSettings.PrinterName = printerName;
            foreach (PaperSize size in m_printDocument.PrinterSettings.PaperSizes)
            {
                // If no paper name matches, the paper size from the previous call stays; if
                // several match, the last one is used.
                if (size.PaperName == paperSize)
                {
                    m_printDocument.DefaultPageSettings.PaperSize = size;
                }
            }

            return m_printDocument;
        }

        public void AddPrintEventHandler(PrintPageEventHandler handler)
        {
            // Detaches the handler added by the previous call before attaching the new one, so at
            // most one PrintPage handler from this method is attached.
            if (m_lastPrintPageEventHandler != null)
            {
                m_printDocument.PrintPage -= m_lastPrintPageEventHandler;
            }

            m_printDocument.PrintPage += handler;
            m_lastPrintPageEventHandler = handler;
        }

        public void AddBeginPrintEventHandler(PrintEventHandler handler)
        {
            // The same rule for BeginPrint: the previous handler is replaced.
            if (m_lastBeginPrintEventHandler != null)
            {
                m_printDocument.BeginPrint -= m_lastBeginPrintEventHandler;
            }

            m_printDocument.BeginPrint += handler;
            m_lastBeginPrintEventHandler = handler;
        }

        public void AddEndPrintEventHandler(PrintEventHandler handler)
        {
            // The same rule for EndPrint.
            if (m_lastEndPrintEventHandler != null)
            {
                m_printDocument.EndPrint -= m_lastEndPrintEventHandler;
            }

            m_printDocument.EndPrint += handler;
            m_lastEndPrintEventHandler = handler;
        }

        private static PrinterUtils m_printerUtils = null;
        
        /// <summary>
        /// Maps a printer name to its filtered paper list; only GetPaperSizes fills it.
        /// </summary>
        private Dictionary<String, List<PaperSize>> m_paperMap;
        /// <summary>
        /// Maps a printer name to its default paper name; GetPaperSizes fills it and
        /// GetDefaultPaperSize reads it.
        /// </summary>
        private Dictionary<String, String> m_defaultPaperMap;

        // Ostatni event handler.
        private PrintPageEventHandler m_lastPrintPageEventHandler;
        private PrintEventHandler m_lastBeginPrintEventHandler;
        private PrintEventHandler m_lastEndPrintEventHandler;

        private String m_defaultPrinter;
        private PrintDocument m_printDocument;
        private List<String> m_installedPrinters;
    }
}
