/*
 * Applies one bulk change to the selling price, or to the default margin when
 * Ustawienia.CenaJakoMarza is set, for the Towar rows matched by the caller's WHERE text. Typing
 * in one of three boxes disables the other two and enables Save. Zapis then builds and runs a
 * single UPDATE from whichever box is still enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;



namespace magazyn
{
	public class frmGrupowaZmiana : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		
		public frmGrupowaZmiana(string sqlWhere)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			T.Translate(this);

			// This text is appended directly after the SET expression, so it must carry its own
			// leading space and clause keyword.
			m_sqlWhere = sqlWhere;

			// Only the labels change here; Zapis picks the matching column from the same setting.
			if (Ustawienia.CenaJakoMarza)
			{
				lblZmianaProcent.Text = T.R("Domyślny narzut powiększony o +/-");
				lblZmianaProcent.Tag = "DomyslnaMarza";
				lblZmianaWielkosc.Text = T.R("Domyślny narzut +/-");
				lblZmianaKonkretna.Text = T.R("Domyślny narzut =");
			}
		}

		string m_sqlWhere = "";

		private System.Windows.Forms.GroupBox grpZmianaProcent;
		private System.Windows.Forms.Button btnAnuluj;
		private System.Windows.Forms.Button btnZapisz;
		private System.Windows.Forms.Label lblZmianaProcent2;
		private System.Windows.Forms.TextBox txtZmianaProcent;
		private System.Windows.Forms.Label lblZmianaProcent;
		private System.Windows.Forms.GroupBox grpZmianaWielkosc;
		private System.Windows.Forms.TextBox txtZmianaWielkosc;
		private System.Windows.Forms.Label lblZmianaWielkosc;
		private System.Windows.Forms.GroupBox grpZmianaKonkretna;
		private System.Windows.Forms.TextBox txtZmianaKonkretna;
		private System.Windows.Forms.Label lblZmianaKonkretna;

		private void Zapis()
		{
			string sql = "";

			string pole = "CenaSprzedazy";
			if (Ustawienia.CenaJakoMarza) pole = "DomyslnaMarza";

			// After any typing only that box stays enabled, so one branch sets sql. Save stays
			// disabled until then, so sql is never empty when it runs.
			if (txtZmianaKonkretna.Enabled)
			{
				sql = "Update Towar Set " + pole + " = " + db.ToSQLString(txtZmianaKonkretna) + m_sqlWhere;
			}

			if (txtZmianaWielkosc.Enabled)
			{
				sql = "Update Towar Set " + pole + " = " + pole + " + " + db.ToSQLString(txtZmianaWielkosc) + m_sqlWhere;
			}
			
			if (txtZmianaProcent.Enabled)
			{
				// Dividing by 100.0 keeps the ratio fractional: input 10 gives pole * 1.1, and -10
				// gives pole * 0.9.
				sql = "Update Towar Set " + pole + " = " + pole + " * (1 + " + db.ToSQLString(txtZmianaProcent) + " /100.0)" + m_sqlWhere;
			}

			db.SqlObjectQ(sql);
		}
		
		private void btnZapisz_Click(object sender, System.EventArgs e) {
			// The form closes only after db.ChceckDecimals accepts the inputs; otherwise it stays
			// open for correction.
			if (db.ChceckDecimals(txtZmianaKonkretna,txtZmianaProcent,txtZmianaWielkosc)) {
				Zapis();
				Close();
			}
		}

		private void btnAnuluj_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void txtZmianaProcent_TextChanged(object sender, System.EventArgs e)
		{
			// Locks the other two modes for the rest of the dialog, since nothing re-enables them.
			txtZmianaKonkretna.Enabled = false;
			txtZmianaWielkosc.Enabled = false;

			btnZapisz.Enabled = true;
		}

		private void txtZmianaWielkosc_TextChanged(object sender, System.EventArgs e)
		{
			txtZmianaKonkretna.Enabled = false;
			txtZmianaProcent.Enabled = false;

			btnZapisz.Enabled = true;
		}

		private void txtZmianaKonkretna_TextChanged(object sender, System.EventArgs e)
		{
			txtZmianaWielkosc.Enabled = false;
			txtZmianaProcent.Enabled = false;

			btnZapisz.Enabled = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGrupowaZmiana));
			this.grpZmianaProcent = new System.Windows.Forms.GroupBox();
			this.lblZmianaProcent2 = new System.Windows.Forms.Label();
			this.txtZmianaProcent = new System.Windows.Forms.TextBox();
			this.lblZmianaProcent = new System.Windows.Forms.Label();
			this.grpZmianaWielkosc = new System.Windows.Forms.GroupBox();
			this.txtZmianaWielkosc = new System.Windows.Forms.TextBox();
			this.lblZmianaWielkosc = new System.Windows.Forms.Label();
			this.grpZmianaKonkretna = new System.Windows.Forms.GroupBox();
			this.txtZmianaKonkretna = new System.Windows.Forms.TextBox();
			this.lblZmianaKonkretna = new System.Windows.Forms.Label();
			this.btnAnuluj = new System.Windows.Forms.Button();
			this.btnZapisz = new System.Windows.Forms.Button();
			this.grpZmianaProcent.SuspendLayout();
			this.grpZmianaWielkosc.SuspendLayout();
			this.grpZmianaKonkretna.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpZmianaProcent
			// 
			this.grpZmianaProcent.Controls.Add(this.lblZmianaProcent2);
			this.grpZmianaProcent.Controls.Add(this.txtZmianaProcent);
			this.grpZmianaProcent.Controls.Add(this.lblZmianaProcent);
			this.grpZmianaProcent.Location = new System.Drawing.Point(12, 12);
			this.grpZmianaProcent.Name = "grpZmianaProcent";
			this.grpZmianaProcent.Size = new System.Drawing.Size(300, 48);
			this.grpZmianaProcent.TabIndex = 10;
			this.grpZmianaProcent.TabStop = false;
			this.grpZmianaProcent.Text = "Zmiana o zadany procent";
			// 
			// lblZmianaProcent2
			// 
			this.lblZmianaProcent2.AutoSize = true;
			this.lblZmianaProcent2.Location = new System.Drawing.Point(273, 20);
			this.lblZmianaProcent2.Name = "lblZmianaProcent2";
			this.lblZmianaProcent2.Size = new System.Drawing.Size(15, 13);
			this.lblZmianaProcent2.TabIndex = 40;
			this.lblZmianaProcent2.Text = "%";
			// 
			// txtZmianaProcent
			// 
			this.txtZmianaProcent.Location = new System.Drawing.Point(187, 17);
			this.txtZmianaProcent.Name = "txtZmianaProcent";
			this.txtZmianaProcent.Size = new System.Drawing.Size(80, 20);
			this.txtZmianaProcent.TabIndex = 30;
			this.txtZmianaProcent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtZmianaProcent.TextChanged += new System.EventHandler(this.txtZmianaProcent_TextChanged);
			// 
			// lblZmianaProcent
			// 
			this.lblZmianaProcent.Location = new System.Drawing.Point(6, 20);
			this.lblZmianaProcent.Name = "lblZmianaProcent";
			this.lblZmianaProcent.Size = new System.Drawing.Size(175, 13);
			this.lblZmianaProcent.TabIndex = 20;
			this.lblZmianaProcent.Text = "Sugerowana cena sprzedaży +/-";
			this.lblZmianaProcent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpZmianaWielkosc
			// 
			this.grpZmianaWielkosc.Controls.Add(this.txtZmianaWielkosc);
			this.grpZmianaWielkosc.Controls.Add(this.lblZmianaWielkosc);
			this.grpZmianaWielkosc.Location = new System.Drawing.Point(12, 66);
			this.grpZmianaWielkosc.Name = "grpZmianaWielkosc";
			this.grpZmianaWielkosc.Size = new System.Drawing.Size(300, 48);
			this.grpZmianaWielkosc.TabIndex = 50;
			this.grpZmianaWielkosc.TabStop = false;
			this.grpZmianaWielkosc.Text = "Zmiana o zadaną wielkość";
			// 
			// txtZmianaWielkosc
			// 
			this.txtZmianaWielkosc.Location = new System.Drawing.Point(187, 17);
			this.txtZmianaWielkosc.Name = "txtZmianaWielkosc";
			this.txtZmianaWielkosc.Size = new System.Drawing.Size(80, 20);
			this.txtZmianaWielkosc.TabIndex = 70;
			this.txtZmianaWielkosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtZmianaWielkosc.TextChanged += new System.EventHandler(this.txtZmianaWielkosc_TextChanged);
			// 
			// lblZmianaWielkosc
			// 
			this.lblZmianaWielkosc.Location = new System.Drawing.Point(6, 20);
			this.lblZmianaWielkosc.Name = "lblZmianaWielkosc";
			this.lblZmianaWielkosc.Size = new System.Drawing.Size(175, 13);
			this.lblZmianaWielkosc.TabIndex = 60;
			this.lblZmianaWielkosc.Text = "Sugerowana cena sprzedaży +/-";
			this.lblZmianaWielkosc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpZmianaKonkretna
			// 
			this.grpZmianaKonkretna.Controls.Add(this.txtZmianaKonkretna);
			this.grpZmianaKonkretna.Controls.Add(this.lblZmianaKonkretna);
			this.grpZmianaKonkretna.Location = new System.Drawing.Point(12, 120);
			this.grpZmianaKonkretna.Name = "grpZmianaKonkretna";
			this.grpZmianaKonkretna.Size = new System.Drawing.Size(300, 48);
			this.grpZmianaKonkretna.TabIndex = 80;
			this.grpZmianaKonkretna.TabStop = false;
			this.grpZmianaKonkretna.Text = "Ustalenie konkretnej wartości";
			// 
			// txtZmianaKonkretna
			// 
			this.txtZmianaKonkretna.Location = new System.Drawing.Point(187, 17);
			this.txtZmianaKonkretna.Name = "txtZmianaKonkretna";
			this.txtZmianaKonkretna.Size = new System.Drawing.Size(80, 20);
			this.txtZmianaKonkretna.TabIndex = 100;
			this.txtZmianaKonkretna.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtZmianaKonkretna.TextChanged += new System.EventHandler(this.txtZmianaKonkretna_TextChanged);
			// 
			// lblZmianaKonkretna
			// 
			this.lblZmianaKonkretna.Location = new System.Drawing.Point(6, 20);
			this.lblZmianaKonkretna.Name = "lblZmianaKonkretna";
			this.lblZmianaKonkretna.Size = new System.Drawing.Size(175, 13);
			this.lblZmianaKonkretna.TabIndex = 90;
			this.lblZmianaKonkretna.Text = "Sugerowana cena sprzedaży =";
			this.lblZmianaKonkretna.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.Location = new System.Drawing.Point(224, 180);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(88, 23);
			this.btnAnuluj.TabIndex = 1010;
			this.btnAnuluj.Text = "&Anuluj";
			this.btnAnuluj.UseVisualStyleBackColor = true;
			this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
			// 
			// btnZapisz
			// 
			this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnZapisz.Enabled = false;
			this.btnZapisz.Location = new System.Drawing.Point(130, 180);
			this.btnZapisz.Name = "btnZapisz";
			this.btnZapisz.Size = new System.Drawing.Size(88, 23);
			this.btnZapisz.TabIndex = 1000;
			this.btnZapisz.Text = "&Zapisz";
			this.btnZapisz.UseVisualStyleBackColor = true;
			this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
			// 
			// frmGrupowaZmiana
			// 
			this.AcceptButton = this.btnZapisz;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnuluj;
			this.ClientSize = new System.Drawing.Size(322, 215);
			this.Controls.Add(this.btnAnuluj);
			this.Controls.Add(this.btnZapisz);
			this.Controls.Add(this.grpZmianaKonkretna);
			this.Controls.Add(this.grpZmianaWielkosc);
			this.Controls.Add(this.grpZmianaProcent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmGrupowaZmiana";
			this.Text = "Grupowa zmiana dla zaznaczonych towarów";
			this.grpZmianaProcent.ResumeLayout(false);
			this.grpZmianaProcent.PerformLayout();
			this.grpZmianaWielkosc.ResumeLayout(false);
			this.grpZmianaWielkosc.PerformLayout();
			this.grpZmianaKonkretna.ResumeLayout(false);
			this.grpZmianaKonkretna.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
