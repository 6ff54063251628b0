namespace magazyn.Forms.Utils
{
  partial class frmError
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.btnSend = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.tbBladOpis = new System.Windows.Forms.TextBox();
      this.lblQuestion = new System.Windows.Forms.Label();
      this.tbBladMaly = new System.Windows.Forms.TextBox();
      this.btnMore = new System.Windows.Forms.Button();
      this.gbInfDlaTworcow = new System.Windows.Forms.GroupBox();
      this.tbUwagiDoBledu = new System.Windows.Forms.RichTextBox();
      this.tbEmail = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.gbInfOBledzie = new System.Windows.Forms.GroupBox();
      this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
      this.btnSendWithDB = new System.Windows.Forms.Button();
      this.lblSendingMail = new System.Windows.Forms.Label();
      this.chkAppLogs = new System.Windows.Forms.CheckBox();
      this.btnShowLogs = new System.Windows.Forms.Button();
      this.gbInfDlaTworcow.SuspendLayout();
      this.gbInfOBledzie.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.errorProvider ) ).BeginInit();
      this.SuspendLayout();
      // 
      // btnSend
      // 
      this.btnSend.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnSend.Location = new System.Drawing.Point( 237, 502 );
      this.btnSend.Name = "btnSend";
      this.btnSend.Size = new System.Drawing.Size( 75, 23 );
      this.btnSend.TabIndex = 1000;
      this.btnSend.Text = "Wyślij";
      this.btnSend.UseVisualStyleBackColor = true;
      this.btnSend.Click += new System.EventHandler( this.btnSend_Click );
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point( 318, 502 );
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
      this.btnCancel.TabIndex = 1010;
      this.btnCancel.Text = "Nie wysyłaj";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point( 12, 9 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 150, 13 );
      this.label1.TabIndex = 2;
      this.label1.Text = "Wystąpił nieoczekiwany błąd:";
      // 
      // tbBladOpis
      // 
      this.tbBladOpis.Location = new System.Drawing.Point( 10, 19 );
      this.tbBladOpis.Multiline = true;
      this.tbBladOpis.Name = "tbBladOpis";
      this.tbBladOpis.ReadOnly = true;
      this.tbBladOpis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.tbBladOpis.Size = new System.Drawing.Size( 348, 80 );
      this.tbBladOpis.TabIndex = 170;
      // 
      // lblQuestion
      // 
      this.lblQuestion.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.lblQuestion.Location = new System.Drawing.Point( 76, 474 );
      this.lblQuestion.Name = "lblQuestion";
      this.lblQuestion.Size = new System.Drawing.Size( 317, 13 );
      this.lblQuestion.TabIndex = 180;
      this.lblQuestion.Text = "Czy chcesz wysłać informacje o błędzie do producenta?";
      this.lblQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tbBladMaly
      // 
      this.tbBladMaly.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbBladMaly.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.tbBladMaly.Location = new System.Drawing.Point( 15, 35 );
      this.tbBladMaly.Multiline = true;
      this.tbBladMaly.Name = "tbBladMaly";
      this.tbBladMaly.ReadOnly = true;
      this.tbBladMaly.Size = new System.Drawing.Size( 382, 42 );
      this.tbBladMaly.TabIndex = 3;
      // 
      // btnMore
      // 
      this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnMore.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.btnMore.Location = new System.Drawing.Point( 12, 121 );
      this.btnMore.Name = "btnMore";
      this.btnMore.Size = new System.Drawing.Size( 73, 23 );
      this.btnMore.TabIndex = 100;
      this.btnMore.Text = "Więcej...";
      this.btnMore.UseVisualStyleBackColor = true;
      this.btnMore.Click += new System.EventHandler( this.btnMore_Click );
      // 
      // gbInfDlaTworcow
      // 
      this.gbInfDlaTworcow.Controls.Add( this.tbUwagiDoBledu );
      this.gbInfDlaTworcow.Controls.Add( this.tbEmail );
      this.gbInfDlaTworcow.Controls.Add( this.label4 );
      this.gbInfDlaTworcow.Controls.Add( this.label3 );
      this.gbInfDlaTworcow.Location = new System.Drawing.Point( 12, 150 );
      this.gbInfDlaTworcow.Name = "gbInfDlaTworcow";
      this.gbInfDlaTworcow.Size = new System.Drawing.Size( 381, 188 );
      this.gbInfDlaTworcow.TabIndex = 110;
      this.gbInfDlaTworcow.TabStop = false;
      this.gbInfDlaTworcow.Text = "Informacje dla producenta programu:";
      // 
      // tbUwagiDoBledu
      // 
      this.tbUwagiDoBledu.Location = new System.Drawing.Point( 110, 58 );
      this.tbUwagiDoBledu.Name = "tbUwagiDoBledu";
      this.tbUwagiDoBledu.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
      this.tbUwagiDoBledu.Size = new System.Drawing.Size( 247, 105 );
      this.tbUwagiDoBledu.TabIndex = 150;
      this.tbUwagiDoBledu.Text = "";
      // 
      // tbEmail
      // 
      this.tbEmail.Location = new System.Drawing.Point( 110, 25 );
      this.tbEmail.MaxLength = 200;
      this.tbEmail.Name = "tbEmail";
      this.tbEmail.Size = new System.Drawing.Size( 247, 20 );
      this.tbEmail.TabIndex = 130;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point( 6, 61 );
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size( 98, 13 );
      this.label4.TabIndex = 140;
      this.label4.Text = "Uwagi do błędu:";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point( 6, 28 );
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size( 98, 13 );
      this.label3.TabIndex = 120;
      this.label3.Text = "Adres e-mail:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // gbInfOBledzie
      // 
      this.gbInfOBledzie.Controls.Add( this.tbBladOpis );
      this.gbInfOBledzie.Location = new System.Drawing.Point( 11, 344 );
      this.gbInfOBledzie.Name = "gbInfOBledzie";
      this.gbInfOBledzie.Size = new System.Drawing.Size( 382, 102 );
      this.gbInfOBledzie.TabIndex = 160;
      this.gbInfOBledzie.TabStop = false;
      this.gbInfOBledzie.Text = "Dodatkowe dane o błędzie:";
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // btnSendWithDB
      // 
      this.btnSendWithDB.Location = new System.Drawing.Point( 79, 502 );
      this.btnSendWithDB.Name = "btnSendWithDB";
      this.btnSendWithDB.Size = new System.Drawing.Size( 150, 23 );
      this.btnSendWithDB.TabIndex = 1011;
      this.btnSendWithDB.Text = "Wyślij wraz z bazą danych";
      this.btnSendWithDB.UseVisualStyleBackColor = true;
      this.btnSendWithDB.Click += new System.EventHandler( this.btnSendWithDB_Click );
      // 
      // lblSendingMail
      // 
      this.lblSendingMail.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
      this.lblSendingMail.AutoSize = true;
      this.lblSendingMail.ForeColor = System.Drawing.Color.Red;
      this.lblSendingMail.Location = new System.Drawing.Point( 18, 486 );
      this.lblSendingMail.Name = "lblSendingMail";
      this.lblSendingMail.Size = new System.Drawing.Size( 200, 13 );
      this.lblSendingMail.TabIndex = 1012;
      this.lblSendingMail.Text = "Wysyłanie wiadomości. Proszę czekać...";
      this.lblSendingMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.lblSendingMail.Visible = false;
      // 
      // chkAppLogs
      // 
      this.chkAppLogs.AutoSize = true;
      this.chkAppLogs.Checked = true;
      this.chkAppLogs.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkAppLogs.Location = new System.Drawing.Point( 12, 452 );
      this.chkAppLogs.Name = "chkAppLogs";
      this.chkAppLogs.Size = new System.Drawing.Size( 113, 17 );
      this.chkAppLogs.TabIndex = 1013;
      this.chkAppLogs.Text = "Wyślij logi aplikacji";
      this.chkAppLogs.UseVisualStyleBackColor = true;
      // 
      // btnShowLogs
      // 
      this.btnShowLogs.AutoSize = true;
      this.btnShowLogs.Location = new System.Drawing.Point( 154, 448 );
      this.btnShowLogs.Name = "btnShowLogs";
      this.btnShowLogs.Size = new System.Drawing.Size( 75, 23 );
      this.btnShowLogs.TabIndex = 1014;
      this.btnShowLogs.Text = "Pokaż logi";
      this.btnShowLogs.UseVisualStyleBackColor = true;
      this.btnShowLogs.Click += new System.EventHandler( this.btnShowLogs_Click );
      // 
      // frmError
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size( 410, 539 );
      this.Controls.Add( this.btnShowLogs );
      this.Controls.Add( this.chkAppLogs );
      this.Controls.Add( this.lblSendingMail );
      this.Controls.Add( this.btnSendWithDB );
      this.Controls.Add( this.gbInfOBledzie );
      this.Controls.Add( this.gbInfDlaTworcow );
      this.Controls.Add( this.btnMore );
      this.Controls.Add( this.tbBladMaly );
      this.Controls.Add( this.lblQuestion );
      this.Controls.Add( this.label1 );
      this.Controls.Add( this.btnCancel );
      this.Controls.Add( this.btnSend );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmError";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Nieoczekiwany błąd";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.frmError_FormClosed );
      this.gbInfDlaTworcow.ResumeLayout( false );
      this.gbInfDlaTworcow.PerformLayout();
      this.gbInfOBledzie.ResumeLayout( false );
      this.gbInfOBledzie.PerformLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.errorProvider ) ).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.Button btnSend;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox tbBladOpis;
    private System.Windows.Forms.Label lblQuestion;
    private System.Windows.Forms.TextBox tbBladMaly;
    private System.Windows.Forms.Button btnMore;
    private System.Windows.Forms.GroupBox gbInfDlaTworcow;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox tbEmail;
    private System.Windows.Forms.GroupBox gbInfOBledzie;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.RichTextBox tbUwagiDoBledu;
    private System.Windows.Forms.Button btnSendWithDB;
    private System.Windows.Forms.Label lblSendingMail;
    private System.Windows.Forms.Button btnShowLogs;
    private System.Windows.Forms.CheckBox chkAppLogs;
  }
}
