/*
 * Builds, when the control loads, one edit field for each visible dedicated column of the table in
 * Table. The columns come from DedicatedColumnsDAO, filtered by DocumentType, ItemGroup and
 * IsProduct. Each column becomes a Panel that holds a caption and an editor chosen by the column
 * type, such as a text box, combo, date picker, check box, or link label with buttons. The editor
 * is stored in MapColumnToControl under the column key, and user edits set that key in
 * MapColumnToDirtyFlag. Buttons find their editor by the control name kept in their Tag, and
 * link-style fields keep their value in the LinkData of their first Link. Field widths come from
 * RecalculateControlsWidth before the fields are built, and UpdateSize passes the resulting height
 * on to a parent TableLayoutPanel row, the parent form and ChangeHeight subscribers, so Table, the
 * filters and ColumnInitValues must be set before Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Properties;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Commons;
using magazyn.Logika.Helpers;
using magazyn.Forms;
using magazyn.Forms.Base;
using magazyn.Forms.Articles;
using magazyn.Forms.DedicatedColumns;
using magazyn.Forms.Utils;
using magazyn.Commons.Utils;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using System.IO;
using System.Diagnostics;
using magazyn.Commons.Enums;
using magazyn.Logika.GS1;
using magazyn.HintTextBoxNS;

namespace magazyn.Controls.DedicatedColumns
{
    /// <summary>
    /// Implements LMCustomBinder because the AccountLink editor is given this control as its
    /// CustomBinder, so reading and writing that field's bound value runs through
    /// SetCustomBindingValue and GetCustomBindingValue below.
    /// </summary>
    public class ucDedicatedFields : UserControl, LMCustomBinder
    {
        /// <summary>
        /// Raised at the end of every UpdateSize call with the newly computed height, including the
        /// horizontal scroll bar allowance when that bar is visible.
        /// </summary>
        public event EventHandler<ChangeHeightEventArgs> ChangeHeight;
        /// <summary>
        /// Raised by the attachment handlers with the column and its new value (the url, or
        /// DBNull.Value after a delete); LoadAttachment treats a missing subscriber as an error.
        /// </summary>
        public event EventHandler<DedicatedColumnValueChangedEventArgs> DedicatedColumnValueChanged;
        /// <summary>
        /// Raised by the refresh button of Expression fields, with that field's LMTextBox as
        /// sender; it is only invoked while some handler is subscribed.
        /// </summary>
        public event EventHandler RefreshControl;
        public const int XMargin = 5;
        public int YMargin = 1;
        /// <summary>
        /// Added to the right edge of every field panel so the ErrorProvider icon has room beside
        /// the editor.
        /// </summary>
        public int ErrorIconWidth = 15;
        /// <summary>
        /// These widths are the defaults used when neither AutoSpan nor UseTableLayout is set;
        /// otherwise RecalculateControlsWidth overwrites them from the layout panel's client width.
        /// </summary>
        public int DecimalFieldWidth = 70;
        public int LinkFieldWidth = 200;
        public int AttachmentFieldWidth = 174;
        public int StringFieldWidth = 226;
        public int ComboFieldWidth = 226;
        public const int ButtonWidth = 21;
        public const int ItemHeight = 21;
        /// <summary>
        /// Stays null until Load fetches the columns; ucDedicatedFields_SizeChanged checks for null
        /// before ResizeControls walks this list.
        /// </summary>
        private List<DedicatedColumn> m_columns = null;
        private DedicatedColumnsDAO m_dao = DedicatedColumnsDAO.Instance;
        public int LabelWidth = 70;
        /// <summary>
        /// Keyed by DedicatedColumn.Column; GenerateBox uses Dictionary.Add, so building a second
        /// field for the same column key throws ArgumentException.
        /// </summary>
        public Dictionary<string, Control> MapColumnToControl = new Dictionary<string, Control>();
        /// <summary>
        /// Values set here before Load replace the DAO default for a column; a null entry becomes
        /// an empty string. They only take effect for types whose editor reads that value (Decimal,
        /// String, Bool, Date), because combos take their default inside InitCombo.
        /// </summary>
        public Dictionary<string, object> ColumnInitValues = new Dictionary<string, object>();
        /// <summary>
        /// Last height returned by GetDedicatedHeight, compared in layoutPanel_ClientSizeChanged so
        /// UpdateSize runs only when the height really changes.
        /// </summary>
        private int m_latestDedicatedColumnsHeight = 0;
        /// <summary>
        /// Created in Load as either a TableLayoutPanel or a FlowLayoutPanel, depending on
        /// UseTableLayout; every field panel and the optional heading label are its children.
        /// </summary>
        private Panel m_layoutPanel;
        private Button m_tabButton;
        private bool m_useTableLayout = false;
        private int m_minLabelWidth = 0;
        private bool m_autoSpan = false;
        private bool m_autoScrollLayoutPanel = false;
        private bool m_autoLayoutParentForm = true;
        private bool m_allowResizeParentWindow = true;
        private string m_table = null;
        private string m_label = null;
        private bool m_allowMoveToTab = false;
        private RRM m_documentType;
        /// <summary>
        /// Passed unchanged to GetDedicatedColumns as the product filter; Unset is the starting
        /// state.
        /// </summary>
        private Trilean m_isProduct = Trilean.Unset;
        private string m_itemGroup = null;
        /// <summary>
        /// Only stored and returned here; no code in this control reads it.
        /// </summary>
        private int m_rowID = -1;
        /// <summary>
        /// Flipped by TabButton_Click only after the parent form reports that the move to or from a
        /// separate tab succeeded.
        /// </summary>
        private bool m_isDedFieldsTabbed = false;

        private IContainer components;
        private ToolTip toolTip;
        private ErrorProvider errorProvider;

        /// <summary>
        /// The tab button is placed in the top right corner using the width at construction time;
        /// UpdateSize places it again after every height change, and Load shows it only when
        /// AllowMoveToTab is set.
        /// </summary>
        public ucDedicatedFields()
        {
            InitializeComponent();

            //tab button
            m_tabButton = new Button();
            m_tabButton.Text = "...";
            m_tabButton.Size = new Size(15, 15);
            m_tabButton.Location = new Point(this.Width - m_tabButton.Width, 0);
            m_tabButton.Click += TabButton_Click;
            this.Controls.Add(m_tabButton);
            m_tabButton.BringToFront();
            toolTip.SetToolTip(m_tabButton, T.R("Przenieś do osobnej zakładki"));
        }

        /// <summary>
        /// Casts the layout panel, so it returns null before Load and throws InvalidCastException
        /// when UseTableLayout was false and a FlowLayoutPanel was created.
        /// </summary>
        public TableLayoutPanel TblLayoutPanel { get { return (TableLayoutPanel)m_layoutPanel; } }

        /// <summary>
        /// Read in Load, when the layout panel is created, and in RecalculateControlsWidth;
        /// changing it after Load does not rebuild the panel.
        /// </summary>
        public bool UseTableLayout
        {
            get { return m_useTableLayout; }
            set 
            {
                m_useTableLayout = value;
            }
        }

        /// <summary>
        /// Applied last in RecalculateControlsWidth, so it wins over the cap of half the client
        /// width. For example, with a cap of 98 and MinLabelWidth 120, labels end up 120 wide.
        /// </summary>
        public int MinLabelWidth
        {
            get { return m_minLabelWidth; }
            set 
            {
                m_minLabelWidth = value;
            }
        }

        /// <summary>
        /// When true, field widths are stretched to the client width, and every SizeChanged of this
        /// control recomputes the widths and resizes the existing editors.
        /// </summary>
        public bool AutoSpan
        {
            get { return m_autoSpan; }
            set
            {
                m_autoSpan = value;
            }
        }

        public bool AutoScrollLayoutPanel
        {
            get { return m_autoScrollLayoutPanel; }
            set
            {
                m_autoScrollLayoutPanel = value;
            }
        }

        /// <summary>
        /// Used as the DAO filter for both the column list and the combo values. The value "Towar"
        /// also enables refresh buttons on Expression fields and item-group filtering in
        /// UpdateControlsForItemGroup.
        /// </summary>
        public string Table
        {
            get { return m_table; }
            set
            {
                m_table = value;
            }
        }

        /// <summary>
        /// Optional heading, translated through T.R, shown above the fields only when at least one
        /// column was returned.
        /// </summary>
        public string Label
        {
            get { return m_label; }
            set
            {
                m_label = value;
            }
        }

        /// <summary>
        /// When true, UpdateSize adjusts the row of a parent TableLayoutPanel to the new height.
        /// </summary>
        public bool AutoLayoutParentForm
        {
            get { return m_autoLayoutParentForm; }
            set { m_autoLayoutParentForm = value; }
        }

        /// <summary>
        /// Lets UpdateSize grow or shrink the parent form by the change in row height, and only
        /// while that form's state is Normal.
        /// </summary>
        public bool AllowResizeParentWindow
        {
            get { return m_allowResizeParentWindow; }
            set { m_allowResizeParentWindow = value; }
        }

        /// <summary>
        /// Read once in Load to decide whether the tab button is visible.
        /// </summary>
        public bool AllowMoveToTab
        {
            get { return m_allowMoveToTab; }
            set 
            {
                m_allowMoveToTab = value; 
            }
        }

        /// <summary>
        /// DocumentType, IsProduct and ItemGroup are only passed to GetDedicatedColumns in Load, so
        /// they must be set before the control is shown.
        /// </summary>
        public RRM DocumentType
        {
            get { return m_documentType; }
            set
            {
                m_documentType = value;
            }
        }

        public Trilean IsProduct
        {
            get { return m_isProduct; }
            set
            {
                m_isProduct = value;
            }
        }
        public string ItemGroup
        {
            get { return m_itemGroup; }
            set
            {
                m_itemGroup = value;
            }
        }

        public int RowID 
        {
            get { return m_rowID; } 
            set { m_rowID = value; } 
        }

        public bool IsDedFieldsTabbed
        {
            get { return m_isDedFieldsTabbed; }
            set { m_isDedFieldsTabbed = value; }
        }

        /// <summary>
        /// Builds the layout panel before the DesignMode check, so the designer shows an empty
        /// panel without touching the database. After that it fills the fields and subscribes to
        /// the parent form.
        /// </summary>
        private void ucDedicatedFields_Load(object sender, EventArgs e)
        {
            //init layout
            if (UseTableLayout)
            {
                TableLayoutPanel layout = new TableLayoutPanel();
                layout.ColumnCount = 2;
                m_layoutPanel = layout;
            }
            else
            {
                m_layoutPanel = new FlowLayoutPanel();
                m_layoutPanel.BackColor = SystemColors.Control;
            }
            // Scrolling is fixed here from AutoScrollLayoutPanel; ucDedicatedFields_SizeChanged
            // may toggle it temporarily later.
            m_layoutPanel.AutoScroll = m_autoScrollLayoutPanel;
            this.Controls.Add(m_layoutPanel);
            m_layoutPanel.Dock = DockStyle.Fill;

            //init components
            if (this.DesignMode)
                return;
            InitDedicatedFields();
            // Form events are hooked only if the control is already inside a form at load;
            // otherwise the form's size changes are not followed here.
            if (this.ParentForm != null)
            {
                this.ParentForm.FormClosing += ParentForm_FormClosing;
                this.ParentForm.SizeChanged += ParentForm_SizeChanged;
                this.ParentForm.Shown += ParentForm_Shown;
                Ustawienia.ZmodyfikowanoDaneUstawienEvent += Ustawienia_ZmodyfikowanoDaneUstawienEvent;
            }

            m_tabButton.Visible = m_allowMoveToTab;

            // The count includes every returned column, even those skipped while building because
            // they are invisible, unnamed or belong to another table.
            TabStop = m_columns.Count > 0;
        }

        /// <summary>
        /// Works only inside a SelvaRioForm. Each click switches between moving the control to its
        /// own tab and returning it, and the state and tooltip change only when the form call
        /// returns true.
        /// </summary>
        void TabButton_Click(object sender, EventArgs e)
        {
            if (ParentForm == null || !(ParentForm is SelvaRioForm))
                return;

            if (m_isDedFieldsTabbed)
            {
                if (((SelvaRioForm)ParentForm).UnTabControl(this))
                {
                    m_isDedFieldsTabbed = false;
                    toolTip.SetToolTip(m_tabButton, T.R("Przenieś do osobnej zakładki"));
                }
            }
            else if (((SelvaRioForm)ParentForm).MoveControlToSeparateTab(this, T.R("Pola dedykowane")))
            {
                m_isDedFieldsTabbed = true;
                toolTip.SetToolTip(m_tabButton, T.R("Wróć do okna głównego"));
            }
        }

        void Ustawienia_ZmodyfikowanoDaneUstawienEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes the subscription to the static settings event, which would otherwise keep a
        /// reference to this control after the form closes. The new delegate instances match the
        /// ones added earlier because delegates compare equal by target and method.
        /// </summary>
        void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Ustawienia.ZmodyfikowanoDaneUstawienEvent -= new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent);
            if (this.ParentForm != null)
            {
                this.ParentForm.FormClosing -= new FormClosingEventHandler(ParentForm_FormClosing);
                this.ParentForm.SizeChanged -= new EventHandler(ParentForm_SizeChanged);
            }
        }

        /// <summary>
        /// Minimized states are skipped. UpdateSize is called with false so that resizing the form
        /// never feeds back into a change of the form's height.
        /// </summary>
        void ParentForm_SizeChanged(object sender, EventArgs e)
        {
            if (this.ParentForm == null)
                return;
            if ((this.ParentForm.WindowState == FormWindowState.Normal) ||
                (this.ParentForm.WindowState == FormWindowState.Maximized))
                UpdateSize(false);
        }

        /// <summary>
        /// Recomputes the height once the form first appears with its real size, again leaving the
        /// form height as it is.
        /// </summary>
        void ParentForm_Shown(object sender, EventArgs e)
        {
            if ((this.ParentForm.WindowState == FormWindowState.Normal) ||
                (this.ParentForm.WindowState == FormWindowState.Maximized))
                UpdateSize(false);
        }

        /// <summary>
        /// The button's Tag holds the name of its LinkLabel; Controls.Find searches nested panels,
        /// and indexing [0] throws when nothing matches, which the catch below reports. When the
        /// dialog is cancelled the link is cleared without setting the dirty flag.
        /// </summary>
        void accountLinkButton_Click(object sender, EventArgs e)
        {
            try
            {
                string menuItemKey = (sender as Button).Tag.ToString();
                LinkLabel linkLabel = this.Controls.Find(menuItemKey, true)[0] as LinkLabel;
                if (linkLabel == null)
                    return;

                frmSearch form = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Accounts);
                form.BlockAllWarehouses = true;
                form.Multiselect = false;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    string accountName = ContractorDAO.Instance.GetContractorName(form.SelectedElement);
                    //do etykiety ustaw link do artykułu, zeby załatwić wyświetlanie okna po kliknięciu
                    LinkLabel.Link link = new LinkLabel.Link();
                    // The "AID:" prefix is what linkLabel_Click looks for to open an account form
                    // instead of an item or document.
                    link.LinkData = "AID:" + form.SelectedElement.ToString(); //ID:x - pojedyczna pozycja
                    linkLabel.Links.Clear();
                    linkLabel.Links.Add(link);
                    linkLabel.Text = accountName;
                    MapColumnToDirtyFlag[(linkLabel.Tag as DedicatedColumn).Column] = true;
                }
                else
                {
                    linkLabel.Links.Clear();
                    linkLabel.Text = "";
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas edycji wartości pola LINK: @1", exc.Message);
            }
        }

        /// <summary>
        /// The column type picks the search mode. An item is stored as "ID:" plus its id, and a
        /// document as the link built by PrepareDocLink. Cancelling the dialog empties the label.
        /// </summary>
        void itemOrDocLinkButton_Click(object sender, EventArgs e)
        {
            try
            {
                string menuItemKey = (sender as Button).Tag.ToString();
                LinkLabel linkLabel = this.Controls.Find(menuItemKey, true)[0] as LinkLabel;
                if (linkLabel == null)
                    return;
                // The LinkLabel's Tag is the DedicatedColumn given to it in GenerateBox; the
                // direct cast throws if the Tag is anything else.
                DedicatedColumn column = (DedicatedColumn)linkLabel.Tag;

                //okno wyboru towaru
                frmSearch form = new frmSearch(Program.g_FormaGlowna, (column.Type == "ItemLink" ? SearchFormSelectModes.Items : SearchFormSelectModes.Documents));
                form.Multiselect = false;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    LinkLabel.Link link = new LinkLabel.Link();
                    if (column.Type == "ItemLink")
                    {
                        string articleName = ArticlesDAO.Instance.GetArticleName(form.SelectedElement);
                        //do etykiety ustaw link do artykułu, zeby załatwić wyświetlanie okna po kliknięciu
                        link.LinkData = "ID:" + form.SelectedElement.ToString(); //ID:x - pojedyczna pozycja
                        linkLabel.Text = articleName;
                    }
                    else if (column.Type == "DocLink")
                    {
                        string label;
                        link.LinkData = DedicatedColumnHelper.PrepareDocLink(form.SelectedDocumentID, out label);
                        linkLabel.Text = label;
                    }
                    else
                        throw new Exception("Not supported dedicated column type: " + column.Type);

                    // Links are replaced only after a supported type filled the link, so the
                    // exception above leaves the label's previous link in place.
                    linkLabel.Links.Clear();
                    linkLabel.Links.Add(link);
                    MapColumnToDirtyFlag[(linkLabel.Tag as DedicatedColumn).Column] = true;
                }
                else
                {
                    linkLabel.Links.Clear();
                    linkLabel.Text = "";
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas edycji wartości pola LINK: @1", exc.Message);
            }
        }

        /// <summary>
        /// Edits the text of a Link field through frmLinkEdit, pre-filled with the current text;
        /// the field is marked modified only when the dialog returns OK.
        /// </summary>
        void linkButton_Click(object sender, EventArgs e)
        {
            try
            {
                string menuItemKey = (sender as Button).Tag.ToString();
                TextBox tb = this.Controls.Find(menuItemKey, true)[0] as TextBox;

                frmLinkEdit form = new frmLinkEdit(tb.Text);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    tb.Text = form.LinkData;
                    MapColumnToDirtyFlag[(tb.Tag as DedicatedColumn).Column] = true;
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas edycji wartości pola LINK: @1", exc.Message);
            }
        }

        /// <summary>
        /// Only Expression fields of the "Towar" table get this button. The field's value is not
        /// computed here; subscribers to RefreshControl receive the text box and do the work.
        /// </summary>
        void refreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (RefreshControl != null)
                {
                    string menuItemKey = (sender as Button).Tag.ToString();
                    LMTextBox tb = this.Controls.Find(menuItemKey, true)[0] as LMTextBox;
                    RefreshControl.Invoke(tb, EventArgs.Empty);
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas edycji wartości pola LINK: @1", exc.Message);
            }
        }

        /// <summary>
        /// Runs only when the label holds exactly one link with a non-empty url, and only after the
        /// user confirms. Listeners get DBNull.Value before the file is deleted, and the label then
        /// goes back to "...".
        /// </summary>
        void attachmentDeleteButton_Click(object sender, EventArgs e)
        {
            try
            {
                string menuItemKey = (sender as Button).Tag.ToString();
                LinkLabel ll = this.Controls.Find(menuItemKey, true)[0] as LinkLabel;
                if (ll == null)
                    return;

                if (ll.Links.Count != 1)
                    return;

                DedicatedColumn dedCol = null;
                if (ll.Tag is DedicatedColumn)
                    dedCol = (DedicatedColumn)ll.Tag;
                else
                    throw new Exception("no DedicatedColumn in LinkLabel");

                // A link with null LinkData yields an empty url, which makes the check below skip
                // the whole deletion.
                string url = ll.Links[0].LinkData != null ? ll.Links[0].LinkData.ToString() : "";

                if (!Str.IsEmpty(url) &&
                    MsgBox.ShowQuestion("Czy na pewno chcesz usunąć załącznik?") == System.Windows.Forms.DialogResult.Yes)
                {
                    MapColumnToDirtyFlag[dedCol.Column] = true;
                    if (DedicatedColumnValueChanged != null)
                        DedicatedColumnValueChanged(this, new DedicatedColumnValueChangedEventArgs(dedCol, DBNull.Value));

                    //remove attachment file
                    DedicatedColumnHelper.DeleteAttachment(url);

                    ll.Links.Clear();
                    ll.Text = "...";
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas edycji wartości pola: @1", exc.Message);
            }
        }

        /// <summary>
        /// Opens whatever url the attachment label currently stores; an empty label has no link and
        /// is ignored.
        /// </summary>
        void attachmentLabel_Click(object sender, EventArgs e)
        {
            try
            {
                LinkLabel ll = (LinkLabel)sender;
                if (ll.Links.Count > 0 && ll.Links[0].LinkData != null)
                {
                    DedicatedColumnHelper.OpenSelvaRioAttachment(ll.Links[0].LinkData.ToString());
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas otwierania załącznika: @1", exc.Message);
            }
        }

        void attachmentFromDbButton_Click(object sender, EventArgs e)
        {
            LoadAttachment(true, sender);
        }

        /// <summary>
        /// Shared by the "from database" and "from disk" buttons. A cancelled dialog returns before
        /// anything changes. The new url is written to the label, marked modified and sent to
        /// listeners, and only then is the previous attachment file deleted.
        /// </summary>
        private void LoadAttachment(bool loadFromDB, object sender)
        {
            try
            {
                string menuItemKey = (sender as Button).Tag.ToString();
                LinkLabel ll = this.Controls.Find(menuItemKey, true)[0] as LinkLabel;
                if (ll == null)
                    return;

                DedicatedColumn dedCol = null;
                if (ll.Tag is DedicatedColumn)
                    dedCol = (DedicatedColumn)ll.Tag;
                else
                    throw new Exception("no DedicatedColumn in LinkLabel");

                //stary załącznik
                string oldAttachment = null;
                // oldAttachment stays null when the label has no link and becomes an empty string
                // when the link has no data; both skip the deletion at the end through
                // Str.IsEmpty.
                if (ll.Links.Count == 1)
                    oldAttachment = ll.Links[0].LinkData != null ? ll.Links[0].LinkData.ToString() : "";

                LinkLabel.Link link;
                string url;
                if (loadFromDB)
                {
                    frmDedicatedColumnAttachmentsInDb form = new frmDedicatedColumnAttachmentsInDb(dedCol);
                    if (form.ShowDialog() != DialogResult.OK)
                        return;

                    url = DedicatedColumnHelper.AttachmentLinkFromID(form.AttachmentID);
                }
                else
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Multiselect = false;
                    if (ofd.ShowDialog() != DialogResult.OK)
                        return;

                    FileInfo fi = new FileInfo(ofd.FileName);
                    // MaxDedColAttachmentSize is in KB. With a limit of 500 (512000 bytes), a
                    // 600000-byte file is rejected and reported as 585 KB, because the long
                    // division truncates 585.94.
                    if (fi.Length > Ustawienia.MaxDedColAttachmentSize * 1024)
                    {
                        MsgBox.ShowWarning("Rozmiar pliku @1 KB przekracza maksymalny rozmiar załącznika: @2 KB.", ((int)(fi.Length / 1024)), Ustawienia.MaxDedColAttachmentSize);
                        return;
                    }

                    // The file is added through the helper before the label changes, so a failure
                    // there leaves the field and the old attachment untouched.
                    url = DedicatedColumnHelper.AddAttachment(ofd.FileName, dedCol);
                }

                link = new LinkLabel.Link();
                link.LinkData = url;
                ll.Links.Clear();
                ll.Links.Add(link);
                ll.Text = DedicatedColumnHelper.AttachmentUrlToName(url);
                MapColumnToDirtyFlag[dedCol.Column] = true;

                // With no subscriber the exception is caught below and shown as an error, and the
                // deletion of the old attachment is skipped.
                if (DedicatedColumnValueChanged != null)
                    DedicatedColumnValueChanged(this, new DedicatedColumnValueChangedEventArgs(dedCol, url));
                else
                    throw new Exception("No DedicatedColumnValueChanged listener!");

                //remove old attachment fole
                if (!Str.IsEmpty(oldAttachment))
                    DedicatedColumnHelper.DeleteAttachment(oldAttachment);
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas edycji wartości pola: @1", exc.Message);
            }
        }

        void attachmentButton_Click(object sender, EventArgs e)
        {
            LoadAttachment(false, sender);
        }

        void linkLabel_Click(object sender, EventArgs e)
        {
            try
            {
                LinkLabel ll = (LinkLabel)sender;
                if (ll.Links.Count > 0 && ll.Links[0].LinkData != null)
                {
                    string linkData = ll.Links[0].LinkData.ToString();
                    if (linkData.StartsWith("ID:"))
                    {
                        int articleID = 0;
                        if (int.TryParse(linkData.Substring("ID:".Length), out articleID))
                            FormDispatcher.OpenItemForm(articleID);
                    }
                    else if (linkData.StartsWith("AID:"))
                    {
                        int accountID = 0;
                        if (int.TryParse(linkData.Substring("AID:".Length), out accountID))
                            FormDispatcher.OpenAccountForm(accountID);
                    }
                    else
                    {
                        int docTypeID = 0;
                        int docID = 0;
                        if (linkData.StartsWith("lmdoc://") && DedicatedColumnHelper.DocLinkToID(linkData, out docTypeID, out docID))
                            Program.g_FormaGlowna.OtworzDokument(docID, (RRM)docTypeID);
                    }
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas edycji wartości pola LINK: @1", exc.Message);
            }
        }

        /// <summary>
        /// For Combo, free text typed by the user is added to the list so it stays selectable. For
        /// ComboDef only existing entries are allowed, so with items {"A","B"} a typed "C" is
        /// cleared when focus leaves; both checks use exact matches.
        /// </summary>
        private void combo_Leave(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            DedicatedColumn column = (DedicatedColumn)combo.Tag;
            if (column.Type == "Combo")
            {
                //wstaw jako nową wartość tylko wtedy, gdy tekst wpisany do comboboxa nie statnowi wartości z rozwijanej listy
                string def = combo.Text;
                if (def != "" &&
                    combo.SelectedIndex == -1 && //ustawiony jest tekst, ale nie indeks -> użytkownik sam wpisał wartość
                    !combo.Items.Contains(def)) //upewnij się, że wpisana wartość nie jest już w liście dostępnych wartości
                {
                    combo.Items.Add(def);
                }
            }
            else if (column.Type == "ComboDef")
            {
                string def = combo.Text;
                //jeśli tekst wpisany przez użytkownika nie jest pusty, ale nie ma takiej wartości w combo boxie, wyczyść go
                if (!string.IsNullOrEmpty(def) && !combo.Items.Contains(def))
                {
                    combo.Text = "";
                }
            }
        }

        /// <summary>
        /// This is bound to ValueChanged once the initial value is set, so any later change of the
        /// date, including one made from code, marks the column modified.
        /// </summary>
        void DateTimePicker_Click(object sender, EventArgs e)
        {
            MapColumnToDirtyFlag[(((DateTimePicker)sender).Tag as DedicatedColumn).Column] = true;
        }

        /// <summary>
        /// The button's Tag names its date picker. Clearing sets NullableValue to null and marks
        /// the column modified explicitly, whether or not the picker raises ValueChanged for it.
        /// </summary>
        void DateTimeClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                string dtpKey = (sender as Button).Tag.ToString();
                LMDateTimePicker dtp = this.Controls.Find(dtpKey, true)[0] as LMDateTimePicker;
                dtp.NullableValue = null;
                MapColumnToDirtyFlag[(dtp.Tag as DedicatedColumn).Column] = true;
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd podczas edycji wartości pola DATA: @1", exc.Message);
            }
        }

        /// <summary>
        /// Initialise LabelWidth , DecimalFieldWidth and StringFieldWidth variables.
        /// Create dedicated fields' labels and textboxes.
        /// </summary>
        private void InitDedicatedFields()
        {
            //Fill list of dedicated columns
            m_columns = m_dao.GetDedicatedColumns(m_table, true, DocumentType, ItemGroup, IsProduct);

            //Calulate fields' width
            RecalculateControlsWidth();

            //Generate dedicated fields' controls
            m_layoutPanel.SuspendLayout();
            //label
            if (m_columns.Count > 0 && !string.IsNullOrEmpty(m_label))
            {
                Label label = new Label();
                label.Text = T.R(m_label);
                label.AutoSize = true;
                if (UseTableLayout)
                    TblLayoutPanel.SetColumnSpan(label, 2);
                m_layoutPanel.Controls.Add(label);
            }
            foreach (DedicatedColumn column in m_columns)
            {
                // Besides invisible and unnamed columns, rows for another table are skipped, so
                // only fields of m_table are built.
                if (column.Table != m_table || !column.Visible || string.IsNullOrEmpty(column.Name))
                    continue;
                m_layoutPanel.Controls.Add(GenerateBox(column));
            }
            m_layoutPanel.ResumeLayout();



            //Resize control
            UpdateSize();
        }

        /// <summary>
        /// Called after building and on layout changes; it may also change the parent form's
        /// height.
        /// </summary>
        private void UpdateSize()
        {
            UpdateSize(true);
        }

        /// <summary>
        /// Computes the height from the last child of the layout panel and pushes it to the parent
        /// row, the parent form and ChangeHeight listeners. The false overload, used by the form's
        /// own size events, never changes the form height.
        /// </summary>
        private void UpdateSize(bool changeParentFormSize)
        {
            int newHeight = 0;
            if (m_layoutPanel.Controls.Count > 0)
            {
                Control lastControl = m_layoutPanel.Controls[m_layoutPanel.Controls.Count - 1];
                // Leaves half of the last control's height as bottom space. For example, a last
                // panel with Bottom 120 and Height 26 gives 133; the scroll bar allowance is added
                // to newHeight only, after Height has been set.
                Height = newHeight = lastControl.Bottom + lastControl.Height / 2;
                if (HorizontalScroll.Visible)
                    newHeight += SystemInformation.HorizontalScrollBarHeight;
            }
            else
                Height = newHeight = 0;

            if (AutoLayoutParentForm && Parent != null && Parent is TableLayoutPanel && ParentForm != null)
            {
                TableLayoutPanel tlp = (TableLayoutPanel)Parent;
                int row = tlp.GetRow(this);
                if (row >=0 && row < tlp.RowCount)
                {
                    // The old row height is read before the new value is written. The form then
                    // grows by the difference, for example old 100 and new 133 gives a form 33
                    // pixels taller; for rows that are not Absolute the difference is taken from
                    // whatever Height the style holds.
                    int oldRowSize = (int)tlp.RowStyles[row].Height;
                    if (tlp.RowStyles[row].SizeType == SizeType.Absolute)
                        tlp.RowStyles[row].Height = newHeight;
                    ((TableLayoutPanel)Parent).Scale(new SizeF(1f, 1f));

                    if (changeParentFormSize && AllowResizeParentWindow && ParentForm.WindowState == FormWindowState.Normal)
                        ParentForm.Height += newHeight - oldRowSize;
                }
            }
            // Keeps the tab button at the top right, since the control's width may have changed.
            m_tabButton.Location = new Point(this.Width - m_tabButton.Width, 0);
            if (ChangeHeight != null)
                ChangeHeight(this, new ChangeHeightEventArgs(newHeight));
        }

        /// <summary>
        /// Uses the same formula as UpdateSize but counts only a Panel as the last control, so a
        /// layout panel holding just the heading label yields 0.
        /// </summary>
        public int GetDedicatedHeight()
        {
            int height = 0;
            if (m_layoutPanel.Controls.Count > 0)
            {
                Control lastControl = m_layoutPanel.Controls[m_layoutPanel.Controls.Count - 1];
                if (lastControl is Panel)
                {
                    Panel panel = (Panel)lastControl;
                    height = panel.Bottom + panel.Height / 2;
                    if (HorizontalScroll.Visible)
                        height += SystemInformation.HorizontalScrollBarHeight;
                }
            }
            return height;
        }

        /// <summary>
        /// Entries are only ever set to true in this control; WasModified treats a missing key as
        /// not modified.
        /// </summary>
        public Dictionary<string, bool> MapColumnToDirtyFlag = new Dictionary<string, bool>();

        /// <summary>
        /// The DAO default is replaced by ColumnInitValues when present. The caption sits at
        /// XMargin and the editor starts at the caption's right edge plus XMargin. Each panel is as
        /// wide as its rightmost control plus XMargin and ErrorIconWidth: with LabelWidth 70 the
        /// editor starts at 80, a 70-wide decimal box ends at 150, and the panel is 170 wide. An
        /// unlisted type gives an empty panel.
        /// </summary>
        private Panel GenerateBox(DedicatedColumn column)
        {
            string value = DedicatedColumnsDAO.Instance.GetDefaultValue(column);
            if (ColumnInitValues.ContainsKey(column.Column))
                value = ColumnInitValues[column.Column] != null ? ColumnInitValues[column.Column].ToString() : "";

            Panel box = new Panel();
            box.Tag = column;

            Label label = new Label();
            label.AutoSize = false;
            label.Location = new Point(XMargin, YMargin);

            label.Width = LabelWidth;
            label.Text = column.Name + ":";
            label.Name = "lb" + column.Column;

            // The validation handler is attached before the initial value is set, so an
            // out-of-range default is flagged at once. Only key presses mark this field modified,
            // and decimal.TryParse reads the default with the current culture.
            if (column.Type == "Decimal")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                LMTextBox textBox = new LMTextBox();
                textBox.Location = new Point(labelWidth, YMargin);
                textBox.Width = DecimalFieldWidth;
                textBox.Name = "tb" + column.Column;
                textBox.Tag = column;
                textBox.Mandatory = column.Mandatory;
                textBox.ValueType = ValueTypes.Decimal;
                if (column.Precision != -1)
                {
                    textBox.Precision = column.Precision;
                    textBox.PrecisionType = PrecisionTypes.Custom;
                }
                else
                    textBox.PrecisionType = PrecisionTypes.Sum;
                if (column.MinValue.HasValue)
                    textBox.MinValue = column.MinValue.Value;
                if (column.MaxValue.HasValue)
                    textBox.MaxValue = column.MaxValue.Value;
                // Out-of-range input is not corrected; textBox_Decimal_TextChanged reports it
                // through errorProvider.
                textBox.AutoCorrectMinMaxValue = false;
                textBox.TextAlign = HorizontalAlignment.Right;
                textBox.KeyDown += textBox_KeyDown;
                textBox.TextChanged += textBox_Decimal_TextChanged;

                label.Height = textBox.Height;
                label.TextAlign = ContentAlignment.MiddleRight;

                //Add controls
                box.Controls.Add(textBox);

                //Set width and height of the panel
                box.Width = textBox.Right + XMargin + ErrorIconWidth;
                box.Height = textBox.Bottom + YMargin;

                decimal decValue;
                if (decimal.TryParse(value, out decValue))
                {
                    //Set decimal field
                    textBox.Value = decValue;
                }

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, textBox);

            }
            else if (column.Type == "Expression")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                LMTextBox textBox = new LMTextBox();
                textBox.Location = new Point(labelWidth, YMargin);
                textBox.Width = DecimalFieldWidth;
                textBox.Name = "tb" + column.Column;
                textBox.Tag = column;
                textBox.Mandatory = column.Mandatory;
                textBox.ValueType = ValueTypes.Decimal;
                if (column.Precision != -1)
                {
                    textBox.Precision = column.Precision;
                    textBox.PrecisionType = PrecisionTypes.Custom;
                }
                else
                    textBox.PrecisionType = PrecisionTypes.Sum;
                textBox.TextAlign = HorizontalAlignment.Right;

                label.Height = textBox.Height;
                label.TextAlign = ContentAlignment.MiddleRight;

                //Add controls
                textBox.ReadOnly = true;
                textBox.BindingMode = BindingModes.OnlyRead;
                box.Controls.Add(textBox);

                //Set width and height of the panel
                box.Height = textBox.Bottom + YMargin;

                // The refresh button widens the panel by its own width plus margin, because the
                // panel width is then measured from the button.
                if (m_table == "Towar")
                {
                    Button refreshButton = new Button();
                    refreshButton.Image = Resources.arrow_refresh;
                    refreshButton.Top = textBox.Top;
                    refreshButton.Left = textBox.Right + XMargin;
                    refreshButton.Name = "refresh" + column.Column;
                    refreshButton.Tag = textBox.Name;
                    refreshButton.Size = new Size(ButtonWidth, ItemHeight);
                    refreshButton.UseVisualStyleBackColor = true;
                    refreshButton.Click += refreshButton_Click;
                    box.Controls.Add(refreshButton);

                    box.Width = refreshButton.Right + XMargin + ErrorIconWidth;
                }
                else
                {
                    box.Width = textBox.Right + XMargin + ErrorIconWidth;
                }

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, textBox);

            }
            else if (column.Type == "String")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                LMTextBox textBox = new LMTextBox();
                textBox.Location = new Point(labelWidth, YMargin);
                textBox.Width = StringFieldWidth;
                textBox.Name = "tb" + column.Column;
                textBox.Tag = column;
                textBox.Mandatory = column.Mandatory;
                textBox.ValueType = ValueTypes.String;
                textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);

                if (column.MaxLength != -1)
                    textBox.MaxLength = column.MaxLength;

                label.Height = textBox.Height;
                label.TextAlign = ContentAlignment.MiddleRight;

                //Add controls
                box.Controls.Add(textBox);

                //Set width and height of the panel
                box.Width = textBox.Right + XMargin + ErrorIconWidth;
                box.Height = textBox.Bottom + YMargin;

                textBox.Text = value;
                // This is attached after the initial value is assigned, so a default or initial
                // value does not mark the column modified.
                textBox.TextChanged += Tb_TextChanged;

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, textBox);
            }
            else if (column.Type == "Link")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                LMTextBox textBox = new LMTextBox();
                textBox.Location = new Point(labelWidth, YMargin);
                textBox.Width = LinkFieldWidth - ButtonWidth - XMargin;
                textBox.Name = "tb" + column.Column;
                textBox.Tag = column;
                textBox.Mandatory = column.Mandatory;
                textBox.ValueType = ValueTypes.String;
                textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
                textBox.MaxLength = 500;

                label.Height = textBox.Height;
                label.TextAlign = ContentAlignment.MiddleRight;

                Button linkButton = new Button();
                linkButton.Image = Resources.folder_database;
                linkButton.Top = textBox.Top;
                linkButton.Left = textBox.Right + XMargin;
                linkButton.Name = "link" + column.Column;
                linkButton.Tag = textBox.Name;
                linkButton.Size = new Size(ButtonWidth, ItemHeight);
                linkButton.UseVisualStyleBackColor = true;
                linkButton.Click += linkButton_Click;

                Button openButton = new Button();
                openButton.Text = "...";
                openButton.Top = textBox.Top;
                openButton.Left = linkButton.Right + XMargin;
                openButton.Name = "open" + column.Column;
                openButton.Tag = textBox.Name;
                openButton.Size = new Size(ButtonWidth, ItemHeight);
                openButton.UseVisualStyleBackColor = true;
                openButton.Click += BtnLinkOpen_Click;
                toolTip.SetToolTip(openButton, T.R("Otwórz"));

                //Add controls
                box.Controls.Add(textBox);
                box.Controls.Add(linkButton);
                box.Controls.Add(openButton);

                //Set width and height of the panel
                box.Width = openButton.Right + XMargin + ErrorIconWidth;
                box.Height = linkButton.Bottom + YMargin;

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, textBox);

            }
            else if (column.Type == "ItemLink" || column.Type == "DocLink")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                LinkLabel linkLabel = new LinkLabel();
                linkLabel.AutoSize = false;
                linkLabel.Location = new Point(labelWidth, YMargin);
                linkLabel.Width = LinkFieldWidth;
                linkLabel.Height = ItemHeight;
                linkLabel.Name = "ll" + column.Column;
                linkLabel.Tag = column;
                linkLabel.Text = "...";
                linkLabel.TextAlign = ContentAlignment.MiddleLeft;
                linkLabel.Click += linkLabel_Click;

                label.Height = linkLabel.Height;
                label.TextAlign = ContentAlignment.MiddleRight;

                Button linkButton = new Button();
                linkButton.Image = Resources.folder_database;
                linkButton.Top = linkLabel.Top;
                linkButton.Left = linkLabel.Right + XMargin;
                linkButton.Name = "link" + column.Column;
                linkButton.Tag = linkLabel.Name;
                linkButton.Size = new Size(ButtonWidth, ItemHeight);
                linkButton.UseVisualStyleBackColor = true;
                linkButton.Click += itemOrDocLinkButton_Click;

                //Add controls
                box.Controls.Add(linkLabel);
                box.Controls.Add(linkButton);

                //Set width and height of the panel
                box.Width = linkButton.Right + XMargin + ErrorIconWidth;
                box.Height = linkButton.Bottom + YMargin;

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, linkLabel);
            }
            else if (column.Type == "AccountLink")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                HintTextBox hintComboBox = new HintTextBox();
                hintComboBox.Location = new Point(labelWidth, YMargin);
                hintComboBox.Width = StringFieldWidth;
                hintComboBox.Height = ItemHeight;
                hintComboBox.Name = "lormenex" + column.Column;
                hintComboBox.Tag = column;
                hintComboBox.HintTextBoxMode = HintTextBoxModes.ComboBox;
                hintComboBox.Mandatory = column.Mandatory;
                hintComboBox.CustomBinder = this;
                hintComboBox.BindFromFile("Kontrahent.Select1.sql", "IDKontrahenta", "Nazwa",
                    new System.Data.SqlClient.SqlParameter("@Lang", T.Language),
                    new System.Data.SqlClient.SqlParameter("@Pracownik", true),
                    new System.Data.SqlClient.SqlParameter("@Odbiorca", true),
                    new System.Data.SqlClient.SqlParameter("@Dostawca", true));
                hintComboBox.SelectedItemChanged += Lormenex_SelectedItemChanged;

                //Add controls
                box.Controls.Add(hintComboBox);

                //Set width and height of the panel
                box.Width = hintComboBox.Right + XMargin + ErrorIconWidth;
                box.Height = hintComboBox.Bottom + YMargin;

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, hintComboBox);
            }
            else if (column.Type == "Bool")
            {
                LMCheckBox checkBox = new LMCheckBox();
                checkBox.AutoSize = true;
                checkBox.Text = column.Name;
                checkBox.Name = "chk" + column.Column;
                checkBox.Tag = column;
                checkBox.Location = new Point(XMargin, YMargin);
                checkBox.Mandatory = column.Mandatory;
                checkBox.ThreeState = true;
                checkBox.Click += CheckBox_Click;

                //Add controls
                box.Controls.Add(checkBox);

                //Set width and height of the panel
                box.Width = checkBox.Right + XMargin + ErrorIconWidth;
                box.Height = checkBox.Bottom + YMargin;

                bool boolValue;
                if (bool.TryParse(value, out boolValue))
                {
                    checkBox.Checked = boolValue;
                }

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, checkBox);
            }
            else if (column.Type == "Combo" || column.Type == "ComboDef")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                LMComboBox combo = new LMComboBox();
                combo.Name = "cmb" + column.Column;
                combo.Tag = column;
                combo.Location = new Point(labelWidth, YMargin);
                combo.ComboValueType = ComboValueTypes.String;
                combo.Mandatory = column.Mandatory;
                combo.Width = ComboFieldWidth;

                label.Height = combo.Height;
                label.TextAlign = ContentAlignment.MiddleRight;

                //Add values
                InitCombo(combo, column);
                combo.Leave += combo_Leave;

                //Add controls
                box.Controls.Add(combo);



                //Set width and height of the panel
                box.Width = combo.Right + XMargin + ErrorIconWidth;
                box.Height = combo.Bottom + YMargin;

                combo.SelectedIndexChanged += Combo_SelectedIndexChanged;

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, combo);
            }
            else if (column.Type == "Date")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                LMDateTimePicker dtp = new LMDateTimePicker();
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                dtp.Name = "dtp" + column.Column;
                dtp.Width = StringFieldWidth;
                dtp.Tag = column;
                dtp.Mandatory = column.Mandatory;
                dtp.Location = new Point(labelWidth, YMargin);

                label.Height = dtp.Height;
                label.TextAlign = ContentAlignment.MiddleRight;

                box.Controls.Add(dtp);

                Button btn = new Button();
                btn.Top = dtp.Top;
                btn.Name = "btn" + column.Column;
                btn.Left = dtp.Right + 1;
                btn.Size = new Size(ButtonWidth, dtp.Height);
                btn.Tag = dtp.Name;
                btn.Image = Resources.Delete;
                btn.Click += DateTimeClearButton_Click;
                // The clear button is hidden for mandatory columns and whenever Ustawienia.BELBEVIK is
                // set. In those cases the date cannot be emptied from here.
                btn.Visible = !column.Mandatory;
                if (Ustawienia.BELBEVIK) btn.Visible = false;
                box.Controls.Add(btn);

                //Set width and height of the panel
                box.Width = btn.Right + XMargin + ErrorIconWidth;
                box.Height = dtp.Bottom + YMargin;

                //date or empty
                DateTime dt;
                if (DateTime.TryParse(value, out dt))
                    dtp.Value = dt;
                else if (value == "EMPTY")
                    dtp.NullableValue = null;
                dtp.ValueChanged += DateTimePicker_Click;

                MapColumnToControl.Add(column.Column, dtp);
            }
            else if (column.Type == "Attachment")
            {
                box.Controls.Add(label);

                int labelWidth = label.Right + XMargin;

                LMLinkLabel linkLabel = new LMLinkLabel();
                linkLabel.AutoSize = false;
                linkLabel.Location = new Point(labelWidth, YMargin);
                linkLabel.Width = LinkFieldWidth - 2 * ButtonWidth - 2 * XMargin;
                linkLabel.Height = ItemHeight;
                linkLabel.Name = "ll" + column.Column;
                linkLabel.Tag = column;
                linkLabel.Mandatory = column.Mandatory;
                linkLabel.Text = "...";
                linkLabel.TextAlign = ContentAlignment.MiddleLeft;
                linkLabel.Click += attachmentLabel_Click;

                label.Height = linkLabel.Height;
                label.TextAlign = ContentAlignment.MiddleRight;

                Button fromDbButton = new Button();
                fromDbButton.Image = Resources.file;
                fromDbButton.Top = linkLabel.Top;
                fromDbButton.Left = linkLabel.Right + XMargin;
                fromDbButton.Name = "linkDb" + column.Column;
                fromDbButton.Tag = linkLabel.Name;
                fromDbButton.Size = new Size(ButtonWidth, ItemHeight);
                fromDbButton.UseVisualStyleBackColor = true;
                fromDbButton.Click += attachmentFromDbButton_Click;
                toolTip.SetToolTip(fromDbButton, T.R("Wybierz z bazy danych"));

                Button linkButton = new Button();
                linkButton.Image = Resources.folder_database;
                linkButton.Top = linkLabel.Top;
                linkButton.Left = fromDbButton.Right + XMargin;
                linkButton.Name = "link" + column.Column;
                linkButton.Tag = linkLabel.Name;
                linkButton.Size = new Size(ButtonWidth, ItemHeight);
                linkButton.UseVisualStyleBackColor = true;
                linkButton.Click += attachmentButton_Click;
                toolTip.SetToolTip(linkButton, T.R("Wybierz z dysku"));

                Button deleteButton = new Button();
                deleteButton.Image = Resources.Delete;
                deleteButton.Top = linkLabel.Top;
                deleteButton.Left = linkButton.Right + XMargin;
                deleteButton.Name = "linkDel" + column.Column;
                deleteButton.Tag = linkLabel.Name;
                deleteButton.Size = new Size(ButtonWidth, ItemHeight);
                deleteButton.UseVisualStyleBackColor = true;
                deleteButton.Click += attachmentDeleteButton_Click;

                //Add controls
                box.Controls.Add(linkLabel);
                box.Controls.Add(linkButton);
                box.Controls.Add(deleteButton);
                box.Controls.Add(fromDbButton);

                //Set width and height of the panel
                box.Width = deleteButton.Right + XMargin + ErrorIconWidth;
                box.Height = linkButton.Bottom + YMargin;

                //Add field to map db columns -> controls
                MapColumnToControl.Add(column.Column, linkLabel);

            }
            return box;
        }

        void BtnLinkOpen_Click(object sender, EventArgs e)
        {
            try
            {
                string menuItemKey = (sender as Button).Tag.ToString();
                TextBox tb = this.Controls.Find(menuItemKey, true)[0] as TextBox;
                string url;
                string path;
                bool attachment = UrlUtils.IsInternalLinkFormat(tb.Text, out url, out path);
                int textLinkable = UrlUtils.IsTextLinkable(tb.Text);
                if (!attachment && textLinkable == 0) //nie jest to ani załącznik ani link
                    return;

                if (!attachment && textLinkable > 0)
                    path = tb.Text;

                if (UrlUtils.IsTextLinkable(path) == 1 && 
                    !path.StartsWith("http://") && !path.StartsWith("ftp://") && !path.StartsWith("https://"))
                    path = "http://" + path;

                Process.Start(path);

            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd: @1", exc.Message);
            }
        }

        /// <summary>
        /// Checks DecValue against the column's range on every text change; SetError with an empty
        /// string removes the icon. The message shows MinValueTxt and MaxValueTxt in the form [min;
        /// max].
        /// </summary>
        void textBox_Decimal_TextChanged(object sender, EventArgs e)
        {
            LMTextBox value = (LMTextBox)sender;
            DedicatedColumn column = (sender as TextBox).Tag as DedicatedColumn;
            if (!column.ValidateMinMax(value.DecValue))
            {
                errorProvider.SetError(value, Str.Fmt(T.R("Wprowadzona wartość wykracza poza zakres pola: [@1; @2]"), column.MinValueTxt, column.MaxValueTxt));
            }
            else
            {
                errorProvider.SetError(value, "");
            }
        }

        /// <summary>
        /// Attached after the initial text is set, so only later changes, including ones made from
        /// code such as UpdateGs1Fields, mark the String column modified.
        /// </summary>
        void Tb_TextChanged(object sender, EventArgs e)
        {
            MapColumnToDirtyFlag[(((TextBox)sender).Tag
                as DedicatedColumn).Column] = true;
        }

        void Lormenex_SelectedItemChanged(object sender, EventArgs e)
        {
            MapColumnToDirtyFlag[(((HintTextBox)sender).Tag
                as DedicatedColumn).Column] = true;
        }

        void CheckBox_Click(object sender, EventArgs e)
        {
            MapColumnToDirtyFlag[(((CheckBox)sender).Tag
                as DedicatedColumn).Column] = true;
        }

        void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            MapColumnToDirtyFlag[(((ComboBox)sender).Tag
                as DedicatedColumn).Column] = true;
        }

        /// <summary>
        /// Enter is turned into a Tab press so focus moves to the next field, and Handled stops the
        /// text box from processing the key. Keys that KeysHelper says can change text mark the
        /// column modified even before the text actually changes.
        /// </summary>
        void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = true;
            }
            if (KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                MapColumnToDirtyFlag[(((TextBox)sender).Tag
                    as DedicatedColumn).Column] = true;
            }
        }

        /// <summary>
        /// True only for a column with a recorded change; an unknown column key returns false
        /// instead of throwing.
        /// </summary>
        internal bool WasModified(string column)
        {
            return MapColumnToDirtyFlag.ContainsKey(column)
                && MapColumnToDirtyFlag[column];
        }

        /// <summary>
        /// Reapplies the width fields to existing editors after RecalculateControlsWidth, finding
        /// them by the same name prefixes GenerateBox used. It skips any name that does not match
        /// exactly one control, and types not handled here keep their creation widths.
        /// </summary>
        private void ResizeControls()
        {
            foreach (DedicatedColumn column in m_columns)
            {
                if (!column.Visible)
                    continue;
                if (column.Type == "Combo" || column.Type == "ComboDef")
                {
                    Control[] ctrls = m_layoutPanel.Controls.Find("cmb" + column.Column, true);
                    if (ctrls.Length == 1)
                    {
                        ctrls[0].Width = ComboFieldWidth;
                        ctrls[0].Parent.Width = ctrls[0].Right + XMargin + ErrorIconWidth;
                    }
                }
                else if (column.Type == "Decimal")
                {
                    Control[] ctrls = m_layoutPanel.Controls.Find("tb" + column.Column, true);
                    if (ctrls.Length == 1)
                    {
                        ctrls[0].Width = DecimalFieldWidth;
                        ctrls[0].Parent.Width = ctrls[0].Right + XMargin + ErrorIconWidth;
                    }
                }
                else if (column.Type == "Link")
                {
                    Control[] ctrls = m_layoutPanel.Controls.Find("tb" + column.Column, true);
                    if (ctrls.Length == 1)
                    {
                        ctrls[0].Width = LinkFieldWidth - ButtonWidth - XMargin;

                        Control[] linkBtn = m_layoutPanel.Controls.Find("link" + column.Column, true);
                        if (linkBtn.Length == 1)
                            linkBtn[0].Left = ctrls[0].Right + XMargin;

                        Control[] open = m_layoutPanel.Controls.Find("open" + column.Column, true);
                        if (linkBtn.Length == 1)
                        {
                            open[0].Left = linkBtn[0].Right + XMargin;

                            ctrls[0].Parent.Width = open[0].Right + XMargin + ErrorIconWidth;
                        }
                    }
                }
                else if (column.Type == "ItemLink")
                {
                    Control[] ctrls = m_layoutPanel.Controls.Find("ll" + column.Column, true);
                    if (ctrls.Length == 1)
                    {
                        ctrls[0].Width = LinkFieldWidth;

                        Control[] linkBtn = m_layoutPanel.Controls.Find("link" + column.Column, true);
                        if (linkBtn.Length == 1)
                        {
                            linkBtn[0].Left = ctrls[0].Right + XMargin;
                            ctrls[0].Parent.Width = linkBtn[0].Right + XMargin + ErrorIconWidth;
                        }
                    }
                }
                else if (column.Type == "AccountLink")
                {
                    Control[] ctrls = m_layoutPanel.Controls.Find("lormenex" + column.Column, true);
                    if (ctrls.Length == 1)
                    {
                        ctrls[0].Width = StringFieldWidth;
                        ctrls[0].Parent.Width = ctrls[0].Right + XMargin + ErrorIconWidth;
                    }
                }
                else if (column.Type == "String")
                {
                    Control[] ctrls = m_layoutPanel.Controls.Find("tb" + column.Column, true);
                    if (ctrls.Length == 1)
                    {
                        ctrls[0].Width = StringFieldWidth;
                        ctrls[0].Parent.Width = ctrls[0].Right + XMargin + ErrorIconWidth;
                    }
                }
                else if (column.Type == "Date")
                {
                    Control[] ctrls = m_layoutPanel.Controls.Find("dtp" + column.Column, true);
                    if (ctrls.Length == 1)
                    {
                        ctrls[0].Width = StringFieldWidth;
                        ctrls[0].Parent.Width = ctrls[0].Right + XMargin + ErrorIconWidth;

                        Control[] ctrls2 = m_layoutPanel.Controls.Find("btn" + column.Column, true);
                        if (ctrls2.Length == 1)
                            ((Button)ctrls2[0]).Left = ctrls[0].Right + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Dodanie do cmb wartości dostępnych dla danej kolumy 
        /// oraz ustawienie wartości domyślnej
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="column"></param>
        private void InitCombo(LMComboBox combo, DedicatedColumn column)
        {
            string value = DedicatedColumnsDAO.Instance.GetDefaultValue(column);
            if (column.Type == "Combo")
            {
                List<string> items = m_dao.GetColumnValues(m_table, column);
                combo.Items.AddRange(items.ToArray());
                if (!Str.IsEmpty(value))
                    combo.Text = value;
            }
            else if (column.Type == "ComboDef")
            {
                List<string> items = m_dao.GetColumnValues(m_table, column);
                combo.Items.AddRange(items.ToArray());
                if (!Str.IsEmpty(value))
                    combo.SelectedItem = value;
            }
            else
                throw new Exception("Unsupported type of combo dedicated column: " + column.Type);

            combo.MakeSearchableCombo();
        }

        /// <summary>
        /// Recalculate decimalFieldWidth, stringFieldWidth, labelWidth
        /// </summary>
        private void RecalculateControlsWidth()
        {
            int width = 0;
            using (Graphics g = CreateGraphics())
            {
                foreach (DedicatedColumn column in m_columns)
                {
                    if (!column.Visible)
                        continue;
                    SizeF size = g.MeasureString(column.Name + "#", this.Font);
                    if (size.Width > width)
                        width = (int)size.Width;
                }
            }

            // The new Panel is only used to read the default control margin, which is subtracted
            // from the available width.
            Panel panel = new Panel();
            int clientWidth = m_layoutPanel.ClientSize.Width - panel.Margin.Horizontal;
            if (UseTableLayout)
                clientWidth /= 2;

            if (width > 0)
                LabelWidth = width;

            if (LabelWidth > clientWidth / 2)
                LabelWidth = clientWidth / 2;

            if (m_minLabelWidth > LabelWidth)
                LabelWidth = m_minLabelWidth;

            // Field widths are rescaled only in these modes; otherwise they keep their preset
            // values, and only LabelWidth changes.
            if (m_autoSpan || UseTableLayout)
            {
                StringFieldWidth = clientWidth - 20 - LabelWidth - ErrorIconWidth;
                LinkFieldWidth = StringFieldWidth - ButtonWidth - XMargin;

                DecimalFieldWidth = clientWidth/2 - 15 - LabelWidth - ErrorIconWidth - m_layoutPanel.Padding.Left - m_layoutPanel.Padding.Right;
                if (DecimalFieldWidth < 75)
                    DecimalFieldWidth = 75;

                ComboFieldWidth = StringFieldWidth;

                AttachmentFieldWidth = LinkFieldWidth - XMargin - ButtonWidth;
            }

        }

        /// <summary>
        /// Calls UpdateSize only when the measured height differs from the last one, so repeated
        /// size events with the same height do not resize the parent again.
        /// </summary>
        private void layoutPanel_ClientSizeChanged(object sender, EventArgs e)
        {
            int height = GetDedicatedHeight();
            if (m_latestDedicatedColumnsHeight != height)
            {
                m_latestDedicatedColumnsHeight = height;
                UpdateSize();
            }
            else
                m_latestDedicatedColumnsHeight = height;
        }

        /// <summary>
        /// Works only after Load has built the columns and only with AutoSpan. When the scrolled
        /// area is wider than the visible area, AutoScroll is switched off and on again with
        /// DoEvents so the panel recomputes its scroll range before widths are measured.
        /// </summary>
        private void ucDedicatedFields_SizeChanged(object sender, EventArgs e)
        {
            if (m_autoSpan && !DesignMode 
                && m_table != null && m_columns != null)
            {
                if (m_layoutPanel.AutoScroll && 
                    m_layoutPanel.DisplayRectangle.Width != m_layoutPanel.ClientRectangle.Width)
                {
                    m_layoutPanel.AutoScroll = false;
                    Application.DoEvents();
                    m_layoutPanel.AutoScroll = true;
                    Application.DoEvents();
                }

                // DoEvents runs pending messages, which can include closing the form, so the
                // control may already be disposed here.
                if (IsDisposed)
                    return;
                RecalculateControlsWidth();
                ResizeControls();
            }
        }

        /// <summary>
        /// Runs the same path as a user click on the tab button, so the parent form must be a
        /// SelvaRioForm for anything to happen.
        /// </summary>
        internal void FireTabButtonClick()
        {
            m_tabButton.PerformClick();
        }

        /// <summary>
        /// Works only for the "Towar" table. Each field panel's column decides through
        /// IsColumnVisibleForItemGroup whether the panel is shown and enabled, and the heading
        /// label has no column Tag, so it is left alone. The height is not recomputed here.
        /// </summary>
        internal void UpdateControlsForItemGroup(string groupName)
        {
            if (m_table != "Towar")
                return;
            foreach (Control c in m_layoutPanel.Controls)
            {
                if (c.Tag is DedicatedColumn)
                {
                    DedicatedColumn dc = (DedicatedColumn)c.Tag;
                    c.Enabled = c.Visible = dc.IsColumnVisibleForItemGroup(groupName);
                }
            }
        }

        #region LMCustomBinder Members

        /// <summary>
        /// Only AccountLink fields use this binder. A null or DBNull value leaves the current
        /// selection, and FromAccountLinkData returning -1 also leaves it unchanged.
        /// </summary>
        public void SetCustomBindingValue(Control ctrl, object obj)
        {
            if (ctrl.Tag is DedicatedColumn == false)
                throw new Exception("No dedicated column in TAG field: " + ctrl.Tag);
            DedicatedColumn column = (DedicatedColumn)ctrl.Tag;
            if (column.Type == "AccountLink")
            {
                if (!(ctrl is HintTextBox))
                    throw new Exception("Wrong Account Link control: " + ctrl);
                HintTextBox hctrl = (HintTextBox)ctrl;
                if (obj == null || obj == DBNull.Value)
                    return;
                int accID = DedicatedColumnHelper.FromAccountLinkData(obj.ToString());
                if (accID != -1)
                    hctrl.SelectedID = accID;
                return;
            }
            else
                throw new Exception("Not supported dedicated column type: " + column.Type);
        }

        /// <summary>
        /// int.MinValue from SelectedID means nothing is selected: mandatory fields throw
        /// LMBindingMandatoryException, others bind null. A selection is stored as the id together
        /// with the contractor's current name.
        /// </summary>
        public object GetCustomBindingValue(Control ctrl)
        {
            if (ctrl.Tag is DedicatedColumn == false)
                throw new Exception("No dedicated column in TAG field: " + ctrl.Tag);
            DedicatedColumn column = (DedicatedColumn)ctrl.Tag;
            if (column.Type == "AccountLink")
            {
                if (!(ctrl is HintTextBox))
                    throw new Exception("Wrong Account Link control: " + ctrl);
                HintTextBox hctrl = (HintTextBox)ctrl;
                int accID = hctrl.SelectedID;
                if (accID == int.MinValue)
                {
                    if (hctrl.Mandatory)
                        throw new LMBindingMandatoryException(hctrl);
                    return null;
                }
                return DedicatedColumnHelper.ToAccountLinkData(accID, ContractorDAO.Instance.GetContractorName(accID));
            }
            else
                throw new Exception("Not supported dedicated column type: " + column.Type);
        }

        #endregion

        /// <summary>
        /// For each parsed GS1 identifier, every field whose column has the same Gs1AppIdentifier
        /// gets the value; the DAO is queried for each field on each identifier. Only String,
        /// Decimal and Date fields are filled, with a Date needing a DateTime value, and e.Applied
        /// records that at least one field changed.
        /// </summary>
        internal void UpdateGs1Fields(Gs1Parser.Gs1ParserEventArgs e)
        {
            foreach (Gs1IzTypes key in e.Map.Keys)
            {
                object obj = e.Map[key];
                foreach (string column in MapColumnToControl.Keys)
                {
                    Control ctrl = MapColumnToControl[column];
                    DedicatedColumn dedCol = m_dao.GetDedicatedColumn(m_table, column);
                    if (dedCol.Gs1AppIdentifier == (int)key)
                    {
                        if (dedCol.Type == "String")
                        {
                            ((TextBox)ctrl).Text = obj != null ? obj.ToString() : "";
                            e.Applied = true;
                        }
                        else if (dedCol.Type == "Decimal")
                        {
                            ((LMTextBox)ctrl).Value = Converter.AnyNumberTo<decimal>(obj);
                            e.Applied = true;
                        }
                        else if (dedCol.Type == "Date" && obj is DateTime)
                        {
                            DateTime dt = (DateTime)obj;
                            ((DateTimePicker)ctrl).Value = dt;
                            e.Applied = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposing the components container also disposes the toolTip and errorProvider created
        /// inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the toolTip and errorProvider inside the components container, and points the
        /// error provider at this control. Load and SizeChanged are hooked here, so field creation
        /// and width updates start from these two events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip = new ToolTip(this.components);
            this.errorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)this.errorProvider).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ucDedicatedFields
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Name = "ucDedicatedFields";
            this.Size = new Size(392, 204);
            this.Load += new EventHandler(this.ucDedicatedFields_Load);
            this.SizeChanged += new EventHandler(this.ucDedicatedFields_SizeChanged);
            ((ISupportInitialize)this.errorProvider).EndInit();
            this.ResumeLayout(false);
        }
    }
};
