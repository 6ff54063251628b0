namespace magazyn
{
    partial class frmEdytujKontrahenta
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblNazwa = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.lblNIP = new System.Windows.Forms.Label();
            this.txtNIP = new System.Windows.Forms.TextBox();
            this.lblRegon = new System.Windows.Forms.Label();
            this.txtRegon = new System.Windows.Forms.TextBox();
            this.lblUlicaLokal = new System.Windows.Forms.Label();
            this.txtUlicaLokal = new System.Windows.Forms.TextBox();
            this.lblKodPocztowy = new System.Windows.Forms.Label();
            this.txtKodPocztowy = new System.Windows.Forms.TextBox();
            this.lblMiejscowosc = new System.Windows.Forms.Label();
            this.txtMiejscowosc = new System.Windows.Forms.TextBox();
            this.lblTelefon = new System.Windows.Forms.Label();
            this.txtTelefon = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblOsobaKontaktowa = new System.Windows.Forms.Label();
            this.txtOsobaKontaktowa = new System.Windows.Forms.TextBox();
            this.lblNrKonta = new System.Windows.Forms.Label();
            this.txtNrKonta = new System.Windows.Forms.TextBox();
            this.lblUwagi = new System.Windows.Forms.Label();
            this.txtUwagi = new System.Windows.Forms.TextBox();
            this.chkDostawca = new System.Windows.Forms.CheckBox();
            this.chkOdbiorca = new System.Windows.Forms.CheckBox();
            this.chkPracownik = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNazwa
            // 
            this.lblNazwa.Location = new System.Drawing.Point(12, 15);
            this.lblNazwa.Name = "lblNazwa";
            this.lblNazwa.Size = new System.Drawing.Size(120, 13);
            this.lblNazwa.Text = "Nazwa";
            this.lblNazwa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(138, 12);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(300, 20);
            this.txtNazwa.TabIndex = 0;
            this.txtNazwa.Tag = "Nazwa";
            // 
            // lblNIP
            // 
            this.lblNIP.Location = new System.Drawing.Point(12, 41);
            this.lblNIP.Name = "lblNIP";
            this.lblNIP.Size = new System.Drawing.Size(120, 13);
            this.lblNIP.Text = "NIP";
            this.lblNIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNIP
            // 
            this.txtNIP.Location = new System.Drawing.Point(138, 38);
            this.txtNIP.Name = "txtNIP";
            this.txtNIP.Size = new System.Drawing.Size(300, 20);
            this.txtNIP.TabIndex = 1;
            this.txtNIP.Tag = "NIP";
            // 
            // lblRegon
            // 
            this.lblRegon.Location = new System.Drawing.Point(12, 67);
            this.lblRegon.Name = "lblRegon";
            this.lblRegon.Size = new System.Drawing.Size(120, 13);
            this.lblRegon.Text = "REGON";
            this.lblRegon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRegon
            // 
            this.txtRegon.Location = new System.Drawing.Point(138, 64);
            this.txtRegon.Name = "txtRegon";
            this.txtRegon.Size = new System.Drawing.Size(300, 20);
            this.txtRegon.TabIndex = 2;
            this.txtRegon.Tag = "Regon";
            // 
            // lblUlicaLokal
            // 
            this.lblUlicaLokal.Location = new System.Drawing.Point(12, 93);
            this.lblUlicaLokal.Name = "lblUlicaLokal";
            this.lblUlicaLokal.Size = new System.Drawing.Size(120, 13);
            this.lblUlicaLokal.Text = "Ulica i nr lokalu";
            this.lblUlicaLokal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUlicaLokal
            // 
            this.txtUlicaLokal.Location = new System.Drawing.Point(138, 90);
            this.txtUlicaLokal.Name = "txtUlicaLokal";
            this.txtUlicaLokal.Size = new System.Drawing.Size(300, 20);
            this.txtUlicaLokal.TabIndex = 3;
            this.txtUlicaLokal.Tag = "UlicaLokal";
            // 
            // lblKodPocztowy
            // 
            this.lblKodPocztowy.Location = new System.Drawing.Point(12, 119);
            this.lblKodPocztowy.Name = "lblKodPocztowy";
            this.lblKodPocztowy.Size = new System.Drawing.Size(120, 13);
            this.lblKodPocztowy.Text = "Kod pocztowy";
            this.lblKodPocztowy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKodPocztowy
            // 
            this.txtKodPocztowy.Location = new System.Drawing.Point(138, 116);
            this.txtKodPocztowy.Name = "txtKodPocztowy";
            this.txtKodPocztowy.Size = new System.Drawing.Size(300, 20);
            this.txtKodPocztowy.TabIndex = 4;
            this.txtKodPocztowy.Tag = "KodPocztowy";
            // 
            // lblMiejscowosc
            // 
            this.lblMiejscowosc.Location = new System.Drawing.Point(12, 145);
            this.lblMiejscowosc.Name = "lblMiejscowosc";
            this.lblMiejscowosc.Size = new System.Drawing.Size(120, 13);
            this.lblMiejscowosc.Text = "Miejscowość";
            this.lblMiejscowosc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMiejscowosc
            // 
            this.txtMiejscowosc.Location = new System.Drawing.Point(138, 142);
            this.txtMiejscowosc.Name = "txtMiejscowosc";
            this.txtMiejscowosc.Size = new System.Drawing.Size(300, 20);
            this.txtMiejscowosc.TabIndex = 5;
            this.txtMiejscowosc.Tag = "Miejscowosc";
            // 
            // lblTelefon
            // 
            this.lblTelefon.Location = new System.Drawing.Point(12, 171);
            this.lblTelefon.Name = "lblTelefon";
            this.lblTelefon.Size = new System.Drawing.Size(120, 13);
            this.lblTelefon.Text = "Telefon";
            this.lblTelefon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTelefon
            // 
            this.txtTelefon.Location = new System.Drawing.Point(138, 168);
            this.txtTelefon.Name = "txtTelefon";
            this.txtTelefon.Size = new System.Drawing.Size(300, 20);
            this.txtTelefon.TabIndex = 6;
            this.txtTelefon.Tag = "Telefon";
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(12, 197);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(120, 13);
            this.lblEmail.Text = "E-mail";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(138, 194);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(300, 20);
            this.txtEmail.TabIndex = 7;
            this.txtEmail.Tag = "Email";
            // 
            // lblOsobaKontaktowa
            // 
            this.lblOsobaKontaktowa.Location = new System.Drawing.Point(12, 223);
            this.lblOsobaKontaktowa.Name = "lblOsobaKontaktowa";
            this.lblOsobaKontaktowa.Size = new System.Drawing.Size(120, 13);
            this.lblOsobaKontaktowa.Text = "Osoba kontaktowa";
            this.lblOsobaKontaktowa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOsobaKontaktowa
            // 
            this.txtOsobaKontaktowa.Location = new System.Drawing.Point(138, 220);
            this.txtOsobaKontaktowa.Name = "txtOsobaKontaktowa";
            this.txtOsobaKontaktowa.Size = new System.Drawing.Size(300, 20);
            this.txtOsobaKontaktowa.TabIndex = 8;
            this.txtOsobaKontaktowa.Tag = "OsobaKontaktowa";
            // 
            // lblNrKonta
            // 
            this.lblNrKonta.Location = new System.Drawing.Point(12, 249);
            this.lblNrKonta.Name = "lblNrKonta";
            this.lblNrKonta.Size = new System.Drawing.Size(120, 13);
            this.lblNrKonta.Text = "Nr konta";
            this.lblNrKonta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNrKonta
            // 
            this.txtNrKonta.Location = new System.Drawing.Point(138, 246);
            this.txtNrKonta.Name = "txtNrKonta";
            this.txtNrKonta.Size = new System.Drawing.Size(300, 20);
            this.txtNrKonta.TabIndex = 9;
            this.txtNrKonta.Tag = "NrKonta";
            // 
            // lblUwagi
            // 
            this.lblUwagi.Location = new System.Drawing.Point(12, 275);
            this.lblUwagi.Name = "lblUwagi";
            this.lblUwagi.Size = new System.Drawing.Size(120, 13);
            this.lblUwagi.Text = "Uwagi";
            this.lblUwagi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUwagi
            // 
            this.txtUwagi.Location = new System.Drawing.Point(138, 272);
            this.txtUwagi.Name = "txtUwagi";
            this.txtUwagi.Size = new System.Drawing.Size(300, 20);
            this.txtUwagi.TabIndex = 10;
            this.txtUwagi.Tag = "Uwagi";
            // 
            // chkDostawca
            // 
            this.chkDostawca.Location = new System.Drawing.Point(138, 298);
            this.chkDostawca.Name = "chkDostawca";
            this.chkDostawca.Size = new System.Drawing.Size(95, 20);
            this.chkDostawca.TabIndex = 11;
            this.chkDostawca.Tag = "Dostawca";
            this.chkDostawca.Text = "Dostawca";
            // 
            // chkOdbiorca
            // 
            this.chkOdbiorca.Location = new System.Drawing.Point(238, 298);
            this.chkOdbiorca.Name = "chkOdbiorca";
            this.chkOdbiorca.Size = new System.Drawing.Size(95, 20);
            this.chkOdbiorca.TabIndex = 12;
            this.chkOdbiorca.Tag = "Odbiorca";
            this.chkOdbiorca.Text = "Odbiorca";
            // 
            // chkPracownik
            // 
            this.chkPracownik.Location = new System.Drawing.Point(338, 298);
            this.chkPracownik.Name = "chkPracownik";
            this.chkPracownik.Size = new System.Drawing.Size(95, 20);
            this.chkPracownik.TabIndex = 13;
            this.chkPracownik.Tag = "Pracownik";
            this.chkPracownik.Text = "Pracownik";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(282, 330);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "Zapisz";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(363, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmEdytujKontrahenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 365);
            this.Controls.Add(this.lblNazwa);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.lblNIP);
            this.Controls.Add(this.txtNIP);
            this.Controls.Add(this.lblRegon);
            this.Controls.Add(this.txtRegon);
            this.Controls.Add(this.lblUlicaLokal);
            this.Controls.Add(this.txtUlicaLokal);
            this.Controls.Add(this.lblKodPocztowy);
            this.Controls.Add(this.txtKodPocztowy);
            this.Controls.Add(this.lblMiejscowosc);
            this.Controls.Add(this.txtMiejscowosc);
            this.Controls.Add(this.lblTelefon);
            this.Controls.Add(this.txtTelefon);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblOsobaKontaktowa);
            this.Controls.Add(this.txtOsobaKontaktowa);
            this.Controls.Add(this.lblNrKonta);
            this.Controls.Add(this.txtNrKonta);
            this.Controls.Add(this.lblUwagi);
            this.Controls.Add(this.txtUwagi);
            this.Controls.Add(this.chkDostawca);
            this.Controls.Add(this.chkOdbiorca);
            this.Controls.Add(this.chkPracownik);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmEdytujKontrahenta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Kontrahent";
            this.Text = "Kontrahent";
            this.Load += new System.EventHandler(this.frmEdytujKontrahenta_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblNazwa;
        private System.Windows.Forms.TextBox txtNazwa;
        private System.Windows.Forms.Label lblNIP;
        private System.Windows.Forms.TextBox txtNIP;
        private System.Windows.Forms.Label lblRegon;
        private System.Windows.Forms.TextBox txtRegon;
        private System.Windows.Forms.Label lblUlicaLokal;
        private System.Windows.Forms.TextBox txtUlicaLokal;
        private System.Windows.Forms.Label lblKodPocztowy;
        private System.Windows.Forms.TextBox txtKodPocztowy;
        private System.Windows.Forms.Label lblMiejscowosc;
        private System.Windows.Forms.TextBox txtMiejscowosc;
        private System.Windows.Forms.Label lblTelefon;
        private System.Windows.Forms.TextBox txtTelefon;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblOsobaKontaktowa;
        private System.Windows.Forms.TextBox txtOsobaKontaktowa;
        private System.Windows.Forms.Label lblNrKonta;
        private System.Windows.Forms.TextBox txtNrKonta;
        private System.Windows.Forms.Label lblUwagi;
        private System.Windows.Forms.TextBox txtUwagi;
        private System.Windows.Forms.CheckBox chkDostawca;
        private System.Windows.Forms.CheckBox chkOdbiorca;
        private System.Windows.Forms.CheckBox chkPracownik;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
