/*
 * Runs a two-step wizard that imports invoices from a JPK_FA XML file. In step one the user picks
 * a file and chooses purchase or sale records. Next then calls VerifyJPK, which reads the header
 * into m_version, rewrites blank country codes to PL and may redirect to a patched temp copy, and
 * ReadJPK, which deserializes that file into m_jpk with a serializer matching the version. Step
 * two binds m_jpk's invoices to the grid, and Finish runs the importer for that version and opens
 * the created documents. m_version and m_jpk are set only in step one, and step-two code casts
 * m_jpk by m_version, so step one must succeed first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using magazyn.Commons.Utils;
using magazyn.Forms.Wizard;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Import;
using magazyn.Logika.JPK.Model.Interfaces;
using magazyn.Logika.JPK.Model.Invoices;
using magazyn.Logika.JPK.Model.Invoices.v1_0;
using magazyn.Logika.JPK.Model.Invoices.v2_0;
using magazyn.Logika.JPK.Model.Invoices.v3_0;
using magazyn.Logika.JPK.Model.Invoices.v4_0;

namespace magazyn.Forms.Documents.Invoices
{
    public class frmImportInvoicesFromJPK : Form
    {
        /// <summary>
        /// Parsed JPK_FA document from ReadJPK; its concrete type is the JPK class of the m_version
        /// namespace, which ShowDocuments and the importers rely on.
        /// </summary>
        private IJPK m_jpk;
        private JPK_FA_Versions m_version;

        private IContainer components;

        private ucWizard ucWizard1;
        private Panel panelLogo;
        private PictureBox pictureBox1;
        private Label lblTitle1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlParent;
        private Panel pnlFileSelect;
        private Label label1;
        private Panel pnlDocuments;
        private Button btnFileSelect;
        private TextBox txtPath;
        private Label label2;
        private DataGridView grdItems;
        private Panel pnlButtons;
        private ProgressBar progressImportu;
        private ListBox lbEvents;
        private GroupBox groupBox1;
        private RadioButton rbSellRecord;
        private RadioButton rbPurchaseRecord;

        /// <summary>
        /// True when "faktury sprzedaży" is checked, which InitializeComponent makes the default;
        /// passed to the importer before DoImport.
        /// </summary>
        private bool ImportAsSellRecord => this.rbSellRecord.Checked;

        public frmImportInvoicesFromJPK()
        {
            this.InitializeComponent();
            T.Translate(this);
        }

        private void frmImportInvoicesFromJPK_Load(object sender, EventArgs e)
        {
            // Forces the wizard onto step one, the file-selection panel, each time the form loads.
            this.ucWizard1.NrKroku = 1;
        }

        /// <summary>
        /// Next: validates and saves the current panel, and advances only when both return true. A
        /// thrown exception shows a message and leaves the step unchanged.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
        {
            try
            {
                if (this.VerifyInputData() && this.SavePanelData())
                {
                    this.ucWizard1.ZmienKrokNa(this.ucWizard1.NrKroku + 1);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania kreatora: @1", new object[] { ex.Message });
            }
        }

        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
        {
            // Back skips validation and saving, so m_jpk and m_version keep what the last Next
            // produced.
            this.ucWizard1.ZmienKrokNa(this.ucWizard1.NrKroku - 1);
        }

        /// <summary>
        /// Finish: on the documents panel, SavePanelData performs the import. Only after it returns
        /// true are goods data refreshed and the dialog closed with OK. Exceptions from the import
        /// land in the catch, and the form stays open.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            if (this.VerifyInputData())
            {
                try
                {
                    if (this.SavePanelData())
                    {
                        Magazyny.OdswiezDaneTowarow(this);
                        base.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas modyfikowania towarów: @1", new object[] { ex.Message });
                }
            }
        }

        private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e)
        {
            // Builds the header, e.g. step 2 gives "... - krok 2/2"; the fixed 2 matches the two
            // panels given to the wizard.
            this.lblTitle1.Text = T.R("Import faktur z pliku JPK_FA") + " - " + T.R("krok") + " " + this.ucWizard1.NrKroku.ToString() + "/2";
            try
            {
                // Fills the grid when the documents panel becomes active; a failed cast or
                // unsupported version is reported here.
                this.LoadPanelData();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", new object[] { ex.Message });
            }
        }

        /// <summary>
        /// txtPath is read-only, so this dialog is the only way to set a path; cancelling keeps the
        /// previous one.
        /// </summary>
        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "JPK files (*.xml)|*.xml";
            openFileDialog.Title = T.R("Wybierz plik");
            DialogResult dialogResult = openFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                this.txtPath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Only the documents panel has data to load; the file panel needs none.
        /// </summary>
        private void LoadPanelData()
        {
            if (this.ucWizard1.ActivePanel == this.pnlDocuments)
            {
                this.ShowDocuments();
            }
        }

        /// <summary>
        /// Dispatches on the active panel. On the file panel it parses the JPK file, and on the
        /// documents panel it runs the import. Any other panel returns true, so navigation
        /// continues.
        /// </summary>
        private bool SavePanelData()
        {
            bool result;
            if (this.ucWizard1.ActivePanel == this.pnlFileSelect)
            {
                result = this.ReadJPK(this.txtPath.Text);
            }
            else
            {
                if (this.ucWizard1.ActivePanel != this.pnlDocuments)
                {
                    result = true;
                }
                else
                {
                    // The file name without directory tags both the start and end log entries.
                    string fileName = Path.GetFileName(this.txtPath.Text);
                    try
                    {
                        // Paired with the finally below, so the end entry is written even when the
                        // importer or version check throws; the exception still reaches the
                        // calling handler.
                        LogsDAO.Instance.AddCustomLog(T.R("Rozpoczęcie importowania faktur z pliku JPK_FA."), fileName);
                        List<int> createdIDs;
                        JpkFaImporter jpk_FAImporter = null;
                        JPK_FA_Versions version = this.m_version;
                        // v1_0 uses the base JpkFaImporter and later versions use their
                        // subclasses. Any other m_version throws before an importer is used.
                        if (version != JPK_FA_Versions.v1_0)
                        {
                            if (version != JPK_FA_Versions.v2_0)
                            {
                                if (version != JPK_FA_Versions.v3_0)
                                {
                                    if (version != JPK_FA_Versions.v4_0)
                                    {
                                        ExceptionHelper.ThrowLMExceptionSoft("Unsupported version of JPK_FA");
                                    }
                                    else
                                    {
                                        jpk_FAImporter = new JpkFaImporterVer4(this.m_jpk, this);
                                    }
                                }
                                else
                                {
                                    jpk_FAImporter = new JpkFaImporterVer3(this.m_jpk, this);
                                }
                            }
                            else
                            {
                                jpk_FAImporter = new JpkFaImporterVer2(this.m_jpk, this);
                            }
                        }
                        else
                        {
                            jpk_FAImporter = new JpkFaImporter(this.m_jpk, this);
                        }

                        // Must be set before DoImport, which receives the sale/purchase choice
                        // only through this property.
                        jpk_FAImporter.ImportAsSellRecord = this.ImportAsSellRecord;
                        // Returns the created count and fills createdIDs with the new document IDs
                        // used for the follow-up list.
                        int createdCount = jpk_FAImporter.DoImport(out createdIDs);
                        // The result window opens only when IDs were created. Its query is the SQL
                        // template with @IDS replaced by the ListHelper string of those IDs, and
                        // EnableModify is turned off on that window.
                        if (createdIDs.Count > 0)
                        {
                            frmInvoices frmInvoices = new frmInvoices(RRM.Faktura, false);
                            frmInvoices.SearchQuery = db.R("Invoices.InvoicesDetailedForIDS.sql").Replace("@IDS", ListHelper.ToString<int>(createdIDs));
                            frmInvoices.Text = T.R("Dokumenty zaimportowane z pliku JPK_FA: " + Path.GetFileName(this.txtPath.Text));
                            frmInvoices.EnableModify = false;
                            Program.g_FormaGlowna.OtworzFormeMDI(frmInvoices);
                        }
                        // Shown even when zero documents were created.
                        MsgBox.ShowInfo("Utworzono @1 dokumentów.", new object[] { createdCount });
                    }
                    finally
                    {
                        LogsDAO.Instance.AddCustomLog(T.R("Zakończenie importowania faktur z pliku JPK_FA."), fileName);
                    }
                    // Reached only when the import did not throw, whatever the number created.
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// The only check is a non-empty path on the file panel; every other panel passes.
        /// </summary>
        private bool VerifyInputData()
        {
            bool result;
            if (this.ucWizard1.ActivePanel == this.pnlFileSelect && string.IsNullOrEmpty(this.txtPath.Text))
            {
                MsgBox.ShowWarning("Proszę wybrać plik JPK_FA.");
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// VerifyJPK runs first: it sets m_version and returns the path to parse, either the
        /// original file or a patched temp copy, or null on failure. The version check comes before
        /// the null check. So if VerifyJPK fails while m_version is still Nieokreślona, the user
        /// sees its error and then this warning.
        /// </summary>
        private bool ReadJPK(string fileName)
        {
            string jpkPath = this.VerifyJPK(fileName);
            bool result;
            if (this.m_version == JPK_FA_Versions.Nieokreślona)
            {
                MsgBox.ShowWarning("Nieobsługiwana wersja pliku JPK_FA.");
                result = false;
            }
            else
            {
                if (jpkPath == null)
                {
                    result = false;
                }
                else
                {
                    try
                    {
                        // Deserialization errors are not caught here; they propagate to the Next
                        // handler after the cursor is restored in finally.
                        this.Cursor = Cursors.WaitCursor;
                        XmlSerializer xmlSerializer = null;
                        // Each version needs the serializer for its own JPK root type. That type
                        // is also what ShowDocuments casts m_jpk back to.
                        if (this.m_version == JPK_FA_Versions.v1_0)
                        {
                            xmlSerializer = SelvaRioSerializerFactory.Create(typeof(magazyn.Logika.JPK.Model.Invoices.v1_0.JPK));
                        }
                        else if (this.m_version == JPK_FA_Versions.v2_0)
                        {
                            xmlSerializer = SelvaRioSerializerFactory.Create(typeof(magazyn.Logika.JPK.Model.Invoices.v2_0.JPK));
                        }
                        else if (this.m_version == JPK_FA_Versions.v3_0)
                        {
                            xmlSerializer = SelvaRioSerializerFactory.Create(typeof(magazyn.Logika.JPK.Model.Invoices.v3_0.JPK));
                        }
                        else if (this.m_version == JPK_FA_Versions.v4_0)
                        {
                            xmlSerializer = SelvaRioSerializerFactory.Create(typeof(magazyn.Logika.JPK.Model.Invoices.v4_0.JPK));
                        }

                        // Reads jpkPath rather than fileName so any P_5A values patched by
                        // VerifyJPK are what gets deserialized.
                        using (StreamReader fileStream = new StreamReader(jpkPath))
                        {
                            this.m_jpk = (IJPK)xmlSerializer.Deserialize(fileStream);
                        }
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                    result = true;
                }
            }
            return result;
        }


        /// <summary>
        /// Returns the path to deserialize, or null when no known version is found or loading
        /// fails. As a side effect it sets m_version and adds messages to the event list.
        /// </summary>
        private string VerifyJPK(string fileName)
        {
            string result;
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(fileName);
                bool patched = false;
                XmlElement documentElement = xmlDocument.DocumentElement;
                string prefix = "";
                XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
                // When the root is prefixed, e.g. "tns:JPK", prefix becomes "tns:" and that prefix
                // is registered so the XPath and tag lookups below resolve in the root's
                // namespace.
                if (!Str.IsEmpty(xmlDocument.DocumentElement.Prefix))
                {
                    prefix = xmlDocument.DocumentElement.Prefix + ":";
                    xmlNamespaceManager.AddNamespace(xmlDocument.DocumentElement.Prefix, xmlDocument.DocumentElement.NamespaceURI);
                }
                // Version detection needs exactly one Naglowek element; with zero or several,
                // m_version is not set here.
                XmlNodeList elementsByTagName = documentElement.GetElementsByTagName(prefix + "Naglowek");
                if (elementsByTagName.Count == 1)
                {
                    foreach (XmlNode xmlNode in elementsByTagName[0].ChildNodes)
                    {
                        // The first KodFormularza child decides. kodSystemowy is compared
                        // case-insensitively with "JPK_FA (1)" to "(4)", and an unrecognised value
                        // stops the loop with m_version unchanged. A missing attribute gives a
                        // null reference that the outer catch reports.
                        if (xmlNode.Name == prefix + "KodFormularza")
                        {
                            XmlAttribute xmlAttribute = xmlNode.Attributes["kodSystemowy"];
                            if (string.Compare(xmlAttribute.Value, "JPK_FA (2)", true) == 0)
                            {
                                this.m_version = JPK_FA_Versions.v2_0;
                                break;
                            }
                            if (string.Compare(xmlAttribute.Value, "JPK_FA (1)", true) == 0)
                            {
                                this.m_version = JPK_FA_Versions.v1_0;
                                break;
                            }
                            if (string.Compare(xmlAttribute.Value, "JPK_FA (3)", true) == 0)
                            {
                                this.m_version = JPK_FA_Versions.v3_0;
                                break;
                            }
                            if (string.Compare(xmlAttribute.Value, "JPK_FA (4)", true) != 0)
                            {
                                break;
                            }
                            this.m_version = JPK_FA_Versions.v4_0;
                            break;
                        }
                    }
                }
                if (this.m_version == JPK_FA_Versions.Nieokreślona)
                {
                    result = null;
                }
                else
                {
                    // With prefix "tns:" this becomes "/tns:JPK/tns:Faktura[tns:P_5A='' or
                    // starts-with(tns:P_5A, ' ')]". It matches invoices whose P_5A is empty or
                    // starts with a space. Invoices with no P_5A element are not matched, since ''
                    // compares false against an empty node-set.
                    elementsByTagName = documentElement.SelectNodes(string.Concat(new string[]
                    {
                "/",
                prefix,
                "JPK/",
                prefix,
                "Faktura[",
                prefix,
                "P_5A='' or starts-with(",
                prefix,
                "P_5A, ' ')]"
                    }), xmlNamespaceManager);
                    // Each matched invoice is logged with its buyer (P_3A) and number (P_2A), and
                    // its country is set to "PL". If either of those elements is absent, the
                    // resulting null reference is reported by the catch below.
                    foreach (object obj in elementsByTagName)
                    {
                        XmlNode invoiceNode = (XmlNode)obj;
                        XmlNode countryNode = invoiceNode.SelectSingleNode(prefix + "P_5A", xmlNamespaceManager);
                        XmlNode numberNode = invoiceNode.SelectSingleNode(prefix + "P_2A", xmlNamespaceManager);
                        XmlNode buyerNode = invoiceNode.SelectSingleNode(prefix + "P_3A", xmlNamespaceManager);
                        System.Diagnostics.Trace.TraceWarning("Brak kraju kontrahenta " + buyerNode.InnerText + " w fakturze " + numberNode.InnerText);
                        this.AddLog(string.Concat(new string[]
                        {
                    "Brak kraju kontrahenta ",
                    buyerNode.InnerText,
                    " w fakturze ",
                    numberNode.InnerText,
                    ". Przyjmuję domyślną wartość PL"
                        }));
                        countryNode.InnerText = "PL";
                        patched = true;
                    }
                    // The patched document goes to a temp file registered in
                    // Program.TemporaryFiles; the user's original file is never rewritten.
                    if (patched)
                    {
                        string tempFileName = FileUtils.GetTempFileName();
                        System.Diagnostics.Trace.TraceInformation("Zapisuję poprawiony plik XML do pliku tymczasowego: " + tempFileName);
                        xmlDocument.Save(tempFileName);
                        Program.TemporaryFiles.Add(tempFileName);
                        result = tempFileName;
                    }
                    else
                    {
                        result = fileName;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any load, XPath or null-reference failure is shown to the user, and null makes
                // ReadJPK return false.
                MsgBox.ShowError(ex, "Błąd: @1", new object[] { ex.Message });
                result = null;
            }
            return result;
        }

        /// <summary>
        /// lbEvents sits on the documents panel, so messages added during step one are visible in
        /// step two.
        /// </summary>
        private void AddLog(string log)
        {
            this.lbEvents.Items.Add(log);
        }

        /// <summary>
        /// Binds the Faktura collection of the version-specific JPK to the grid. The cast only
        /// holds because ReadJPK deserialized m_jpk with the serializer chosen by the same
        /// m_version.
        /// </summary>
        private void ShowDocuments()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                JPK_FA_Versions jpk_FA_Versions = this.m_version;
                if (jpk_FA_Versions != JPK_FA_Versions.v1_0)
                {
                    if (jpk_FA_Versions != JPK_FA_Versions.v2_0)
                    {
                        if (jpk_FA_Versions != JPK_FA_Versions.v3_0)
                        {
                            if (jpk_FA_Versions != JPK_FA_Versions.v4_0)
                            {
                                ExceptionHelper.ThrowLMExceptionSoft("Unsupported version of JPK_FA");
                            }
                            else
                            {
                                this.grdItems.DataSource = ((magazyn.Logika.JPK.Model.Invoices.v4_0.JPK)this.m_jpk).Faktura;
                            }
                        }
                        else
                        {
                            this.grdItems.DataSource = ((magazyn.Logika.JPK.Model.Invoices.v3_0.JPK)this.m_jpk).Faktura;
                        }
                    }
                    else
                    {
                        this.grdItems.DataSource = ((magazyn.Logika.JPK.Model.Invoices.v2_0.JPK)this.m_jpk).Faktura;
                    }
                }
                else
                {
                    this.grdItems.DataSource = ((magazyn.Logika.JPK.Model.Invoices.v1_0.JPK)this.m_jpk).Faktura;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the wizard events. Panel1 is pnlFileSelect and Panel2 is
        /// pnlDocuments, with Panel3 to Panel9 null, giving the two steps. rbSellRecord starts
        /// checked, and the finish button reads "Importuj".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmImportInvoicesFromJPK));
            this.pnlFileSelect = new Panel();
            this.groupBox1 = new GroupBox();
            this.rbSellRecord = new RadioButton();
            this.rbPurchaseRecord = new RadioButton();
            this.btnFileSelect = new Button();
            this.txtPath = new TextBox();
            this.label1 = new Label();
            this.pnlDocuments = new Panel();
            this.lbEvents = new ListBox();
            this.grdItems = new DataGridView();
            this.label2 = new Label();
            this.panelLogo = new Panel();
            this.pictureBox1 = new PictureBox();
            this.lblTitle1 = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pnlParent = new Panel();
            this.pnlButtons = new Panel();
            this.progressImportu = new ProgressBar();
            this.ucWizard1 = new ucWizard();
            this.pnlFileSelect.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlDocuments.SuspendLayout();
            ((ISupportInitialize)this.grdItems).BeginInit();
            this.panelLogo.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            base.SuspendLayout();
            this.pnlFileSelect.Controls.Add(this.groupBox1);
            this.pnlFileSelect.Controls.Add(this.btnFileSelect);
            this.pnlFileSelect.Controls.Add(this.txtPath);
            this.pnlFileSelect.Controls.Add(this.label1);
            this.pnlFileSelect.Dock = DockStyle.Fill;
            this.pnlFileSelect.Location = new System.Drawing.Point(0, 0);
            this.pnlFileSelect.Name = "pnlFileSelect";
            this.pnlFileSelect.Size = new System.Drawing.Size(661, 379);
            this.pnlFileSelect.TabIndex = 3;
            this.groupBox1.Controls.Add(this.rbSellRecord);
            this.groupBox1.Controls.Add(this.rbPurchaseRecord);
            this.groupBox1.Location = new System.Drawing.Point(232, 191);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(179, 75);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Importuj jako";
            this.rbSellRecord.AutoSize = true;
            this.rbSellRecord.Checked = true;
            this.rbSellRecord.Location = new System.Drawing.Point(7, 42);
            this.rbSellRecord.Name = "rbSellRecord";
            this.rbSellRecord.Size = new System.Drawing.Size(107, 17);
            this.rbSellRecord.TabIndex = 1;
            this.rbSellRecord.TabStop = true;
            this.rbSellRecord.Text = "faktury sprzedaży";
            this.rbSellRecord.UseVisualStyleBackColor = true;
            this.rbPurchaseRecord.AutoSize = true;
            this.rbPurchaseRecord.Location = new System.Drawing.Point(7, 19);
            this.rbPurchaseRecord.Name = "rbPurchaseRecord";
            this.rbPurchaseRecord.Size = new System.Drawing.Size(95, 17);
            this.rbPurchaseRecord.TabIndex = 0;
            this.rbPurchaseRecord.Text = "faktury zakupu";
            this.rbPurchaseRecord.UseVisualStyleBackColor = true;
            this.btnFileSelect.Location = new System.Drawing.Point(37, 80);
            this.btnFileSelect.Name = "btnFileSelect";
            this.btnFileSelect.Size = new System.Drawing.Size(100, 23);
            this.btnFileSelect.TabIndex = 3;
            this.btnFileSelect.Text = "Wybierz plik";
            this.btnFileSelect.UseVisualStyleBackColor = true;
            this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);
            this.txtPath.Location = new System.Drawing.Point(143, 83);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(403, 20);
            this.txtPath.TabIndex = 2;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.label1.Location = new System.Drawing.Point(30, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(506, 40);
            this.label1.TabIndex = 1;
            this.label1.Text = "Proszę wybrać plik zawierający importowane dane.";
            this.pnlDocuments.Controls.Add(this.lbEvents);
            this.pnlDocuments.Controls.Add(this.grdItems);
            this.pnlDocuments.Controls.Add(this.label2);
            this.pnlDocuments.Location = new System.Drawing.Point(1000, 1000);
            this.pnlDocuments.Name = "pnlDocuments";
            this.pnlDocuments.Size = new System.Drawing.Size(661, 379);
            this.pnlDocuments.TabIndex = 4;
            this.lbEvents.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.lbEvents.FormattingEnabled = true;
            this.lbEvents.Location = new System.Drawing.Point(3, 321);
            this.lbEvents.Name = "lbEvents";
            this.lbEvents.Size = new System.Drawing.Size(655, 56);
            this.lbEvents.TabIndex = 3;
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.grdItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdItems.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.grdItems.Location = new System.Drawing.Point(-3, 21);
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new System.Drawing.Size(661, 298);
            this.grdItems.TabIndex = 2;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.label2.Location = new System.Drawing.Point(5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(506, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Lista dokumentów z wybranego pliku JPK:";
            this.panelLogo.BackColor = System.Drawing.Color.White;
            this.panelLogo.Controls.Add(this.pictureBox1);
            this.panelLogo.Controls.Add(this.lblTitle1);
            this.panelLogo.Dock = DockStyle.Fill;
            this.panelLogo.Location = new System.Drawing.Point(3, 3);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(661, 62);
            this.panelLogo.TabIndex = 0;
            this.pictureBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.pictureBox1.BackgroundImage = magazyn.Properties.Resources.logo3;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(561, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 62);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.lblTitle1.Location = new System.Drawing.Point(12, 23);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(223, 18);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Import faktur z pliku JPK_FA";
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.pnlParent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelLogo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(667, 493);
            this.tableLayoutPanel1.TabIndex = 2;
            this.pnlParent.Controls.Add(this.pnlFileSelect);
            this.pnlParent.Controls.Add(this.pnlDocuments);
            this.pnlParent.Dock = DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(3, 71);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(661, 379);
            this.pnlParent.TabIndex = 1;
            this.pnlButtons.Controls.Add(this.progressImportu);
            this.pnlButtons.Controls.Add(this.ucWizard1);
            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 456);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(661, 34);
            this.pnlButtons.TabIndex = 2;
            this.progressImportu.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.progressImportu.Location = new System.Drawing.Point(8, 8);
            this.progressImportu.Name = "progressImportu";
            this.progressImportu.Size = new System.Drawing.Size(278, 14);
            this.progressImportu.TabIndex = 9;
            this.progressImportu.Visible = false;
            this.ucWizard1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.ucWizard1.BtnFinishAlwaysEnabled = false;
            this.ucWizard1.FinishButtonText = "Importuj";
            this.ucWizard1.Location = new System.Drawing.Point(292, 3);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 1;
            this.ucWizard1.Panel1 = this.pnlFileSelect;
            this.ucWizard1.Panel2 = this.pnlDocuments;
            this.ucWizard1.Panel3 = null;
            this.ucWizard1.Panel4 = null;
            this.ucWizard1.Panel5 = null;
            this.ucWizard1.Panel6 = null;
            this.ucWizard1.Panel7 = null;
            this.ucWizard1.Panel8 = null;
            this.ucWizard1.Panel9 = null;
            this.ucWizard1.Size = new System.Drawing.Size(366, 31);
            this.ucWizard1.TabIndex = 0;
            this.ucWizard1.NaciscietoPrzyciskDalej += new EventHandler(this.ucWizard1_NaciscietoPrzyciskDalej);
            this.ucWizard1.NaciscietoPrzyciskWstecz += new EventHandler(this.ucWizard1_NaciscietoPrzyciskWstecz);
            this.ucWizard1.NaciscietoPrzyciskZakoncz += new EventHandler(this.ucWizard1_NaciscietoPrzyciskZakoncz);
            this.ucWizard1.ZmienionoNrKroku += new EventHandler(this.ucWizard1_ZmienionoNrKroku);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(667, 493);
            base.Controls.Add(this.tableLayoutPanel1);
            base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            base.Name = "frmImportInvoicesFromJPK";
            this.Text = "Import faktur z pliku JPK";
            base.Load += new EventHandler(this.frmImportInvoicesFromJPK_Load);
            this.pnlFileSelect.ResumeLayout(false);
            this.pnlFileSelect.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlDocuments.ResumeLayout(false);
            ((ISupportInitialize)this.grdItems).EndInit();
            this.panelLogo.ResumeLayout(false);
            this.panelLogo.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlParent.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
