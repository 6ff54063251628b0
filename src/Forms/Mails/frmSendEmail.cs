/*
 * A WinForms dialog that either composes an e-mail with attachments and sends it through SendMail,
 * or shows a stored message read-only. Each of the three public constructors sets the mode. The
 * message-ID constructor loads a saved message and hides the editing controls. The file
 * constructor prefills recipients from the Ustawienia setting. The list constructor sets the
 * Multiple mode, where the form only collects the subject, body, CC, BCC and logo. Load fills the
 * template combo, and a chosen template overwrites the subject, body, CC, BCC and logo link. The
 * send button validates, sends only in Normal mode, and closes with OK.
 */
namespace magazyn.Forms.Mails {
    using magazyn.Forms.Base;
    using magazyn.HintTextBoxNS;
    using magazyn.Logika;
    using magazyn.Logika.DAO;
    using magazyn.Logika.DAO.Documents;
    using magazyn.Logika.Helpers;
    using magazyn.Logika.Mail;
    using magazyn.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class frmSendEmail : SelvaRioForm {
        /// <summary>
        /// Created only by the file constructor when the setting is AddressBook, and otherwise
        /// null. Send and ValidateControls read it only while txtRecipients is hidden, which
        /// happens only in that case.
        /// </summary>
        private HintTextBox lormenexRecipients;
        /// <summary>
        /// Only the list constructor assigns this (Multiple). The other constructors leave the
        /// default, and btnSend_Click sends only when it equals Normal.
        /// </summary>
        private FrmSendEmailModes m_mode;
        private IContainer components;
        private Label lblEmailText;
        private TextBox txtEmailSubject;
        private Label lblEmailSubject;
        private TextBox txtRecipients;
        private Label lblRecipients;
        private Label lblAttachement;
        private TextBox txtAttachement;
        private Button btnCancel;
        private Button btnSend;
        private ErrorProvider errorProvider;
        private RichTextBox txtEmailText;
        private Button btnSentMails;
        private Button btnDeleteAllAttachements;
        private ToolTip toolTip1;
        private Button btnAddAttachment;
        private TextBox txtUDW;
        private Label lblUDW;
        private TextBox txtDW;
        private Label lblDW;
        private ComboBox cmbTemplate;
        private Label lblTemplate;
        private LinkLabel linkLogo;
        private Button btnLogoSelect;
        private Label lblLogo;
        private Button btnAddDocAttachments;

        public string Subject {
            get {
                return this.txtEmailSubject.Text;
            }
        }

        /// <summary>
        /// Converted to HTML on every read, so it reflects the current text box contents.
        /// </summary>
        public string MessageBody {
            get {
                return MailUtils.MakeEmailBodyHtml(this.txtEmailText.Text);
            }
        }

        public string CC {
            get {
                return this.txtDW.Text;
            }
        }

        public string BCC {
            get {
                return this.txtUDW.Text;
            }
        }

        /// <summary>
        /// Uses the same test as Send: a logo is returned only when the body contains the tag
        /// "&lt;logo&gt;" (any letter case) and the link holds data. Otherwise it returns null even
        /// if a logo was chosen.
        /// </summary>
        public string MailLogo {
            get {
                if (this.txtEmailText.Text.ToLower().Contains("<logo>") && (this.linkLogo.Links.Count > 0) && (this.linkLogo.Links[0].LinkData != null)) {
                    return this.linkLogo.Links[0].LinkData.ToString();
                }
                return null;
            }
        }

        private string m_fileName = "";
        /// <summary>
        /// -1 means the message is tied to no document. Both values are passed on to the template
        /// preparation and to SendMail.SendMessage.
        /// </summary>
        private int m_docID = -1;
        private int m_docTypeID = -1;
        public int AccountID { get; set; } = -1;

        private int m_messageID = -1;
        /// <summary>
        /// Holds full file paths. The attachment text box shows only a count and the file names
        /// built by UpdateAttachementDesc.
        /// </summary>
        private List<string> m_attachements = new List<string>();
        /// <summary>
        /// Handed by reference to frmMultiDocAttachmentsSelect, so the dialog's changes to the
        /// items stay visible here.
        /// </summary>
        public List<MultiDocsAttachment> MultiDocsAttachments = new List<MultiDocsAttachment>();

        public bool IsVindication {
            get; set;
        }

        public string VindicationTemplateName {
            get; set;
        }

        /// <summary>
        /// Read-only view of a stored message. A non -1 m_messageID makes frmSendEmail_Load skip
        /// template loading, so the loaded subject and body are not overwritten by a default
        /// template.
        /// </summary>
        public frmSendEmail(int id) {
            this.m_messageID = id;
            this.InitializeComponent();
            T.Translate(this, this.toolTip1);
            this.txtRecipients.Text = db.SqlString("MailMessages.Recipents.sql", new SqlParameter("@MailID", this.m_messageID));
            this.txtEmailSubject.Text = db.SqlString("MailMessages.Subject.sql", new SqlParameter("@MailID", this.m_messageID));
            this.txtAttachement.Text = db.SqlString("MailMessages.Attachment.sql", new SqlParameter("@MailID", this.m_messageID));
            this.txtEmailText.Text = db.SqlString("MailMessages.Body.sql", new SqlParameter("@MailID", this.m_messageID));

            // With send, attachment, template and logo controls hidden, only the renamed cancel
            // button remains to close the view.
            this.linkLogo.Visible = this.btnLogoSelect.Visible = this.lblLogo.Visible = this.cmbTemplate.Visible = this.lblTemplate.Visible = this.btnSentMails.Visible = this.btnSend.Visible
                = this.btnAddAttachment.Visible = this.btnDeleteAllAttachements.Visible = false;
            this.btnCancel.Text = T.R("Zamknij");
            this.txtEmailSubject.ReadOnly = this.txtEmailText.ReadOnly = this.txtRecipients.ReadOnly = true;

            this.Text = T.R("Wiadomość e-mail");
        }

        /// <summary>
        /// A message with one attachment that belongs to no document (-1 as document and type, as
        /// for vindication letters).
        /// </summary>
        public frmSendEmail(string fileName, string recipient) : this(fileName, recipient, -1, -1) {
        }

        /// <summary>
        /// Builds a message for one document, with the given file as its first attachment.
        /// Recipients are prefilled from one of three configured actions.
        /// </summary>
        public frmSendEmail(string fileName, string recipient, int docID, int docTypeID) {
            this.m_docID = docID;
            this.m_docTypeID = docTypeID;
            this.m_fileName = fileName;
            this.m_attachements.Add(fileName);
            this.InitializeComponent();
            T.Translate(this, this.toolTip1);

            if (Ustawienia.SendingMailsDefaultAction == SendingMailsDefaultActions.ContractorMail) {
                if (recipient != "") {
                    // The contractor address gets a trailing comma appended.
                    this.txtRecipients.Text = recipient + ",";
                }
            } else if (Ustawienia.SendingMailsDefaultAction == SendingMailsDefaultActions.OneMail) {
                // The configured address may contain a contractor-field and a warehouse-field
                // placeholder. Each regex takes its first match, reads that column for the
                // document's account or warehouse, and replaces every occurrence of the matched
                // text. A null column value becomes an empty string.
                if (!string.IsNullOrEmpty(Ustawienia.SendingMailsDefaultAddress)) {
                    string address = Ustawienia.SendingMailsDefaultAddress;
                    IDocumentDAO dao = DocumentDAOFactory.CreateDAO((RRM)docTypeID);
                    Match regex = MailUtils.ContractorFieldRegex.Match(address);
                    if (regex != Match.Empty) {
                        object o = ContractorDAO.Instance.SelectColumn(dao.GetAccountID(docID), regex.Groups["column"].Value);
                        address = address.Replace(regex.Value, (o != null) ? o.ToString() : "");
                    }
                    regex = MailUtils.WarehouseFieldRegex.Match(address);
                    if (regex != Match.Empty) {
                        object o = SelvaRioDAO.Instance.SelectWarehouseColumn(dao.GetDocumentWarehouseID(docID), regex.Groups["column"].Value);
                        address = address.Replace(regex.Value, (o != null) ? o.ToString() : "");
                    }
                    this.txtRecipients.Text = address;
                }
            } else if (Ustawienia.SendingMailsDefaultAction == SendingMailsDefaultActions.AddressBook) {
                // The HintTextBox copies the text box's location, size and tab index so it sits in
                // the same place. Hiding txtRecipients is what later makes Send and
                // ValidateControls read this control instead.
                this.lormenexRecipients = new HintTextBox();
                this.lormenexRecipients.HintTextBoxMode = HintTextBoxModes.ComboBox;
                this.lormenexRecipients.Location = this.txtRecipients.Location;
                this.lormenexRecipients.Size = this.txtRecipients.Size;
                this.lormenexRecipients.TabIndex = this.txtRecipients.TabIndex;
                this.lormenexRecipients.BindFromFile("eMailAddresses.Elements.sql", "IDeMailAddress", "Adres e-mail");
                this.Controls.Add(this.lormenexRecipients);
                this.txtRecipients.Visible = false;
            }
            // Shows "[1] name;" for the single starting attachment.
            this.UpdateAttachementDesc();
        }

        /// <summary>
        /// Bulk mode: recipients and files only appear as joined read-only lists, and
        /// m_attachements stays empty. Manual attachment buttons are disabled, and the
        /// database-attachment button is shown instead.
        /// </summary>
        public frmSendEmail(List<string> files, List<string> recipients, int docTypeID) {
            this.m_mode = FrmSendEmailModes.Multiple;
            this.m_docID = -1;
            this.m_docTypeID = docTypeID;
            this.InitializeComponent();
            T.Translate(this, this.toolTip1);
            this.Text = T.R("Zbiorcze wysyłanie dokumentów PDF na adres email kontrahentów.");
            this.txtRecipients.Text = ListHelper.ToString(recipients);
            this.txtRecipients.ReadOnly = true;
            this.txtAttachement.Text = ListHelper.ToString(files);
            this.btnAddAttachment.Enabled = this.btnDeleteAllAttachements.Enabled = false;
            this.btnAddDocAttachments.Visible = true;
        }

        /// <summary>
        /// IsVindication and VindicationTemplateName are read here, so they must be set after
        /// construction and before the form is shown.
        /// </summary>
        private void frmSendEmail_Load(object sender, System.EventArgs e) {
            if (this.m_messageID == -1) {
                db.BindCombo(this.cmbTemplate, "EMailTemplates.SelectCombo.sql",
                    "IDeMailTemplate", "Name", db.Par("@IsVindication", IsVindication));

                int defaultID = -1;
                if (this.IsVindication) {
                    defaultID = EMailTemplatesDAO.Instance.GetTemplateIdByName(this.VindicationTemplateName);
                } else {
                    defaultID = EMailTemplatesDAO.Instance.GetDefaultTemplateID();
                }

                if (defaultID != -1) {
                    ComboHelper.SelectItemWithValue(this.cmbTemplate, defaultID);
                }
                // Called directly so the chosen default template is applied even if the selection
                // raised no event. With nothing selected the handler returns at its -1 check.
                this.cmbTemplate_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Example: paths C:\a\f1.pdf and D:\x.pdf give "[2] f1.pdf; x.pdf;". An empty list gives
        /// "[0]".
        /// </summary>
        private void UpdateAttachementDesc() {
            string desc = "[" + this.m_attachements.Count.ToString() + "]";
            foreach (string attachement in this.m_attachements) {
                desc += " " + Path.GetFileName(attachement) + ";";
            }
            this.txtAttachement.Text = desc;
        }

        /// <summary>
        /// A failed validation keeps the dialog open. In Multiple mode nothing is sent here, and
        /// the form just closes with OK.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e) {
            if (!this.ValidateControls()) {
                return;
            }
            if (this.m_mode == FrmSendEmailModes.Normal) {
                this.Send();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Send() {
            // adres
            string address;
            // The visible control is the one the user typed into. See the constructor's
            // AddressBook branch.
            if (this.txtRecipients.Visible) {
                address = this.txtRecipients.Text;
            } else {
                address = this.lormenexRecipients.Text;
            }

            string emailBodyHtml = MailUtils.MakeEmailBodyHtml(this.txtEmailText.Text);
            string logoTempFile = null;
            // The logo is embedded only when the HTML body still contains the "<logo>" tag. If no
            // temp file can be made, the user is asked, and answering No returns without sending.
            if (emailBodyHtml.ToLower().Contains("<logo>") && (this.linkLogo.Links.Count > 0) && (this.linkLogo.Links[0].LinkData != null)) {
                logoTempFile = MailUtils.EMailLogoToTempFile(this.linkLogo.Links[0].LinkData.ToString());
                if ((logoTempFile == null) && MsgBox.ShowQuestion("Brak pliku graficznego LOGO. Czy kontynuować?") == DialogResult.No) {
                    return;
                }
            }
            // Full attachment paths are passed, along with the document ID and type, for the
            // message's link to its document.
            SendMail.SendMessage(address, this.txtDW.Text, this.txtUDW.Text, this.txtEmailSubject.Text, emailBodyHtml, this.m_attachements.ToArray(), this.m_docID, this.m_docTypeID, logoTempFile, true, IsVindication, AccountID);

            // After sending, a typed address containing "@" is stored in the address book so the
            // combo offers it next time.
            if (Ustawienia.SendingMailsDefaultAction == SendingMailsDefaultActions.AddressBook) {
                if ((this.lormenexRecipients.Text != null) && this.lormenexRecipients.Text.Contains("@")) {
                    MailAddressesDAO.Instance.Add(this.lormenexRecipients.Text);
                }
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private bool ValidateControls() {
            // Clearing first removes error markers left from an earlier failed attempt.
            this.errorProvider.Clear();

            string recipients;
            Control c;
            if (this.txtRecipients.Visible) {
                recipients = this.txtRecipients.Text;
                c = this.txtRecipients;
            } else {
                recipients = this.lormenexRecipients.Text;
                c = this.lormenexRecipients;
            }

            // Only an "@" anywhere in the text is required. For example "a@b, c" passes. CC, BCC
            // and the body are not checked.
            if (string.IsNullOrEmpty(recipients) || !recipients.Contains("@")) {
                MsgBox.ShowWarning("Proszę podać odbiorców wiadomości.");
                this.errorProvider.SetError(c, "Proszę podać odbiorców wiadomości.");
                return false;
            }
            if (string.IsNullOrEmpty(this.txtEmailSubject.Text)) {
                MsgBox.ShowWarning("Proszę podać tytuł wiadomości.");
                this.errorProvider.SetError(this.txtEmailSubject, "Proszę podać tytuł wiadomości.");
                return false;
            }
            return true;
        }

        private void btnSentMails_Click(object sender, EventArgs e) {
            frmMails mails = new frmMails();
            // Modeless and owned by this dialog, so the outbox stays open alongside it.
            mails.Show(this);
        }

        private void btnAddAttachment_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = T.R("Wybór załącznika");
            ofd.Multiselect = false;
            if (ofd.ShowDialog(this) == DialogResult.OK) {
                // Each pick appends one file. The same path can be added more than once.
                this.m_attachements.Add(ofd.FileName);
                this.UpdateAttachementDesc();
            }
        }

        private void btnDeleteAllAttachements_Click(object sender, EventArgs e) {
            this.m_attachements.Clear();
            this.UpdateAttachementDesc();
        }

        /// <summary>
        /// Applying a template replaces the subject, body, CC, BCC and logo, and discards any edits
        /// the user made to them.
        /// </summary>
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e) {
            int templateID = ComboHelper.GetSelectedValueInt(this.cmbTemplate);
            if (templateID == -1) {
                return;
            }
            string templateSubject = EMailTemplatesDAO.Instance.GetSubject(templateID);
            string templateBody = EMailTemplatesDAO.Instance.GetBody(templateID);

            // Placeholders are filled from the single document's data. In Multiple mode there is
            // no document (ID -1), so the raw template text is kept.
            if (this.m_mode != FrmSendEmailModes.Multiple) {
                templateSubject = MailUtils.PrepareSubject(templateSubject, this.m_docID, (RRM)this.m_docTypeID);
                templateBody = MailUtils.PrepareBody(templateBody, this.m_docID, (RRM)this.m_docTypeID);
            }

            this.txtEmailSubject.Text = templateSubject;
            this.txtEmailText.Text = templateBody;
            this.txtDW.Text = EMailTemplatesDAO.Instance.GetCC(templateID);
            this.txtUDW.Text = EMailTemplatesDAO.Instance.GetBCC(templateID);
            string logo = EMailTemplatesDAO.Instance.GetLogo(templateID);
            // The logo name is kept as the link's data, which MailLogo, Send and
            // linkLogo_LinkClicked read.
            LinkLabel.Link l1 = new LinkLabel.Link();
            l1.LinkData = logo;
            this.linkLogo.Links.Clear();
            this.linkLogo.Links.Add(l1);
            this.linkLogo.Text = logo;
        }

        private void btnLogoSelect_Click(object sender, EventArgs e) {
            magazyn.Forms.Utils.frmDBImages fr = new Utils.frmDBImages();
            if (fr.ShowDialog(this) == DialogResult.OK) {
                // A null ImagePath clears the link and shows "...", so no logo is sent.
                if (fr.ImagePath != null) {
                    LinkLabel.Link l1 = new LinkLabel.Link();
                    // The stored data is the image name, not its path. It is resolved later by
                    // MailUtils.EMailLogoToTempFile or SendMail.OpenEMailLogo.
                    l1.LinkData = fr.ImageName;
                    this.linkLogo.Links.Clear();
                    this.linkLogo.Links.Add(l1);
                    this.linkLogo.Text = fr.ImageName;
                    // The logo is embedded only where the tag appears, so the tag is appended on a
                    // new line when it is missing.
                    if (!this.txtEmailText.Text.ToLower().Contains("<logo>")) {
                        this.txtEmailText.Text += Environment.NewLine + "<logo>";
                    }
                } else {
                    this.linkLogo.Links.Clear();
                    this.linkLogo.Text = "...";
                }
            }
        }

        private void linkLogo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (e.Link.LinkData != null) {
                SendMail.OpenEMailLogo(e.Link.LinkData.ToString());
            }
        }

        /// <summary>
        /// An entry offered by frmMultiDocAttachmentsSelect. ToString returns DisplayName so list
        /// controls show that text, and Type tells which of the three kinds the entry is.
        /// </summary>
        public class MultiDocsAttachment {
            public MultiDocsAttachmentTypes Type {
                get; set;
            }

            public string DisplayName {
                get; set;
            }

            public string Column {
                get; set;
            }

            public string Table {
                get; set;
            }

            public int TemplateID {
                get; set;
            }

            public bool IsDefault {
                get; set;
            }

            public bool IsSelected {
                get; set;
            }

            public override string ToString() {
                return this.DisplayName;
            }

            public enum MultiDocsAttachmentTypes { DocTemplate, LabelTemplate, AttachmentColumn }
        }

        private void btnAddDocAttachments_Click(object sender, EventArgs e) {
            frmMultiDocAttachmentsSelect fr = new frmMultiDocAttachmentsSelect(this.MultiDocsAttachments);
            // Modal; the dialog works on the shared MultiDocsAttachments list.
            fr.ShowDialog(this);
        }

        /// <summary>
        /// Appends one path and refreshes the description, just as the disk-attachment button does.
        /// </summary>
        internal void AddAttachment(string file) {
            this.m_attachements.Add(file);
            this.UpdateAttachementDesc();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires every event handler, so each constructor calls it before
        /// touching any control. The template combo is a DropDownList, which allows only listed
        /// templates. The database-attachment button starts hidden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSendEmail));
            this.lblEmailText = new Label();
            this.txtEmailSubject = new TextBox();
            this.lblEmailSubject = new Label();
            this.txtRecipients = new TextBox();
            this.lblRecipients = new Label();
            this.lblAttachement = new Label();
            this.txtAttachement = new TextBox();
            this.btnCancel = new Button();
            this.btnSend = new Button();
            this.errorProvider = new ErrorProvider(this.components);
            this.txtEmailText = new RichTextBox();
            this.btnSentMails = new Button();
            this.btnAddAttachment = new Button();
            this.btnDeleteAllAttachements = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.btnAddDocAttachments = new Button();
            this.txtDW = new TextBox();
            this.lblDW = new Label();
            this.txtUDW = new TextBox();
            this.lblUDW = new Label();
            this.lblTemplate = new Label();
            this.cmbTemplate = new ComboBox();
            this.linkLogo = new LinkLabel();
            this.btnLogoSelect = new Button();
            this.lblLogo = new Label();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEmailText
            // 
            this.lblEmailText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblEmailText.Location = new Point(-2, 174);
            this.lblEmailText.Name = "lblEmailText";
            this.lblEmailText.Size = new Size(117, 15);
            this.lblEmailText.TabIndex = 70;
            this.lblEmailText.Text = "Treść wiadomości:";
            this.lblEmailText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtEmailSubject
            // 
            this.txtEmailSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEmailSubject.Location = new Point(121, 120);
            this.txtEmailSubject.Name = "txtEmailSubject";
            this.txtEmailSubject.Size = new Size(450, 20);
            this.txtEmailSubject.TabIndex = 3;
            // 
            // lblEmailSubject
            // 
            this.lblEmailSubject.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblEmailSubject.Location = new Point(12, 122);
            this.lblEmailSubject.Name = "lblEmailSubject";
            this.lblEmailSubject.Size = new Size(103, 15);
            this.lblEmailSubject.TabIndex = 30;
            this.lblEmailSubject.Text = "Temat e-mail:";
            this.lblEmailSubject.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtRecipients
            // 
            this.txtRecipients.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtRecipients.Location = new Point(121, 42);
            this.txtRecipients.Name = "txtRecipients";
            this.txtRecipients.Size = new Size(450, 20);
            this.txtRecipients.TabIndex = 0;
            // 
            // lblRecipients
            // 
            this.lblRecipients.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblRecipients.Location = new Point(12, 44);
            this.lblRecipients.Name = "lblRecipients";
            this.lblRecipients.Size = new Size(103, 15);
            this.lblRecipients.TabIndex = 10;
            this.lblRecipients.Text = "Lista adresatów:";
            this.lblRecipients.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblAttachement
            // 
            this.lblAttachement.AutoSize = true;
            this.lblAttachement.Location = new Point(55, 149);
            this.lblAttachement.Name = "lblAttachement";
            this.lblAttachement.Size = new Size(60, 13);
            this.lblAttachement.TabIndex = 50;
            this.lblAttachement.Text = "Załączniki:";
            // 
            // txtAttachement
            // 
            this.txtAttachement.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAttachement.Location = new Point(121, 146);
            this.txtAttachement.Name = "txtAttachement";
            this.txtAttachement.ReadOnly = true;
            this.txtAttachement.Size = new Size(354, 20);
            this.txtAttachement.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Image = Resources.Delete;
            this.btnCancel.Location = new Point(496, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSend.Image = Resources.email20;
            this.btnSend.Location = new Point(389, 362);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(92, 25);
            this.btnSend.TabIndex = 9;
            this.btnSend.Text = "Wyślij e-mail";
            this.btnSend.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // txtEmailText
            // 
            this.txtEmailText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEmailText.Location = new Point(121, 174);
            this.txtEmailText.Name = "txtEmailText";
            this.txtEmailText.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.txtEmailText.Size = new Size(450, 155);
            this.txtEmailText.TabIndex = 7;
            this.txtEmailText.Text = "";
            // 
            // btnSentMails
            // 
            this.btnSentMails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSentMails.Location = new Point(15, 362);
            this.btnSentMails.Name = "btnSentMails";
            this.btnSentMails.Size = new Size(133, 23);
            this.btnSentMails.TabIndex = 8;
            this.btnSentMails.Text = "Skrzynka nadawcza";
            this.btnSentMails.UseVisualStyleBackColor = true;
            this.btnSentMails.Click += new EventHandler(this.btnSentMails_Click);
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAddAttachment.Image = Resources.Add;
            this.btnAddAttachment.Location = new Point(513, 145);
            this.btnAddAttachment.Name = "btnAddAttachment";
            this.btnAddAttachment.Size = new Size(26, 23);
            this.btnAddAttachment.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnAddAttachment, "Dodaj załącznik z dysku");
            this.btnAddAttachment.UseVisualStyleBackColor = true;
            this.btnAddAttachment.Click += new EventHandler(this.btnAddAttachment_Click);
            // 
            // btnDeleteAllAttachements
            // 
            this.btnDeleteAllAttachements.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDeleteAllAttachements.Image = Resources.Delete;
            this.btnDeleteAllAttachements.Location = new Point(545, 145);
            this.btnDeleteAllAttachements.Name = "btnDeleteAllAttachements";
            this.btnDeleteAllAttachements.Size = new Size(26, 23);
            this.btnDeleteAllAttachements.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnDeleteAllAttachements, "Usuń wszystkie załączniki");
            this.btnDeleteAllAttachements.UseVisualStyleBackColor = true;
            this.btnDeleteAllAttachements.Click += new EventHandler(this.btnDeleteAllAttachements_Click);
            // 
            // btnAddDocAttachments
            // 
            this.btnAddDocAttachments.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAddDocAttachments.Image = Resources.NewContract;
            this.btnAddDocAttachments.Location = new Point(481, 145);
            this.btnAddDocAttachments.Name = "btnAddDocAttachments";
            this.btnAddDocAttachments.Size = new Size(26, 23);
            this.btnAddDocAttachments.TabIndex = 1022;
            this.toolTip1.SetToolTip(this.btnAddDocAttachments, "Dodaj wydruk / załącznik z bazy danych");
            this.btnAddDocAttachments.UseVisualStyleBackColor = true;
            this.btnAddDocAttachments.Visible = false;
            this.btnAddDocAttachments.Click += new EventHandler(this.btnAddDocAttachments_Click);
            // 
            // txtDW
            // 
            this.txtDW.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDW.Location = new Point(121, 68);
            this.txtDW.Name = "txtDW";
            this.txtDW.Size = new Size(450, 20);
            this.txtDW.TabIndex = 1;
            // 
            // lblDW
            // 
            this.lblDW.Location = new Point(12, 70);
            this.lblDW.Name = "lblDW";
            this.lblDW.Size = new Size(103, 15);
            this.lblDW.TabIndex = 1014;
            this.lblDW.Text = "DW";
            this.lblDW.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtUDW
            // 
            this.txtUDW.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtUDW.Location = new Point(121, 94);
            this.txtUDW.Name = "txtUDW";
            this.txtUDW.Size = new Size(450, 20);
            this.txtUDW.TabIndex = 2;
            // 
            // lblUDW
            // 
            this.lblUDW.Location = new Point(12, 96);
            this.lblUDW.Name = "lblUDW";
            this.lblUDW.Size = new Size(103, 15);
            this.lblUDW.TabIndex = 1016;
            this.lblUDW.Text = "UDW";
            this.lblUDW.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new Point(12, 9);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new Size(103, 15);
            this.lblTemplate.TabIndex = 1017;
            this.lblTemplate.Text = "Szablon:";
            this.lblTemplate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new Point(121, 7);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new Size(450, 21);
            this.cmbTemplate.TabIndex = 1018;
            this.cmbTemplate.SelectedIndexChanged += new EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // linkLogo
            // 
            this.linkLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.linkLogo.AutoSize = true;
            this.linkLogo.Location = new Point(123, 339);
            this.linkLogo.Name = "linkLogo";
            this.linkLogo.Size = new Size(16, 13);
            this.linkLogo.TabIndex = 1021;
            this.linkLogo.TabStop = true;
            this.linkLogo.Tag = "Logo";
            this.linkLogo.Text = "...";
            this.linkLogo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLogo_LinkClicked);
            // 
            // btnLogoSelect
            // 
            this.btnLogoSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnLogoSelect.Location = new Point(463, 333);
            this.btnLogoSelect.Name = "btnLogoSelect";
            this.btnLogoSelect.Size = new Size(108, 23);
            this.btnLogoSelect.TabIndex = 1020;
            this.btnLogoSelect.Text = "Wybierz logo";
            this.btnLogoSelect.UseVisualStyleBackColor = true;
            this.btnLogoSelect.Click += new EventHandler(this.btnLogoSelect_Click);
            // 
            // lblLogo
            // 
            this.lblLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblLogo.Location = new Point(14, 337);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new Size(103, 15);
            this.lblLogo.TabIndex = 1019;
            this.lblLogo.Text = "Logo:";
            this.lblLogo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // frmSendEmail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(592, 399);
            this.Controls.Add(this.btnAddDocAttachments);
            this.Controls.Add(this.linkLogo);
            this.Controls.Add(this.btnLogoSelect);
            this.Controls.Add(this.lblLogo);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.txtUDW);
            this.Controls.Add(this.lblUDW);
            this.Controls.Add(this.txtDW);
            this.Controls.Add(this.lblDW);
            this.Controls.Add(this.btnDeleteAllAttachements);
            this.Controls.Add(this.btnAddAttachment);
            this.Controls.Add(this.btnSentMails);
            this.Controls.Add(this.txtEmailText);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtAttachement);
            this.Controls.Add(this.lblAttachement);
            this.Controls.Add(this.txtRecipients);
            this.Controls.Add(this.lblRecipients);
            this.Controls.Add(this.lblEmailText);
            this.Controls.Add(this.txtEmailSubject);
            this.Controls.Add(this.lblEmailSubject);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSendEmail";
            this.Text = "Wysyłanie dokumentu PDF na adres email kontrahenta";
            this.Load += new EventHandler(this.frmSendEmail_Load);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
