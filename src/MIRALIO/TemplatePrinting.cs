/*
 * Prints or exports to PDF report templates stored as XML in the database, filling them with data
 * from a SQL query. Every print or export path follows the same sequence. It deserializes the
 * template into MIRALIOSerializer, falls back to the default printer if the template's printer is
 * invalid, and loads data through the shared DataManager singleton. It then resolves paper size
 * and margins, and hands everything to a PrintoutGenerator that previews, prints or writes a PDF.
 * Complex templates are handled by recursing over their child template IDs. The result is an empty
 * string on success, cancel or no data, and an error text otherwise. UpdatePrecision is a separate
 * static batch job that rewrites the numeric precision stored in every saved template.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using magazyn.MIRALIO.Utils;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.MIRALIO.Model;
using magazyn.Commons.Utils;
using magazyn.MIRALIO.Model.DAO;
using magazyn.Logika.DAO;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using magazyn.Logika.Helpers;

namespace magazyn.MIRALIO
{
	/// <summary>
	/// This class is extending old printing functionality: MemToPrint or PrintTemplate.
	/// Use this class to easlily print a template taken from database or to export to PDF file.
	/// </summary>
	public class TemplatePrinting
	{
        /// <summary>
        /// UpdatePrecision overwrites this static value with the precision it applies to the stored
        /// templates.
        /// </summary>
        public static int DefaultPrecision = 2;

		/// <summary>
		/// The hook receives the template XML by reference, so it can replace the whole text before
		/// the XML is deserialized.
		/// </summary>
		public delegate void TemplateValidationDelegate(ref string xmlTemplate, int templateID);
		/// <summary>
		/// Only the PrintTemplate overload that takes a template ID, SubQuery[] and
		/// TemplateSettings invokes this, once for each template it loads. The export paths and the
		/// simpler PrintTemplate overload never call it.
		/// </summary>
		public TemplateValidationDelegate TemplateValidator;

        /// <summary>
        /// This event is forwarded from the PrintoutGenerator only in PrintTemplate(string xml,
        /// ...), and only if it already has a subscriber when that method builds the generator.
        /// </summary>
        public event EventHandler<TemplatePrintingEventArgs> PrintToPDFEventHandler;

		/// <summary>
		/// Holds the ID of the template currently being processed, or -1 if none is set. The
		/// forwarded PDF event reports it as TemplateID. PrintTemplate(string xml, ...) does not
		/// set it, so it relies on its caller to do so.
		/// </summary>
		private int m_templateID = -1;
		/// <summary>
		/// When true, PrintTemplate opens a print preview; when false, it sends the document
		/// straight to the printer. It defaults to true.
		/// </summary>
		public bool ShowPreview
		{
			get { return m_showPreview; }
			set { m_showPreview = value; }
		}
		private bool m_showPreview = true;

		private string m_documentName;
		public string DocumentName
		{
			get { return m_documentName; }
			set { m_documentName = value; }
		}

        /// <summary>
        /// When set, this connection is used for data loading and is left open. When null, each
        /// call opens its own connection through db.GetConnection() and closes it in a finally
        /// block.
        /// </summary>
        public SqlConnection SqlConn { get; set; }

		
		public TemplatePrinting() { }

		/// <summary>
		/// Also renames the shared PrinterUtils print document, after converting the name with
		/// ToProperFileName. That rename is skipped when Str.IsEmpty reports the name as empty.
		/// </summary>
		public TemplatePrinting(string docName)
		{
			DocumentName = docName;

			// Ustawianie nazwy dokumentu
			if (! Str.IsEmpty(DocumentName))
				PrinterUtils.Instance.PrintDocument.DocumentName = FileUtils.ToProperFileName(DocumentName);
		}
		
		/// <summary>
		/// This only presets m_templateID; every print and export method overwrites it or expects
		/// its caller to set it.
		/// </summary>
		public TemplatePrinting(int templateID) { m_templateID = templateID; }

        /// <summary>
        /// Lower-cases the name and tests each pattern as a substring of it. Patterns are used
        /// exactly as given, so only lowercase pattern text can match. An empty pattern string
        /// matches every name, and an empty pattern array matches nothing.
        /// </summary>
        private static bool PatternMatch(string name, string[] patterns)
        {
            var names = name.ToLower();
            foreach (var pattern in patterns)
                if (names.Contains(pattern))
                    return true;

            return false;
        }

        /// <summary>
        /// Rewrites the stored precision in all saved templates. It targets float column items and
        /// precision-capable table column properties whose column name matches one of the patterns.
        /// Example: with patterns "cena", the columns "CenaNetto" and "cena_brutto" both get the
        /// new precision.
        /// </summary>
        public static void UpdatePrecision(int precision, params string[] patterns)
        {
            Trace.TraceInformation("Aktualizuję precyzję w zapisanych szablonach na " + precision);

            DefaultPrecision = precision;

            int count = 0; // wszystkie szablony
            int updatedCount = 0; // zaktualizowane szablony

            // Iterates over every template row returned by the query file. Each row is handled on
            // its own, so a broken template does not stop the rest.
            using (var reader = new dbReader(dbReaderTypes.FileWithQuery, "Szablony.ReadAllDane.sql"))
            {
                while (reader.Read())
                {
                    count++;

                    int templateId = reader.ColumnInt("IDSzablonu");
                    var xml = reader.Column("Dane");

                    try
                    {
                        var stringReader = new StringReader(xml);
                        var serializer = SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer));
                        var template = (MIRALIOSerializer) serializer.Deserialize(stringReader);

                        bool updated = false;

                        // Float column items and table column properties are changed only when
                        // their name matches a pattern. Other item types are left as they are.
                        foreach (var item in template.ItemList)
                        {
                            if (item is MIRALIOFloatColumnItem && PatternMatch(((MIRALIOFloatColumnItem) item).ColumnName, patterns))
                            {
                                ((MIRALIOFloatColumnItem) item).Precision = precision;
                            }
                            else if (item is MIRALIOTableItem)
                            {
                                foreach (var property in ((MIRALIOTableItem) item).ColumnProperties)
                                {
                                    if (property.IsPrecisionable && PatternMatch(property.ColumnName, patterns))
                                        property.Precision = precision;
                                }
                            }

                            // This flag is raised for every item, so any template with at least
                            // one item is serialized and saved back, whether or not a precision
                            // value changed.
                            updated = true;
                        }

                        // The template is written back as a whole: the XML is produced by
                        // serializing the deserialized object again.
                        if (updated)
                        {
                            var updatedXml = new StringWriter();
                            serializer.Serialize(updatedXml, template);

                            db.SqlNonQuery("Szablony.Update.sql", 
                                new SqlParameter("@IDSzablonu", templateId),
                                new SqlParameter("@Dane", updatedXml.ToString())
                                );
                        }

                        // This counts templates processed without an exception, including ones
                        // that were not written back.
                        updatedCount++;
                    }
                    catch (Exception e)
                    {
                        // A failure in deserializing, serializing or updating one template is only
                        // logged. The loop then moves on to the next row.
                        Trace.TraceWarning("Nie udało się zaktualizować precyzji w szablonie " + templateId + ". Wyjątek: " + e);    
                    }
                }
            }

            Trace.TraceInformation("Zaktualizowano szablonów: " + updatedCount + " z " + count);
        }

		/// <summary>
		/// Prints or previews one template by ID using a plain SQL query. It returns "" on success
		/// or when DataManager reports no data. On any exception it returns a translated message
		/// followed by the full exception text.
		/// </summary>
		public string PrintTemplate(int TemplateID, string sqlQuery, int copies)
		{
            m_templateID = TemplateID;

			try
			{
				string xml = TemplatesHelper.GetTemplate(TemplateID);

				Trace.TraceInformation("Deserializuję obiekt MIRALIOSerializer...");
				MIRALIOSerializer serializer = new MIRALIOSerializer();
                StringReader reader = new StringReader(xml);
                var xmlSerializer = SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer));
                serializer = (MIRALIOSerializer)xmlSerializer.Deserialize(reader);

                // The copy mode comes from the template's database record, not from its XML, so it
                // overrides whatever the serialized template holds.
                serializer.PrintingMode.CopyMode = TemplatesHelper.GetTemplateCopyMode(TemplateID);

				Trace.TraceInformation("Ustawiam drukarkę...");
				/* Jeśli nie da się przypisać drukarki ściągniętej z szablonu, ustawiamy tą z ostatniej
				 * próby wydruku w programie */
                if (!new PrinterSettings()
				{
					PrinterName = serializer.PrinterName
				}.IsValid)
				{
                    // Validity is tested by building a PrinterSettings object with the template's
                    // printer name. The paper name is also replaced with the default printer's
                    // default paper, so that the printer and paper pair stays consistent.
                    PrinterSettings settings = new PrinterSettings();
					serializer.PrinterName = settings.PrinterName;
                    serializer.PaperName = settings.DefaultPageSettings.PaperSize.PaperName;
				}

				Trace.TraceInformation("Pobieram dane z bazy...");
                // A caller-supplied SqlConn takes priority; otherwise a new connection is opened,
                // which is closed in the finally block below.
                var conn = Csharp.Coalesce(SqlConn, db.GetConnection());
                try
                {
                    DataManager.Instance.Initialize(conn, false, sqlQuery);
                    // When DataManager reports that data could not be loaded, nothing is printed
                    // and an empty string is returned. Callers cannot tell this case apart from
                    // success.
                    if (!DataManager.Instance.InitializeDataFromDB(serializer.ItemList))
                        return "";

                    // Items are set up only after their data is loaded, using the language stored
                    // in the template.
                    MIRALIOSerializer.SetupItems(serializer.ItemList, new TemplateSettings(serializer.Language));

                    // Pobierz stronę z ustawień szablonu.
                    Size paperSize = GetPageSize(ref serializer);
                    // GetPageSize may already have asked the user about substitute paper. An empty
                    // size here means no usable paper was chosen, which is reported as an error.
                    if (paperSize == Size.Empty)
                        throw new Exception(string.Format(T.R("W domyślnej drukarce szablonu brak jest papieru o nazwie '{0}'. Proszę wybrać odpowiedni papier w ustawieniach szablonu."), serializer.PaperName));

                    // GetPageSize returns the portrait size, so the dimensions are swapped here.
                    // Example: 210x297 becomes 297x210.
                    if (serializer.Landscape)
                        paperSize = new Size(paperSize.Height, paperSize.Width);

                    // The orientation is also written onto the shared PrinterUtils print document,
                    // not only onto the generator's paper size.
                    PrinterUtils.Instance.PrintDocument.DefaultPageSettings.Landscape = serializer.Landscape;

                    // Pobierz sztywne marginesy, Ustaw drukarkę i domyślne ustawienia wydruku
                    SizeF hardMargins = PrinterUtils.Instance.GetHardMargins(serializer.PrinterName, serializer.PaperName);
                    // Margins saved in the template win. Without them, the printer's hard margins
                    // are used: the width for left and right, the height for top and bottom,
                    // truncated by the int cast. Example: 4.7 x 3.2 gives Margins(4, 4, 3, 3).
                    Margins margins = serializer.Margin;
                    if (margins == null)
                        margins = new Margins((int)hardMargins.Width, (int)hardMargins.Width, (int)hardMargins.Height, (int)hardMargins.Height);

                    if (serializer.PrintingMode == null)
                        serializer.PrintingMode = new PrintingMode();

                    // Only a positive count overrides the template's copy count; zero or a
                    // negative value keeps the template's own setting.
                    if (copies > 0)
                        serializer.PrintingMode.CopyCount = copies;

                    Trace.TraceInformation("Generuję wydruk...");
                    // The generator is disposed right after preview or printing, so the preview
                    // call has to finish its work within this block.
                    using (PrintoutGenerator printoutGenerator = new PrintoutGenerator(serializer.ItemList,
                                paperSize, serializer.PrintingMode, serializer.DeserializeConcatMgr(serializer.ItemList), margins))
                    {
                        if (ShowPreview)
                            printoutGenerator.GeneratePrintPreview(serializer.PrinterName, serializer.PaperName);
                        else
                            printoutGenerator.Print(serializer.PrinterName, serializer.PaperName);
                    }
                }
                finally
                {
                    // A connection is closed only if this method opened it. A connection supplied
                    // through SqlConn stays open for the caller.
                    if (conn != null && this.SqlConn == null)
                        conn.Close();
                }
			}
			catch (Exception e)
			{
				// This error path returns the full exception text, stack included, after a line
				// break, and does not log it.
				return T.R("Wystąpił błąd podczas generowania podglądu wydruku") + "\r\n" + e;
			}
			return "";
		}

		// Method will load a PDF dll on runtime so that only ones using this method have to satisfy the dependency
		public string ExportToPDF(int TemplateID, string sqlQuery, int copies )
		{
            // Exports one template by ID to a PDF file chosen in a save dialog. When the export
            // completes, it opens the file in the system's default viewer. Unlike printing, it
            // loads data before looking up the printer, because printer problems are tolerated
            // here.
            m_templateID = TemplateID;

			try
			{
				// The assembly is loaded only to check that it is present; the result is
				// discarded. Only FileNotFoundException is turned into the reinstall message.
				Assembly pdf = Assembly.Load("PdfSharp");
			}
			catch (FileNotFoundException)
			{
				return T.R("Brak biblioteki PdfSharp.dll Proszę przeinstalować oprogramowanie.");
			}
			
			try
			{
				string xml = TemplatesHelper.GetTemplate(TemplateID);

				Trace.TraceInformation("Deserializuję obiekt MIRALIOSerializer...");
				MIRALIOSerializer serializer = new MIRALIOSerializer();
                StringReader reader = new StringReader(xml);

                var xmlSerializer = SelvaRioSerializerFactory.Create(typeof (MIRALIOSerializer));
                serializer = (MIRALIOSerializer)xmlSerializer.Deserialize(reader);

                serializer.PrintingMode.CopyMode = TemplatesHelper.GetTemplateCopyMode(TemplateID);

				Trace.TraceInformation("Pobieram dane z bazy...");
                var conn = Csharp.Coalesce(SqlConn, db.GetConnection());
                try
                {
                    DataManager.Instance.Initialize(conn, false, sqlQuery);
                    if (!DataManager.Instance.InitializeDataFromDB(serializer.ItemList))
                        return "";
                }
                finally
                {
                    if (conn != null && this.SqlConn == null)
                        conn.Close();
                }
				// SetupItems runs after the connection has been closed, so it must not need the
				// database.
				MIRALIOSerializer.SetupItems(serializer.ItemList, new TemplateSettings(serializer.Language));

				// Pobierz sztywne marginesy, Ustaw drukarkę i domyślne ustawienia wydruku
				Margins margins = serializer.Margin;

				// This stays Size.Empty until the printer lookup succeeds or the A4 fallback
				// assigns a size.
				Size paperSize = Size.Empty;
				try
				{
                    // The whole printer-dependent section is wrapped so that a machine without an
                    // installed printer can still export.
                    if (!new PrinterSettings()
					{
						PrinterName = serializer.PrinterName
					}.IsValid)
					{
                        PrinterSettings settings = new PrinterSettings();
						serializer.PrinterName = settings.PrinterName;
                        serializer.PaperName = settings.DefaultPageSettings.PaperSize.PaperName;
					}

					SizeF hardMargins = PrinterUtils.Instance.GetHardMargins(serializer.PrinterName, serializer.PaperName);

					if (margins == null)
						margins = new Margins((int)hardMargins.Width, (int)hardMargins.Width, (int)hardMargins.Height, (int)hardMargins.Height);
					
					// Pobierz stronę z ustawień szablonu.
					paperSize = GetPageSize(ref serializer);
					if (paperSize == Size.Empty)
						throw new Exception(string.Format(T.R("W domyślnej drukarce szablonu brak jest papieru o nazwie '{0}'. Proszę wybrać odpowiedni papier w ustawieniach szablonu."), serializer.PaperName));
				}
				catch (InvalidPrinterException)
				{
					// With no usable printer, export continues on A4. Zero margins are used only
					// if the template defines none; template margins are kept.
					Trace.TraceWarning("Brak zainstalowanej drukarki. Przyjmuję domyślny rozmiar papieru A4...");
					paperSize = TemplatesHelper.PaperSizes.A4;
					if (margins == null)
						margins = new Margins(0, 0, 0, 0);
				}

				// The landscape swap is applied to the A4 fallback as well as to the printer's
				// paper size.
				if (serializer.Landscape)
					paperSize = new Size(paperSize.Height, paperSize.Width);

				if (serializer.PrintingMode == null)
					serializer.PrintingMode = new PrintingMode();

				// This follows the same copy rule as printing: only a positive copies value
				// replaces the template's count.
				if (copies > 0)
					serializer.PrintingMode.CopyCount = copies;

				Trace.TraceInformation("Generuję wydruk...");
				using (PrintoutGenerator printoutGenerator = new PrintoutGenerator(serializer.ItemList,
							paperSize, serializer.PrintingMode, serializer.DeserializeConcatMgr(serializer.ItemList), margins))
				{
					// If the user cancels the save dialog, nothing is exported and the method
					// falls through to return "".
					SaveFileDialog saveDoc = new SaveFileDialog();
					saveDoc.Filter = "PDF File (*.pdf)|*.pdf";
					if (saveDoc.ShowDialog() == DialogResult.OK)
					{
						printoutGenerator.PdfExportFile = saveDoc.FileName;
						// The progress dialog runs the generator's ExportToPDF through a
						// ThreadStart. It polls the progress and maximum delegates and can stop
						// the work through CancelExportToPDFThread.
						ProgressDialog progressDialog = new ProgressDialog(
							new System.Threading.ThreadStart(
								printoutGenerator.ExportToPDF),
							new ProgressDialog.StopThreadDelegate(
								printoutGenerator.CancelExportToPDFThread),
							new ProgressDialog.GetMaxValueDelegate(
								printoutGenerator.GetPDFGenerationMaxProgressValue),
							new ProgressDialog.GetCurrentValueDelegate(
								printoutGenerator.GetPDFGenerationProgressValue),
							T.R("Generowanie pliku PDF..."));
						progressDialog.Text = T.R("Eksport do PDF");                        					
						// A cancelled export returns "" without opening the file.
						if (progressDialog.StartLoading() == DialogResult.Cancel)
						{
							Trace.TraceInformation("Anulowano generowanie pliku PDF");
							return "";
						}

					    try
						{
                            // Process.Start on a file path launches the application registered for
                            // .pdf files.
                            Process.Start(saveDoc.FileName);
						}
						catch (Exception e)
						{
                            Trace.TraceError("Nie udało się otworzyć pliku " + saveDoc.FileName);
                            return T.R("Nie udało się otworzyć pliku PDF") + " " + saveDoc.FileName + Environment.NewLine + e.Message;
						}
					}
				}
			}
			catch (Exception ex)
			{
                Trace.TraceError("Wyjątek podczas generowania PDF: " + ex);
				// Errors are both shown in a message box and returned as text, so callers that
				// display the returned text will report them twice.
				MsgBox.ShowError(ex, "Wystąpił błąd podczas generowania PDF: @1", ex);
				return T.R("Wystąpił problem podczas generowania PDF") + ": " + ex.Message;
			}
			return "";
		}




		/// <summary>
		/// Prints a template by ID. When it has more than one child template, each child is printed
		/// in turn with the shared settings, and their error texts are concatenated. With zero or
		/// one child, the template ID itself is printed.
		/// </summary>
		public string PrintTemplate(int TemplateID, string sqlQuery, SubQuery[] subQuery, int copies, MIRALIOParameter miralioParam, TemplateSettings templateSettings)
		{
            List<int> childIDs = TemplatesHelper.GetChildTemplates(TemplateID);

            // MultipleTemplates and HasMoreTemplates stay set on the caller's settings object
            // after the loop.
            if (childIDs.Count > 1)
            {
                templateSettings.MultipleTemplates = true;

                string msg = "";
                for (int i = 0; i < childIDs.Count; i++)
                {
                    m_templateID = childIDs[i];
                    string xml = TemplatesHelper.GetTemplate(childIDs[i]);
					// The validator can rewrite the XML of each child before it is parsed; the ID
					// it receives is the child's.
					if (TemplateValidator != null)
						TemplateValidator.Invoke(ref xml, m_templateID);

                    // Only the last child gets false. Example: with three children, the values are
                    // true, true, false.
                    templateSettings.HasMoreTemplates = i < childIDs.Count - 1;
                    msg += PrintTemplate(xml, sqlQuery, subQuery, copies, miralioParam, templateSettings);
                }
                return msg;
            }
            else
            {
                // For a single template or none, the given ID is loaded directly, not its child.
                m_templateID = TemplateID;
                string xml = TemplatesHelper.GetTemplate(TemplateID);
				if (TemplateValidator != null)
					TemplateValidator.Invoke(ref xml, m_templateID);

                return PrintTemplate(xml, sqlQuery, subQuery, copies, miralioParam, templateSettings);
            }
		}

		/// <summary>
		/// Prints already-loaded template XML with subqueries and parameters. The caller must set
		/// m_templateID first if the forwarded PDF event should carry the right template ID.
		/// </summary>
		public string PrintTemplate(string xml, string sqlQuery, SubQuery[] subQuery, int copies, MIRALIOParameter miralioParam, TemplateSettings templateSettings)
		{
			try
			{
                // Currency symbols are injected into the raw XML text before it is deserialized.
                if (templateSettings.InjectCurrencySymbols)
                    xml = DoInjectCurrencySymbols(xml, templateSettings.CurrencyID, templateSettings.VatCurrencyID);

				Trace.TraceInformation("Deserializuję obiekt MIRALIOSerializer...");
				MIRALIOSerializer serializer = new MIRALIOSerializer();
				StringReader reader = new StringReader(xml);
                
                var xmlSerializer = SelvaRioSerializerFactory.Create(typeof (MIRALIOSerializer));
                serializer = (MIRALIOSerializer)xmlSerializer.Deserialize(reader);

				Trace.TraceInformation("Ustawiam drukarkę...");
				/* Jeśli nie da się przypisać drukarki ściągniętej z szablonu, ustawiamy tą z ostatniej
				 * próby wydruku w programie */
                if (!new PrinterSettings()
				{
					PrinterName = serializer.PrinterName
				}.IsValid)
				{
				    PrinterSettings settings = new PrinterSettings();
					serializer.PrinterName = settings.PrinterName;
                    serializer.PaperName = settings.DefaultPageSettings.PaperSize.PaperName;
				}



				Trace.TraceInformation("Pobieram dane z bazy...");
                var conn = Csharp.Coalesce(SqlConn, db.GetConnection());
                try
                {
                    DataManager.Instance.Initialize(conn, false, sqlQuery, subQuery, miralioParam);
                    if (!DataManager.Instance.InitializeDataFromDB(serializer.ItemList))
                        return "";
                }
                finally
                {
                    if (conn != null && this.SqlConn == null)
                        conn.Close();
                }

                // The template's language overwrites any language already in the passed settings,
                // such as T.Language from the short overload.
                templateSettings.Language = serializer.Language;
                MIRALIOSerializer.SetupItems(serializer.ItemList, templateSettings);

				// Pobierz stronę z ustawień szablonu.
				Size paperSize = GetPageSize(ref serializer);
				if (paperSize == Size.Empty)
					throw new Exception(string.Format(T.R("W domyślnej drukarce szablonu brak jest papieru o nazwie '{0}'. Proszę wybrać odpowiedni papier w ustawieniach szablonu."), serializer.PaperName));

				if (serializer.Landscape)
					paperSize = new Size(paperSize.Height, paperSize.Width);

				// This sets the orientation on the shared print document, as in the simpler
				// PrintTemplate overload.
				PrinterUtils.Instance.PrintDocument.DefaultPageSettings.Landscape = serializer.Landscape;

				// Pobierz sztywne marginesy, Ustaw drukarkę i domyślne ustawienia wydruku
				SizeF hardMargins = PrinterUtils.Instance.GetHardMargins(serializer.PrinterName, serializer.PaperName);
				Margins margins = serializer.Margin;
				if (margins == null)
					margins = new Margins((int)hardMargins.Width, (int)hardMargins.Width, (int)hardMargins.Height, (int)hardMargins.Height);

                if (serializer.PrintingMode == null)
                    serializer.PrintingMode = new PrintingMode();

                if (copies > 0)
                    serializer.PrintingMode.CopyCount = copies;

				Trace.TraceInformation("Generuję wydruk...");
				using (PrintoutGenerator printoutGenerator = new PrintoutGenerator(serializer.ItemList,
							paperSize, serializer.PrintingMode, serializer.DeserializeConcatMgr(serializer.ItemList), margins))
				{
                    // The generator receives the same settings object, including MultipleTemplates
                    // and HasMoreTemplates from the multi-template loop.
                    printoutGenerator.TemplateSettings = templateSettings;

                    // The private handler re-raises the generator's event as this class's
                    // PrintToPDFEventHandler, with the current m_templateID attached.
                    if (PrintToPDFEventHandler != null)
                        printoutGenerator.PrintToPDFEventHandler += printoutGenerator_PrintToPDFEventHandler;

					if (ShowPreview)
						printoutGenerator.GeneratePrintPreview(serializer.PrinterName, serializer.PaperName);
					else
						printoutGenerator.Print(serializer.PrinterName, serializer.PaperName);
				}
			}
			catch (Exception e)
			{
                Trace.TraceError("Wystąpił błąd podczas generowania podglądu wydruku: " + e);
				return T.R("Wystąpił błąd podczas generowania podglądu wydruku") + ": " + e;
			}
			return "";
		}

		/// <summary>
		/// Uses new settings in the current UI language, no parameter object and no
		/// validator-specific settings. The language is later replaced by the template's own
		/// language.
		/// </summary>
		public string PrintTemplate(int TemplateID, string sqlQuery, SubQuery[] subQuery, int copies)
		{
            m_templateID = TemplateID;
			return PrintTemplate(TemplateID, sqlQuery, subQuery, copies, null, new TemplateSettings(T.Language, true));
		}

        /// <summary>
        /// Passes copies -1, so the template's own copy count is kept. Passing FileName.Empty makes
        /// the user pick the file in a save dialog.
        /// </summary>
        public string ExportToPDF(int TemplateID, string sqlQuery, SubQuery[] subQuery)
        {
            m_templateID = TemplateID;
            return ExportToPDF(TemplateID, sqlQuery, subQuery, -1, FileName.Empty);
        }

        /// <summary>
        /// Exports a template by ID. A complex template is exported child by child into one shared
        /// PdfSharp document, which only the outermost call saves. A simple template is loaded and
        /// exported on its own.
        /// </summary>
        public string ExportToPDF(int TemplateID, string sqlQuery, SubQuery[] subQuery, int copies, FileName fileName, MIRALIOParameter miralioParam, TemplateSettings templateSettings)
        {
            m_templateID = TemplateID;
            // Only this branch handles complex templates. The non-complex branch below loads the
            // template XML and passes it on without invoking TemplateValidator.
            if (TemplatesHelper.IsComplexTemplate(TemplateID))
            {
                string msg = "";
                // The file is opened at the end only when the user chose the name in this call's
                // dialog.
                bool openFile = fileName.IsSuggested;

                string name = fileName.Name;
                if (fileName.IsSuggested)
                {
                    SaveFileDialog saveDoc = new SaveFileDialog();
                    saveDoc.Filter = "PDF File (*.pdf)|*.pdf";
                    saveDoc.FileName = name;

                    if (saveDoc.ShowDialog() != DialogResult.OK)
                        return "";

                    name = saveDoc.FileName;

                    // The children get a FileName of their own without the flag, so that they
                    // neither ask again nor open their own files. The caller's instance, which
                    // may be the static Empty, keeps its flag for later exports.
                    fileName = new FileName(name, false);
                }

                // The call that creates the common document is the only one that saves it. A
                // nested complex child finds UseCommonPdfDocument already set and leaves saving to
                // its parent.
                bool save = true;
                if (!templateSettings.UseCommonPdfDocument)
                {
                    templateSettings.UseCommonPdfDocument = true;
                    // This creates a PdfSharp type directly, so PdfSharp must be loadable for this
                    // branch. The branch does not first run the assembly check that the XML
                    // overload performs.
                    templateSettings.PdfDocument = new PdfSharp.Pdf.PdfDocument();
                }
                else
                    save = false;

                // Children share one settings object and one file name. Their error texts are
                // concatenated, so an empty result means every child succeeded.
                foreach (int id in TemplatesHelper.GetChildTemplates(TemplateID))
                    msg += ExportToPDF(id, sqlQuery, subQuery, copies, fileName, miralioParam, templateSettings);

                // The document is saved and opened only if no child reported an error.
                if (msg == "")
                {
                    // Without the save, nothing is written to the chosen path by this branch.
                    if (save)
                        templateSettings.PdfDocument.Save(name);
                    if (openFile)
                        Process.Start(name);
                }

                return msg;
            }
            else
            {
                string xml = TemplatesHelper.GetTemplate(TemplateID);
                return ExportToPDF(xml, sqlQuery, subQuery, copies, fileName, miralioParam, templateSettings);
            }
        }

        /// <summary>
        /// Exports template XML to a PDF file. It shows a save dialog and opens the result only
        /// when fileName.IsSuggested is true; otherwise it writes straight to fileName.Name. The
        /// result is "" on success, cancel or no data, and an error text otherwise.
        /// </summary>
        public string ExportToPDF(string TemplateXML, string sqlQuery, SubQuery[] subQuery, int copies, FileName fileName, MIRALIOParameter miralioParam, TemplateSettings templateSettings)
        {
            // Load pdf dll
            try
            {
                // The assembly is loaded only to check that it is present, before any template or
                // database work starts.
                Assembly pdf = Assembly.Load("PdfSharp");
            }
            catch (FileNotFoundException)
            {
                return T.R("Brak biblioteki PdfSharp.dll Proszę przeinstalować oprogramowanie.");
            }

            try
            {
                if (templateSettings.InjectCurrencySymbols)
                    TemplateXML = DoInjectCurrencySymbols(TemplateXML, templateSettings.CurrencyID, templateSettings.VatCurrencyID);

                Trace.TraceInformation("Deserializuję obiekt MIRALIOSerializer...");
                MIRALIOSerializer serializer = new MIRALIOSerializer();
                StringReader reader = new StringReader(TemplateXML);

                var xmlSerializer = SelvaRioSerializerFactory.Create(typeof (MIRALIOSerializer));
                serializer = (MIRALIOSerializer)xmlSerializer.Deserialize(reader);

                Trace.TraceInformation("Pobieram dane z bazy...");

                var conn = Csharp.Coalesce(SqlConn, db.GetConnection());
                try
                {
                    DataManager.Instance.Initialize(conn, false, sqlQuery, subQuery, miralioParam);
                    if (!DataManager.Instance.InitializeDataFromDB(serializer.ItemList))
                        return "";
                }
                finally
                {
                    if (conn != null && this.SqlConn == null)
                        conn.Close();
                }

                // The template's language replaces the one in the passed settings before the items
                // are set up.
                templateSettings.Language = serializer.Language;
                MIRALIOSerializer.SetupItems(serializer.ItemList, templateSettings);

                // Pobierz sztywne marginesy, Ustaw drukarkę i domyślne ustawienia wydruku
                Margins margins = serializer.Margin;

                Size paperSize = Size.Empty;
                // As in the simpler export, missing printers are caught here and replaced by A4. A
                // missing paper size still raises an error from the check below.
                try
                {
                    if (!new PrinterSettings()
                             {
                                    PrinterName = serializer.PrinterName
                                }.IsValid)
                    {
                        PrinterSettings settings = new PrinterSettings();
                        serializer.PrinterName = settings.PrinterName;
                        serializer.PaperName = settings.DefaultPageSettings.PaperSize.PaperName;
                    }

                    SizeF hardMargins = PrinterUtils.Instance.GetHardMargins(serializer.PrinterName, serializer.PaperName);
                    if (margins == null)
                        margins = new Margins((int)hardMargins.Width, (int)hardMargins.Width, (int)hardMargins.Height, (int)hardMargins.Height);

                    // Pobierz stronę z ustawień szablonu.
                    paperSize = GetPageSize(ref serializer);
                    if (paperSize == Size.Empty)
                        throw new Exception(string.Format(T.R("W domyślnej drukarce szablonu brak jest papieru o nazwie '{0}'. Proszę wybrać odpowiedni papier w ustawieniach szablonu."), serializer.PaperName));
                }
                catch (InvalidPrinterException)
                {
                    // Zero margins are applied only when the template has none of its own.
                    Trace.TraceWarning("Brak zainstalowanej drukarki. Przyjmuję domyślny rozmiar papieru A4...");
                    paperSize = TemplatesHelper.PaperSizes.A4;
                    if (margins == null)
                        margins = new Margins(0, 0, 0, 0);
                }

                if (serializer.Landscape)
                    paperSize = new Size(paperSize.Height, paperSize.Width);



                if (serializer.PrintingMode == null)
                    serializer.PrintingMode = new PrintingMode();

                if (copies > 0)
                    serializer.PrintingMode.CopyCount = copies;

                Trace.TraceInformation("Generuję wydruk...");
                using (PrintoutGenerator printoutGenerator = new PrintoutGenerator(serializer.ItemList,
                            paperSize, serializer.PrintingMode, serializer.DeserializeConcatMgr(serializer.ItemList), margins))
                {
                    printoutGenerator.TemplateSettings = templateSettings;

                    // A non-suggested name is used without any dialog. Children of a complex
                    // export always arrive here without the flag.
                    string name = fileName.Name;
                    if (fileName.IsSuggested)
                    {
                        SaveFileDialog saveDoc = new SaveFileDialog();
                        saveDoc.Filter = "PDF File (*.pdf)|*.pdf";
                        saveDoc.FileName = name;
                        if (saveDoc.ShowDialog() != DialogResult.OK)
                            return "";

                        name = saveDoc.FileName;
                    }

                    // The generator writes to this path during its export run, started from the
                    // progress dialog below.
                    printoutGenerator.PdfExportFile = name;
                    ProgressDialog progressDialog = new ProgressDialog(
                        new System.Threading.ThreadStart(
                            printoutGenerator.ExportToPDF),
                        new ProgressDialog.StopThreadDelegate(
                            printoutGenerator.CancelExportToPDFThread),
                        new ProgressDialog.GetMaxValueDelegate(
                            printoutGenerator.GetPDFGenerationMaxProgressValue),
                        new ProgressDialog.GetCurrentValueDelegate(
                            printoutGenerator.GetPDFGenerationProgressValue),
                        T.R("Generowanie pliku PDF..."));
                    progressDialog.Text = T.R("Eksport do PDF");
                    // The BreakPDFGeneration check catches a run that stopped even though the
                    // dialog did not return Cancel. Either way, the method only logs and returns
                    // "".
                    if (progressDialog.StartLoading() == DialogResult.Cancel || printoutGenerator.BreakPDFGeneration)
                        Trace.TraceInformation("Anulowano generowanie pliku PDF");
					else if (fileName.IsSuggested)
					{
						try
						{
							Process.Start(name);
						}
						catch (Exception e)
						{
							Trace.TraceError("Nie udało się otworzyć pliku " + name);
							return T.R("Nie udało się otworzyć pliku PDF") + " " + name + Environment.NewLine + e.Message;
						}
					}
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Wyjątek podczas generowania PDF: " + ex);
                MsgBox.ShowError(ex, "Wystąpił błąd podczas generowania PDF: @1", ex);
                return T.R("Wystąpił problem podczas generowania PDF") + ": " + ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Fills in new settings in the current UI language and no parameter object, then delegates
        /// to the full ExportToPDF overload.
        /// </summary>
        public string ExportToPDF(int TemplateID, string sqlQuery, SubQuery[] subQuery, int copies, FileName fileName)
        {
            m_templateID = TemplateID;
		    return ExportToPDF(TemplateID, sqlQuery, subQuery, copies, fileName, null, 
                new TemplateSettings(T.Language, true));
        }

        /// <summary>
        /// Carries an export target path and whether the user should still confirm it in a save
        /// dialog. IsSuggested true means a dialog is shown with Name prefilled, and the file is
        /// opened after export.
        /// </summary>
        public class FileName
        {
            /// <summary>
            /// This constructor leaves IsSuggested false, so the name is used directly with no
            /// dialog and no opening of the file.
            /// </summary>
            public FileName(string fileName)
            {
                Name = fileName;
            }

            /// <summary>
            /// The isDefault argument sets IsSuggested.
            /// </summary>
            public FileName(string fileName, bool isDefault)
            {
                Name = fileName;
                IsSuggested = isDefault;
            }

            /// <summary>
            /// A shared static instance with an empty name and IsSuggested true, meaning "ask the
            /// user".
            /// </summary>
            public static readonly FileName Empty = new FileName("", true);

            /// <summary>
            /// These fields are public and mutable. Changing them on the shared Empty instance
            /// would affect every later caller that uses it.
            /// </summary>
            public string Name;
            public bool IsSuggested;
        
        }

		/// <summary>
		/// Builds new event args carrying the ID of the template set most recently by the calling
		/// method. In the multi-template print loop, that is the current child's ID.
		/// </summary>
		private void printoutGenerator_PrintToPDFEventHandler(object sender, EventArgs e)
		{
		    TemplatePrintingEventArgs args = new TemplatePrintingEventArgs();
			args.TemplateID = m_templateID;
			if (PrintToPDFEventHandler != null)
				PrintToPDFEventHandler(this, args);
		}

		/// <summary>
		/// Metoda, która pobiera rozmiar strony dla szablonu. Jeśli papier nie jest dostępny w drukarce, wyświetli dialog do jego ustawienia.
		/// Wywołujący metodę musi sobie poradzić z rozmiarem pustym, który oznacza nieznaleziony papier.
		/// </summary>
		/// <returns>Rozmiar papieru lub pusty rozmiar, jeśli nie znaleziono.</returns>
		private Size GetPageSize(ref MIRALIOSerializer miralioSerializer)
		{
			// Returns the portrait size of the named paper on the named printer. Size.Empty comes
			// back when the printer has no paper with that name.
			Size paperSize = PrinterUtils.Instance.GetPageSize(miralioSerializer.PrinterName, miralioSerializer.PaperName);
			// The search by paper kind runs only when the template also stores a PaperSize;
			// otherwise an empty size goes straight to the fit check.
			if (paperSize == Size.Empty && miralioSerializer.PaperSize != null)
			{
				Trace.TraceInformation("Brak papieru " + miralioSerializer.PaperName + ". Szukam innego...");
				// Nie ma takiego papieru w domyślnej drukarce.
				// Szukamy innego papieru o takiej samej nazwie
				foreach (PaperSize size in PrinterUtils.Instance.GetPaperSizes(miralioSerializer.PrinterName))
				{
					Trace.TraceInformation("Sprwdzam papier: " + size.PaperName);
					// Papers are matched by Kind, not by name. If the user declines one match, the
					// loop keeps looking for another paper of the same kind.
					if (size.Kind == miralioSerializer.PaperSize.Kind)
					{
						Trace.TraceInformation("Pasuje!");
						// To ten. Pytamy użytkowika, czy załadować.
                        if (MsgBox.ShowQuestion("W bieżącej drukarce brak jest papieru o nazwie @1. Czy wykorzystać papier @2?", miralioSerializer.PaperName, size.PaperName) == DialogResult.Yes)
						{
							miralioSerializer.PaperName = size.PaperName;
							// An accepted substitute skips the fit check and returns at once; the
							// new name is stored on the template.
							return new Size(size.Width, size.Height);
						}
					}
				}
			}

			// An empty paper size yields a 0x0 area, so a template with items fails this check.
			// The user is then asked to choose a paper size.
			if (!TemplateFitsPaperSize(miralioSerializer.ItemList, paperSize, miralioSerializer.Landscape))
				if (MsgBox.ShowQuestion("Rozmiar szablonu przekracza rozmiar strony na wybranej drukarce, co może skutkować nieprawidłowym wydrukiem. Czy chcesz wybrać inny rozmiar strony wydruku?") == DialogResult.Yes)
				{
                    // The dialog only allows choosing paper; margins, orientation and printer are
                    // fixed.
                    var dialog = new PageSetupDialog
					{
						Document = PrinterUtils.Instance.GetPrintDocument(miralioSerializer.PrinterName, miralioSerializer.PaperName),
						AllowMargins = false,
						AllowOrientation = false,
						AllowPrinter = false,
						AllowPaper = true
					};

					if (dialog.ShowDialog() == DialogResult.OK)
					{
						miralioSerializer.PaperName = dialog.PageSettings.PaperSize.PaperName;
						// This recursion repeats the lookup, the kind search and the fit check
						// with the chosen paper. Each repeat needs the user to confirm the dialog
						// again, so it ends when the user declines or cancels.
						return GetPageSize(ref miralioSerializer); // Ponawiamy z nowym papierem.
					}
				}
			return paperSize;
		}

		/// <summary>
		/// Tests only each item's Point against a rectangle the size of the page, so an item that
		/// starts inside but extends past the edge still counts as inside.
		/// </summary>
		private bool TemplateFitsPaperSize(List<MIRALIOItemBase> list, Size printingArea, bool landscape)
		{
            // Uwaga! elementy tabeli nie znajdują się na tej liście
			int outside = 0;
			// printingArea arrives in portrait form, so landscape swaps it here. Example: 827x1169
			// in landscape becomes a rectangle 1169 wide and 827 high.
			Rectangle rect = new Rectangle(0, 0, landscape ? printingArea.Height : printingArea.Width, landscape ? printingArea.Width : printingArea.Height);
			foreach (MIRALIOItemBase item in list)
				if (!rect.Contains(item.Point))
					outside += 1;
			// Fits means fewer than 10% of the items lie outside. Example: with 20 items, 1
			// outside passes, but 2 outside fail because 2 < 2.0 is false. An empty list also
			// fails, because 0 < 0 is false.
			return outside < 0.1 * list.Count; // Naiwna heurystyka ;)
		}

	    /// <summary>
	    /// Resolves the display symbols for the main currency and the VAT currency, then injects
	    /// them into the template XML.
	    /// </summary>
	    private string DoInjectCurrencySymbols(string xml, int currencyID, int vatCurrencyID)
	    {
	        // A currency ID of -1 selects the default currency from the application settings.
	        // Where a currency has no Symbol, its ShortName is used.
	        var ccy = CurrencyDAO.Instance.GetCurrency(currencyID == -1 
                ? Ustawienia.DefaultCurrency.ID 
                : currencyID);
            var symbol = String.IsNullOrEmpty(ccy.Symbol)
                ? ccy.ShortName
                : ccy.Symbol;

            // A VAT currency ID of -1 reuses the main currency's symbol; any other ID is looked up
            // on its own.
            var vatSymbol = symbol;
            if (vatCurrencyID != -1)
            {
                var vatCcy = CurrencyDAO.Instance.GetCurrency(vatCurrencyID);
                vatSymbol = String.IsNullOrEmpty(vatCcy.Symbol)
                    ? vatCcy.ShortName
                    : vatCcy.Symbol;
            }

            // This operates on the XML text, so its result is then deserialized like any template
            // loaded from the database.
            return TemplatesHelper.InjectCurrencySymbols(xml, symbol, vatSymbol);
        }


	}

}
