/*
 * Email dialog that sends one file. The constructor keeps the file's full path, shows only its
 * name, and pre-fills the subject and body from stored settings. The Send button runs
 * ValidateControls and, only if it passes, hands the recipients, subject, body and full path to
 * SendMail.SendMessage and then closes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.Mail;

namespace magazyn.Forms
{
    public class frmSendEmail : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private TextBox txtEmailText;
        private Label lblEmailText;
        private TextBox txtEmailSubject;
        private Label lblEmailSubject;
        private TextBox txtRecipients;
        private Label lblRecipients;
        private Label lblAttachement;
        private TextBox txtAttachement;
        private Button btnCancel;
        private Button btnSend;
        /// <summary>
        /// Full path of the attachment. The read-only box shows only Path.GetFileName of it, so a
        /// path ending in "faktura.pdf" is shown as "faktura.pdf".
        /// </summary>
        private string m_fileName = "";
        private ErrorProvider errorProvider;

        public frmSendEmail(string fileName, string recipient)
        {
            m_fileName = fileName;
            InitializeComponent();
            T.Translate(this);
            // A non-empty recipient gets a trailing comma, so "X" is shown as "X,"; an empty
            // string leaves the box blank.
            if (recipient != "")
            {
                txtRecipients.Text = recipient + ",";
            }
            this.txtAttachement.Text = Path.GetFileName(fileName);
            this.txtEmailSubject.Text = Ustawienia.WczytajUstawienie("EmailSubject");
            this.txtEmailText.Text = Ustawienia.WczytajUstawienie("EmailText");
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (!ValidateControls())
            {
                return;
            }
            // Receives m_fileName, not the shortened name shown in txtAttachement.
            SendMail.SendMessage(this.txtRecipients.Text, this.txtEmailSubject.Text, this.txtEmailText.Text, m_fileName);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool ValidateControls()
        {
            // Clearing first removes marks left by an earlier attempt, so at most one field is
            // marked after each call.
            errorProvider.Clear();
            // The recipients text must be non-empty and contain an '@' somewhere; the message body
            // may be left empty.
            if (string.IsNullOrEmpty(txtRecipients.Text) || !txtRecipients.Text.Contains("@"))
            {
                MsgBox.ShowWarning("Proszę podać odbiorców wiadomości.");
                errorProvider.SetError(txtRecipients, "Proszę podać odbiorców wiadomości.");
                return false;
            }
            if (string.IsNullOrEmpty(txtEmailSubject.Text))
            {
                MsgBox.ShowWarning("Proszę podać tytuł wiadomości.");
                errorProvider.SetError(txtEmailSubject, "Proszę podać tytuł wiadomości.");
                return false;
            }
            return true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSendEmail));
            this.txtEmailText = new System.Windows.Forms.TextBox();
            this.lblEmailText = new System.Windows.Forms.Label();
            this.txtEmailSubject = new System.Windows.Forms.TextBox();
            this.lblEmailSubject = new System.Windows.Forms.Label();
            this.txtRecipients = new System.Windows.Forms.TextBox();
            this.lblRecipients = new System.Windows.Forms.Label();
            this.lblAttachement = new System.Windows.Forms.Label();
            this.txtAttachement = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txtEmailText
            // 
            this.txtEmailText.AcceptsReturn = true;
            this.txtEmailText.Location = new System.Drawing.Point(121, 86);
            this.txtEmailText.Multiline = true;
            this.txtEmailText.Name = "txtEmailText";
            this.txtEmailText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEmailText.Size = new System.Drawing.Size(450, 136);
            this.txtEmailText.TabIndex = 30;
            // 
            // lblEmailText
            // 
            this.lblEmailText.Location = new System.Drawing.Point(12, 88);
            this.lblEmailText.Name = "lblEmailText";
            this.lblEmailText.Size = new System.Drawing.Size(103, 15);
            this.lblEmailText.TabIndex = 12;
            this.lblEmailText.Text = "Treść wiadomości:";
            this.lblEmailText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEmailSubject
            // 
            this.txtEmailSubject.Location = new System.Drawing.Point(121, 33);
            this.txtEmailSubject.Name = "txtEmailSubject";
            this.txtEmailSubject.Size = new System.Drawing.Size(450, 20);
            this.txtEmailSubject.TabIndex = 20;
            // 
            // lblEmailSubject
            // 
            this.lblEmailSubject.Location = new System.Drawing.Point(12, 35);
            this.lblEmailSubject.Name = "lblEmailSubject";
            this.lblEmailSubject.Size = new System.Drawing.Size(103, 15);
            this.lblEmailSubject.TabIndex = 10;
            this.lblEmailSubject.Text = "Temat e-mail:";
            this.lblEmailSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRecipients
            // 
            this.txtRecipients.Location = new System.Drawing.Point(121, 7);
            this.txtRecipients.Name = "txtRecipients";
            this.txtRecipients.Size = new System.Drawing.Size(450, 20);
            this.txtRecipients.TabIndex = 10;
            // 
            // lblRecipients
            // 
            this.lblRecipients.Location = new System.Drawing.Point(12, 9);
            this.lblRecipients.Name = "lblRecipients";
            this.lblRecipients.Size = new System.Drawing.Size(103, 15);
            this.lblRecipients.TabIndex = 14;
            this.lblRecipients.Text = "Lista adresatów:";
            this.lblRecipients.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAttachement
            // 
            this.lblAttachement.AutoSize = true;
            this.lblAttachement.Location = new System.Drawing.Point(57, 63);
            this.lblAttachement.Name = "lblAttachement";
            this.lblAttachement.Size = new System.Drawing.Size(58, 13);
            this.lblAttachement.TabIndex = 16;
            this.lblAttachement.Text = "Załącznik:";
            // 
            // txtAttachement
            // 
            this.txtAttachement.Location = new System.Drawing.Point(121, 60);
            this.txtAttachement.Name = "txtAttachement";
            this.txtAttachement.ReadOnly = true;
            this.txtAttachement.Size = new System.Drawing.Size(450, 20);
            this.txtAttachement.TabIndex = 17;
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::magazyn.Properties.Resources.Delete;
            this.btnCancel.Location = new System.Drawing.Point(496, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSend
            // 
            this.btnSend.Image = global::magazyn.Properties.Resources.email20;
            this.btnSend.Location = new System.Drawing.Point(389, 236);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(92, 25);
            this.btnSend.TabIndex = 19;
            this.btnSend.Text = "Wyślij e-mail";
            this.btnSend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmSendEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 273);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtAttachement);
            this.Controls.Add(this.lblAttachement);
            this.Controls.Add(this.txtRecipients);
            this.Controls.Add(this.lblRecipients);
            this.Controls.Add(this.txtEmailText);
            this.Controls.Add(this.lblEmailText);
            this.Controls.Add(this.txtEmailSubject);
            this.Controls.Add(this.lblEmailSubject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSendEmail";
            this.Text = "Wysyłanie dokumentu PDF na adres email kontrahenta";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
