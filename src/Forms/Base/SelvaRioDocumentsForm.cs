/*
 * Base for warehouse document list forms: it refuses to open at run time unless a warehouse is
 * open, and it exports a list of document IDs to PDF. The export asks whether to merge everything
 * into one PDF or write one file per document into a chosen folder, then prints each document
 * through its account's default template. Stored settings are keyed by form name and document
 * type, and fall back to the base form's general setting when no type-specific value exists.
 */
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.Base
{
    public class SelvaRioDocumentsForm : SelvaRioForm
    {
        /// <summary>
        /// Document type the form shows; it is part of every setting key built by
        /// GenerateSettingFullName.
        /// </summary>
        protected RRM m_documentType;

        public RRM DocumentType
        {
            get { return m_documentType; }
        }

        public SelvaRioDocumentsForm() : base()
        {
            // The designer builds the form with no warehouse open, so the warehouse check runs
            // only at run time.
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                if (Magazyny.AktualnyMagazyn == null)
                    throw new LMNoWarehouseOpenedException();
            }
        }

        /// <summary>
        /// Exports with the data source's own row order, since a null sort column skips the ORDER
        /// BY rewrite.
        /// </summary>
        protected bool GeneratePDF(List<object> list, RRM documentType)
        {
            return GeneratePDF(list, documentType, null, false);
        }

        /// <summary>
        /// Returns false on any cancel or error and true once every document has been exported.
        /// Each list element must be a boxed int document ID; anything else fails the cast and is
        /// reported through the general error handler.
        /// </summary>
        protected bool GeneratePDF(List<object> list, RRM documentType, string sortColumn, bool sortAscending)
        {
            IDocumentDAO docDAO = DocumentDAOFactory.CreateDAO(documentType);
            string pdfFileName = "";
            string folderName = "";
            bool generateIntoOnePdfFile = false;

            if (MsgBox.ShowQuestion("Czy chcesz zaznaczone dokumenty wyeksportować do jednego pliku PDF?") == DialogResult.Yes)
            {
                generateIntoOnePdfFile = true;
            }
            
            if (!generateIntoOnePdfFile)
            {
                // Per-file mode needs a target folder; cancelling here returns before the progress
                // window is created.
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return false;
                folderName = dlg.SelectedPath;
            }

            // The progress window has one step per document. The finally block closes it on every
            // exit from the try, including the early return when the save dialog is cancelled.
            var frmPReport = new Forms.Utils.frmProgress(T.R("Generowanie dokumentów do PDF. Proszę czekać..."), list.Count);
            frmPReport.Show(Program.g_FormaGlowna);
            Application.DoEvents();
            try
            {
                MIRALIO.Model.TemplateSettings tSettings = new MIRALIO.Model.TemplateSettings();
                if (generateIntoOnePdfFile)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "PDF File|*.pdf";
                    if (sfd.ShowDialog(this) != DialogResult.OK)
                        return false;

                    pdfFileName = sfd.FileName;

                    // In merged mode every export appends its pages to this one shared PdfDocument
                    // instead of writing its own file. The document is saved only after the loop
                    // has succeeded.
                    tSettings.UseCommonPdfDocument = true;
                    tSettings.PdfDocument = new PdfSharp.Pdf.PdfDocument();
                }

                foreach (object documentID in list)
                {
                    frmPReport.DoStep();
                    Application.DoEvents();

                    int docID = (int)documentID;
                    // Type, number and account are read per document, so the template is chosen
                    // per document even though one DAO serves the whole list.
                    RRM docType = docDAO.GetDocumentType(docID);
                    string docNumber = docDAO.GetNumber(docID);
                    int accountID = docDAO.GetAccountID(docID);

                    int tempID = MIRALIO.TemplatesHelper.GetDefaultTemplate(docType, accountID);
                    // A result of -1 means no default template exists, and the whole export stops
                    // at this document.
                    if (tempID == -1)
                        throw new Exception(T.R("Brak domyślnego szablonu wydruku dla dokumentu:") + " " + docNumber);
                    if (MIRALIO.TemplatesHelper.IsComplexTemplate(tempID))
                        throw new NotSupportedException();
                    string template = MIRALIO.TemplatesHelper.GetTemplate(tempID);

                    if (Commons.Utils.Str.IsEmpty(template))
                        throw new LMException(Commons.Utils.Str.FormatMessage(T.R("Brak domyślnego szablonu dla typu dokumentu: @1"), docType.ToString()));

                    List<MIRALIO.Model.DAO.SubQuery> additionalQueries = new List<MIRALIO.Model.DAO.SubQuery>();
                    MIRALIO.Model.DAO.MIRALIOParameter additionalParameter = null;
                    MIRALIO.UI.Dialogs.TemplateType templateType = MIRALIO.UI.Dialogs.TemplateType.Dokumenty;
                    // Produces the main query and may replace the template, settings, template
                    // type, subqueries and parameter through the ref arguments.
                    string query = MIRALIO.TemplatesHelper.PrepareTemplate(docID, docType, ref additionalQueries, ref additionalParameter, ref templateType, ref template, ref tSettings);
 
                    // Sorting is applied only to the subqueries, not to the main query.
                    if (sortColumn != null)
                    {
                        foreach (MIRALIO.Model.DAO.SubQuery sq in additionalQueries)
                        {
                            sq.Query = MIRALIO.TemplatesHelper.SetQueryOrderBy(sq.Query, sortColumn, sortAscending, false, "@ID");
                        }
                    }
                    

                    string pdfReportSource = "";
                    if (!generateIntoOnePdfFile)
                    {
                        // The document number, made file-name-safe, becomes the file name. In
                        // merged mode the path stays empty and the output goes to
                        // tSettings.PdfDocument instead.
                        pdfReportSource = System.IO.Path.Combine(folderName, Commons.Utils.FileUtils.ToProperFileName(docNumber) + ".pdf");
                    }

                    MIRALIO.TemplatePrinting.FileName pdfF = new MIRALIO.TemplatePrinting.FileName(pdfReportSource, false);

                    MIRALIO.TemplatePrinting templatePrinter = new MIRALIO.TemplatePrinting();
                    string brkReason = templatePrinter.ExportToPDF(template, query, additionalQueries.ToArray(), 1, pdfF, additionalParameter, tSettings);
                    // An empty string means success; any other text is the printer's reason for
                    // failing and aborts the batch.
                    if (brkReason != "")
                        throw new Exception(T.R("Wystąpił błąd podczas wydruku:") + " " + brkReason);
                }

                if (generateIntoOnePdfFile)
                {
                    tSettings.PdfDocument.Save(pdfFileName);
                }
            }
            catch (NotSupportedException)
            {
                frmPReport.Close();
                Application.DoEvents();

                MsgBox.ShowWarning("Zbiorczy wydruk szablonów złożonych nie jest obsługiwany.");
                return false;
            }
            catch (Exception exc)
            {
                frmPReport.Close();
                Application.DoEvents();

                MsgBox.ShowError(exc, "Błąd: @1", exc.Message);
                return false;
            }
            finally
            {
                frmPReport.Close();
                Application.DoEvents();
            }

            // This point is reached only after a successful save, so the file exists when it is
            // opened.
            if (generateIntoOnePdfFile)
            {
                if (MsgBox.ShowQuestion("Czy chcesz teraz otworzyć wygenerowany plik?") == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(pdfFileName);
                }
            }

            return true;
        }



        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Adds a menu entry named after the document type and stores the type in Tag so a shared
        /// click handler can tell the entries apart. The returned item lets callers adjust it
        /// further.
        /// </summary>
        protected ToolStripMenuItem AddGenerateButton(ToolStripDropDownButton mnuDropDown, RRM docType, EventHandler eventHandler)
        {
            string btnTitle = DocumentTypeManager.Instance[docType].ShortName;
            if (docType.IsBasicType())
                btnTitle = T.R(btnTitle);

            ToolStripMenuItem mnuItem = new ToolStripMenuItem();
            mnuItem.Text = DocumentTypeManager.Instance[docType].Name;
            mnuItem.Tag = docType;
            mnuItem.Click += new EventHandler(eventHandler.Invoke);
            mnuDropDown.DropDownItems.Add(mnuItem);
            return mnuItem;
        }

        /// <summary>
        /// Does nothing by default; derived forms can override it to select a row by document ID.
        /// </summary>
        public virtual void SelectDocWithID(int id)
        { }

        protected override string GenerateSettingFullName(string settingName)
        {
            // A null DocumentType leaves an empty middle segment, giving a key of the form
            // Name..setting.
            string fullName = this.Name + "." + DocumentType?.ToString() + "." + settingName;

            // A key longer than 100 characters throws instead of being stored.
            if (fullName.Length > 100) throw new Exception("To long setting name: " + fullName);

            return fullName;
        }
        public override int LoadSettingInt(string name)
        {
            int saved;
            // Falls back to the base lookup when the type-specific value is missing or is not an
            // integer.
            if (Int32.TryParse(Ustawienia.WczytajUstawienie(GenerateSettingFullName(name)), out saved)) return saved;
            return base.LoadSettingInt(name);
        }

        protected override string LoadSetting(string name)
        {
            // Gdy nie ma ustawienia dla danego typu dokumentu, szukamy ustawienia ogólnego formy.

            string saved = Ustawienia.WczytajUstawienie(GenerateSettingFullName(name));

            // Only an empty string triggers the fallback to the form-wide setting; any other value
            // is returned unchanged.
            if (saved == "")
            {
                return base.LoadSetting(name);
            }
            else
            {
                return saved;
            }
        }

    }
}
