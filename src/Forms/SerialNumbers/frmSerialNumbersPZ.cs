/*
 * Collects serial numbers for the articles of one document element in a dialog, one tab per
 * article, each tab holding a ucSerialNumbersPZ control. The library constructor builds a tab for
 * each article of a library with whole-number quantities. The other constructors build a single
 * tab for one article. Each control asks IsSerialNumberUnique before accepting a number, and
 * raises AmountToEnterValueChanged, which refreshes the tab icons. On OK the controls are
 * validated in turn, and the form exposes SerialNumbers and DedicatedRowsIDs as its result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Forms.Base;

namespace magazyn.Forms.SerialNumbers
{
    /// <summary>
    /// Dialog that closes with OK only after every tab passes validation and has nothing left to
    /// enter; Cancel comes from btnCancel and Ignore from btnOmit.
    /// </summary>
    public class frmSerialNumbersPZ : SelvaRioForm
    {
        private int m_elementID = -1;
        private int m_articleID = -1;
        private int m_amount = -1;
        private DateTime m_docDate;
        private RRM m_docType;
        private DocumentDAO m_documentDAO;
        private SerialNumbersDAO m_serialsDao = SerialNumbersDAO.Instance;
        private LibraryDAO m_libraryDao = LibraryDAO.Instance;
        private ArticlesDAO m_articlesDao = ArticlesDAO.Instance;
        private Dictionary<int, decimal> m_articlesFromLibrary;
        /// <summary>
        /// Maps each article ID to the control on its tab; it is filled in the constructor, and its
        /// keys become the keys of SerialNumbers.
        /// </summary>
        private Dictionary<int, ucSerialNumbersPZ> m_articleIDtoCtrl = new Dictionary<int, ucSerialNumbersPZ>();

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Panel panel3;
        private Button btnOmit;
        private TabControl tabControl;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblTitle;
        private ImageList imageList;

        /// <summary>
        /// Tab icons by their index in imageList (ok.ico, cancel.ico).
        /// </summary>
        private enum pb { ok, cancel }

        public Dictionary<int, List<string>> SerialNumbers
        {
            get
            {
                // In the designer the property yields null instead of building a dictionary.
                if (DesignMode) return null;

                var ret = new Dictionary<int, List<string>>();
                foreach (var key in m_articleIDtoCtrl.Keys)
                    ret.Add(key, m_articleIDtoCtrl[key].SerialNumbers);
                return ret;
            }
        }

        /// <summary>
        /// Write-only; a null or empty list is ignored, leaving the controls' hidden serials as
        /// they were, and any other list is given to every control.
        /// </summary>
        public List<string> HiddenSerials
        {
            set
            {
                if (value == null || value.Count == 0) return;

                foreach (var item in m_articleIDtoCtrl.Values)
                {
                    item.HiddenSerials = value;
                }
            }
        }

        /// <summary>
        /// Concatenates the DedicatedRowsIDs of all controls in dictionary order; IDs repeated
        /// across controls are not merged.
        /// </summary>
        public List<int> DedicatedRowsIDs
        {
            get
            {
                var rowsIds = new List<int>();

                foreach (var item in m_articleIDtoCtrl.Values)
                {
                    rowsIds.AddRange(item.DedicatedRowsIDs);
                }

                return rowsIds;
            }
        }

        public frmSerialNumbersPZ(RRM docType, DateTime docDate, int elID, int libraryID, Dictionary<int, decimal> articlesFromLibrary, int amount)
        {
            // A null or empty library throws before anything is built, so the form never opens
            // without tabs.
            if (articlesFromLibrary == null || articlesFromLibrary.Count == 0)
                throw new Exception(T.R("Pusta biblioteka"));

            m_docDate = docDate;
            m_elementID = elID;
            m_articleID = libraryID;
            m_amount = amount;
            m_articlesFromLibrary = articlesFromLibrary;
            m_documentDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(docType);
            m_docType = docType;

            InitializeComponent(); T.Translate(this);

            btnOmit.Visible = false;

            foreach (var key in m_articlesFromLibrary.Keys)
            {
                // Serial numbers are counted one per unit, so a fractional quantity throws: 2.5
                // floors to 2, which differs, while 2.0 passes.
                if (m_articlesFromLibrary[key] != Math.Floor(m_articlesFromLibrary[key]))
                    throw new Exception(T.R("Biblioteka zawiera towary o niecałkowitej ilości"));

                // The control must receive amount times the article's quantity, e.g. amount 3 and
                // quantity 2 give 6 serial numbers for this tab.
                var ux = new ucSerialNumbersPZ(m_docType, key, docDate, m_elementID, m_amount * m_articlesFromLibrary[key], new IsSerialNumberUniqueDelegate(IsSerialNumberUnique));
                ux.Dock = DockStyle.Fill;
                ux.AmountToEnterValueChanged += new EventHandler<EventArgs>(ux_AmountToEnterValueChanged);

                TabPage page = new TabPage();
                // A missing article name gives an empty tab title rather than null.
                page.Text = m_articlesDao.GetArticleName(key) ?? "";
                page.Controls.Add(ux);
                // The control keeps its page so OK and UpdateControls can select or mark the tab
                // of that article.
                ux.TabPage = page;

                tabControl.TabPages.Add(page);
                m_articleIDtoCtrl.Add(key, ux);
            }

            UpdateControls();
        }

        public frmSerialNumbersPZ(RRM docType, DateTime docDate, int elID, int articleID, int amount)
            : this(docType, docDate, elID, articleID, amount, false)
        {
        }

        /// <summary>
        /// passiveMode is handed to the control unchanged; the form itself does not read it.
        /// </summary>
        public frmSerialNumbersPZ(RRM docType, DateTime docDate, int elID, int articleID, int amount, bool passiveMode)
        {
            Construct(docType, docDate, elID, articleID, amount, passiveMode);
        }

        /// <summary>
        /// Same setup as the library constructor, but for one article needing amount serials; no
        /// whole-number check is needed because amount is an int.
        /// </summary>
        private void Construct(RRM docType, DateTime docDate, int elID, int articleID, int amount, bool passiveMode)
        {
            m_docDate = docDate;
            m_elementID = elID;
            m_articleID = articleID;
            m_amount = amount;
            m_documentDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(docType);
            m_docType = docType;

            InitializeComponent(); T.Translate(this);

            btnOmit.Visible = false;

            ucSerialNumbersPZ ux = new ucSerialNumbersPZ(m_docType, m_articleID, docDate, m_elementID, m_amount, new IsSerialNumberUniqueDelegate(IsSerialNumberUnique),passiveMode);
            ux.Dock = DockStyle.Fill;
            ux.AmountToEnterValueChanged += new EventHandler<EventArgs>(ux_AmountToEnterValueChanged);

            TabPage page = new TabPage();
            page.Text = m_articlesDao.GetArticleName(m_articleID) ?? "";
            page.Controls.Add(ux);
            ux.TabPage = page;

            tabControl.TabPages.Add(page);
            m_articleIDtoCtrl.Add(m_articleID, ux);
            UpdateControls();
        }

        /// <summary>
        /// Each control raises this when its remaining count changes, keeping the tab icons
        /// current.
        /// </summary>
        private void ux_AmountToEnterValueChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Checks tabs in dictionary order and stops at the first problem, selecting that tab so
        /// the user sees it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (var item in m_articleIDtoCtrl.Keys)
            {
                var ux = m_articleIDtoCtrl[item];

                // A failed ValidateInput returns at once, with no message from the form itself.
                if (!ux.ValidateInput()) return;

                // A non-zero AmountToEnter means serials remain to be entered for this article.
                if (ux.AmountToEnter != 0)
                {
                    tabControl.SelectedTab = ux.TabPage;
                    MsgBox.ShowInfo("Wprowadź numery seryjne dla towaru: @1", m_articlesDao.GetArticleName(item));
                    return;
                }

                // For stock-take sheets the entered numbers are compared with the serials the DAO
                // lists for the article.
                if (m_docType == RRM.ArkuszSpisowy)
                {
                    var enteredSerials = ux.SerialNumbers;
                    var availableInWarehouse = ux.SerialNumbers;
                    int enteredSerialsCount = enteredSerials.Count;

                    // Both counts are taken before the removal loop, so the checks below compare
                    // the original list sizes.
                    var wrongSerials = m_serialsDao.GetSerialNumbersForArticle(item);
                    var wrongSerialsCount = wrongSerials.Count;

                    // Each entered serial that the DAO listed is removed from wrongSerials and
                    // from availableInWarehouse; what remains in each is what the warnings report.
                    foreach (var sn in enteredSerials)
                    {
                        if (wrongSerials.Remove(sn))
                            availableInWarehouse.Remove(sn);
                    }

                    // When no more serials were entered than are listed, any entry left in
                    // availableInWarehouse is reported together with the listed serials.
                    if (enteredSerialsCount <= wrongSerialsCount && availableInWarehouse.Count > 0)
                    {
                        tabControl.SelectedTab = ux.TabPage;
                        MsgBox.ShowWarning("Wprowadzono niewłaściwe numery seryjne [@1]. Na stanie są numery seryjne: [@2]",
                            ListHelper.ToString(availableInWarehouse), ListHelper.ToString(wrongSerials));
                        return;
                    }
                    // When more serials were entered than are listed, any listed serial still
                    // unmatched is reported as missing.
                    if (enteredSerialsCount > wrongSerialsCount && wrongSerials.Count > 0)
                    {
                        tabControl.SelectedTab = ux.TabPage;
                        MsgBox.ShowWarning("Wprowadzono niewłaściwe numery seryjne. Brakuje istniejących numerów seryjnych: @1",
                            ListHelper.ToString(wrongSerials));
                        return;
                    }

                    // Each remaining entry must also pass IsUniqueExceptSNForElementID for this
                    // article and element.
                    foreach (var sn in availableInWarehouse)
                    {
                        if (!m_serialsDao.IsUniqueExceptSNForElementID(item, sn, m_elementID))
                        {
                            tabControl.SelectedTab = ux.TabPage;
                            MsgBox.ShowWarning("Numer seryjny '@1' już istnieje. Podaj inny numer.", sn);
                            return;
                        }
                    }
                }
                
            }

            // Reached only when every control passed; setting DialogResult before Close lets the
            // caller tell OK from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnOmit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
            Close();
        }

        /// <summary>
        /// Moves keyboard focus into the text box of the control on the newly selected tab.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (var ux in m_articleIDtoCtrl.Values)
            {
                if (ux.TabPage == tabControl.SelectedTab)
                {
                    ux.FocusTextBox();
                }
            }
        }

        /// <summary>
        /// Gives a tab the cancel icon while its control still has serials to enter, and the ok
        /// icon once AmountToEnter is zero; it runs after construction and on each
        /// AmountToEnterValueChanged.
        /// </summary>
        private void UpdateControls()
        {
            foreach (var ux in m_articleIDtoCtrl.Values)
            {
                if (ux.AmountToEnter != 0)
                {
                    ux.TabPage.ImageIndex = (int)pb.cancel;
                }
                else
                {
                    ux.TabPage.ImageIndex = (int)pb.ok;
                }
            }
        }

        /// <summary>
        /// Zwraca true jeżeli numer jest unikalny oraz nie występuje wśród wprowadzonych na kontrolkach.
        /// </summary>
        private bool IsSerialNumberUnique(int itemID, string sn, int elementID)
        {
            // Case-insensitive, so 'ab1' is rejected when 'AB1' is already entered on any tab.
            foreach (var ux in m_articleIDtoCtrl.Values)
            {
                foreach (var item in ux.SerialNumbers)
                {
                    if (string.Compare(item, sn, true) == 0) return false;
                }
            }

            // Stock-take sheets and opening balances skip the database checks; only duplicates
            // within the form count.
            if (m_docType == RRM.ArkuszSpisowy || m_docType == RRM.BilansOtwarcia) return true;

            // The database check uses the article, the element, the document date and the current
            // warehouse.
            if (!m_serialsDao.IsUnique(itemID, sn, elementID, m_docDate, Magazyny.AktualnyMagazyn.Id)) return false;

            // A serial that IsSerialRented reports for this article is rejected.
            if (m_serialsDao.IsSerialRented(sn, itemID)) return false;

            // With the WarehouseWithAttribute setting, a serial on stock in a warehouse found by
            // GetWarehouseWithSnOnStock needs the user's confirmation; -1 means none was found.
            if ((int)Ustawienia.SerialsUniqueness == (int)SerialsUniquenessOptions.WarehouseWithAttribute)
            {
                var warehouseid = SerialNumbersDAO.Instance.GetWarehouseWithSnOnStock(sn, Magazyny.AktualnyMagazyn.Id);
                if (warehouseid != -1)
                {
                    // Answering Yes accepts the duplicate; any other answer rejects it.
                    if (MsgBox.ShowQuestion("Towar o numerze seryjnym @1 już istnieje na stanie w magazynie @2 Czy na pewno dodać duplikat?", sn, SelvaRioDAO.Instance.GetWarehouseName(warehouseid)) == DialogResult.Yes)
                        return true;
                    else
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Disposes the components container, which owns imageList.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three-row layout: a 35-pixel title row, the tab control filling the middle, and a
        /// 35-pixel button row; imageList holds the images that the pb values index.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSerialNumbersPZ));
            btnOK = new Button();
            btnCancel = new Button();
            btnOmit = new Button();
            panel3 = new Panel();
            tabControl = new TabControl();
            imageList = new ImageList(components);
            tableLayoutPanel2 = new TableLayoutPanel();
            lblTitle = new Label();
            panel3.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();

            // btnOK
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(381, 6);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);

            // btnCancel
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(462, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "&Anuluj";
            btnCancel.UseVisualStyleBackColor = true;

            // btnOmit
            btnOmit.Location = new Point(9, 6);
            btnOmit.Name = "btnOmit";
            btnOmit.Size = new Size(155, 23);
            btnOmit.TabIndex = 0;
            btnOmit.Text = "&Pomiń wprowadzanie S/N";
            btnOmit.UseVisualStyleBackColor = true;
            btnOmit.Click += new EventHandler(btnOmit_Click);

            // panel3
            panel3.Controls.Add(btnOmit);
            panel3.Controls.Add(btnCancel);
            panel3.Controls.Add(btnOK);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(3, 518);
            panel3.Name = "panel3";
            panel3.Size = new Size(537, 29);
            panel3.TabIndex = 29;

            // tabControl
            tabControl.Dock = DockStyle.Fill;
            tabControl.ImageList = imageList;
            tabControl.Location = new Point(3, 38);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(537, 474);
            tabControl.TabIndex = 1;
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);

            // imageList
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, "ok.ico");
            imageList.Images.SetKeyName(1, "cancel.ico");

            // tableLayoutPanel2
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(panel3, 0, 2);
            tableLayoutPanel2.Controls.Add(tabControl, 0, 1);
            tableLayoutPanel2.Controls.Add(lblTitle, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel2.Size = new Size(543, 550);
            tableLayoutPanel2.TabIndex = 29;

            // lblTitle
            lblTitle.AutoSize = true;
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lblTitle.Location = new Point(3, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(537, 35);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Wprowadź numery seryjne dla poniższych towarów";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            // frmSerialNumbersPZ
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(543, 550);
            Controls.Add(tableLayoutPanel2);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSerialNumbersPZ";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wprowadź numery seryjne dla dokumentu ";
            panel3.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
