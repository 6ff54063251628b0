namespace magazyn.Forms.Currencies
{
    partial class frmCurrencyEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new magazyn.Controls.LMTextBox();
            this.lblShortName = new System.Windows.Forms.Label();
            this.txtShortName = new magazyn.Controls.LMTextBox();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.txtSymbol = new magazyn.Controls.LMTextBox();
            this.lblNameNominative = new System.Windows.Forms.Label();
            this.txtNameNominative = new magazyn.Controls.LMTextBox();
            this.lblNamePluralNominative = new System.Windows.Forms.Label();
            this.txtNamePluralNominative = new magazyn.Controls.LMTextBox();
            this.lblNamePluralGenitive = new System.Windows.Forms.Label();
            this.txtNamePluralGenitive = new magazyn.Controls.LMTextBox();
            this.lblPartName = new System.Windows.Forms.Label();
            this.txtPartName = new magazyn.Controls.LMTextBox();
            this.lblPartNamePluralNominative = new System.Windows.Forms.Label();
            this.txtPartNamePluralNominative = new magazyn.Controls.LMTextBox();
            this.lblPartNamePluralGenitive = new System.Windows.Forms.Label();
            this.txtPartNamePluralGenitive = new magazyn.Controls.LMTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 18);
            this.lblName.Text = "Nazwa:";
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(190, 15);
            this.txtName.Size = new System.Drawing.Size(200, 20);
            this.txtName.Tag = "Name";
            this.txtName.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtName.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtName.Mandatory = true;
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            // 
            // lblShortName
            // 
            this.lblShortName.AutoSize = true;
            this.lblShortName.Location = new System.Drawing.Point(12, 46);
            this.lblShortName.Text = "Kod (skrót):";
            this.lblShortName.Name = "lblShortName";
            // 
            // txtShortName
            // 
            this.txtShortName.Location = new System.Drawing.Point(190, 43);
            this.txtShortName.Size = new System.Drawing.Size(200, 20);
            this.txtShortName.Tag = "ShortName";
            this.txtShortName.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtShortName.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtShortName.Mandatory = true;
            this.txtShortName.MaxLength = 10;
            this.txtShortName.Name = "txtShortName";
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Location = new System.Drawing.Point(12, 74);
            this.lblSymbol.Text = "Symbol:";
            this.lblSymbol.Name = "lblSymbol";
            // 
            // txtSymbol
            // 
            this.txtSymbol.Location = new System.Drawing.Point(190, 71);
            this.txtSymbol.Size = new System.Drawing.Size(200, 20);
            this.txtSymbol.Tag = "Symbol";
            this.txtSymbol.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtSymbol.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtSymbol.Mandatory = false;
            this.txtSymbol.MaxLength = 10;
            this.txtSymbol.Name = "txtSymbol";
            // 
            // lblNameNominative
            // 
            this.lblNameNominative.AutoSize = true;
            this.lblNameNominative.Location = new System.Drawing.Point(12, 102);
            this.lblNameNominative.Text = "Nazwa (mianownik):";
            this.lblNameNominative.Name = "lblNameNominative";
            // 
            // txtNameNominative
            // 
            this.txtNameNominative.Location = new System.Drawing.Point(190, 99);
            this.txtNameNominative.Size = new System.Drawing.Size(200, 20);
            this.txtNameNominative.Tag = "NameNominative";
            this.txtNameNominative.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNameNominative.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtNameNominative.Mandatory = false;
            this.txtNameNominative.MaxLength = 255;
            this.txtNameNominative.Name = "txtNameNominative";
            // 
            // lblNamePluralNominative
            // 
            this.lblNamePluralNominative.AutoSize = true;
            this.lblNamePluralNominative.Location = new System.Drawing.Point(12, 130);
            this.lblNamePluralNominative.Text = "Nazwa l.mn. (mianownik):";
            this.lblNamePluralNominative.Name = "lblNamePluralNominative";
            // 
            // txtNamePluralNominative
            // 
            this.txtNamePluralNominative.Location = new System.Drawing.Point(190, 127);
            this.txtNamePluralNominative.Size = new System.Drawing.Size(200, 20);
            this.txtNamePluralNominative.Tag = "NamePluralNominative";
            this.txtNamePluralNominative.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNamePluralNominative.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtNamePluralNominative.Mandatory = false;
            this.txtNamePluralNominative.MaxLength = 255;
            this.txtNamePluralNominative.Name = "txtNamePluralNominative";
            // 
            // lblNamePluralGenitive
            // 
            this.lblNamePluralGenitive.AutoSize = true;
            this.lblNamePluralGenitive.Location = new System.Drawing.Point(12, 158);
            this.lblNamePluralGenitive.Text = "Nazwa l.mn. (dopełniacz):";
            this.lblNamePluralGenitive.Name = "lblNamePluralGenitive";
            // 
            // txtNamePluralGenitive
            // 
            this.txtNamePluralGenitive.Location = new System.Drawing.Point(190, 155);
            this.txtNamePluralGenitive.Size = new System.Drawing.Size(200, 20);
            this.txtNamePluralGenitive.Tag = "NamePluralGenitive";
            this.txtNamePluralGenitive.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNamePluralGenitive.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtNamePluralGenitive.Mandatory = false;
            this.txtNamePluralGenitive.MaxLength = 255;
            this.txtNamePluralGenitive.Name = "txtNamePluralGenitive";
            // 
            // lblPartName
            // 
            this.lblPartName.AutoSize = true;
            this.lblPartName.Location = new System.Drawing.Point(12, 186);
            this.lblPartName.Text = "Część setna:";
            this.lblPartName.Name = "lblPartName";
            // 
            // txtPartName
            // 
            this.txtPartName.Location = new System.Drawing.Point(190, 183);
            this.txtPartName.Size = new System.Drawing.Size(200, 20);
            this.txtPartName.Tag = "PartName";
            this.txtPartName.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPartName.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtPartName.Mandatory = false;
            this.txtPartName.MaxLength = 255;
            this.txtPartName.Name = "txtPartName";
            // 
            // lblPartNamePluralNominative
            // 
            this.lblPartNamePluralNominative.AutoSize = true;
            this.lblPartNamePluralNominative.Location = new System.Drawing.Point(12, 214);
            this.lblPartNamePluralNominative.Text = "Część setna l.mn. (mianownik):";
            this.lblPartNamePluralNominative.Name = "lblPartNamePluralNominative";
            // 
            // txtPartNamePluralNominative
            // 
            this.txtPartNamePluralNominative.Location = new System.Drawing.Point(190, 211);
            this.txtPartNamePluralNominative.Size = new System.Drawing.Size(200, 20);
            this.txtPartNamePluralNominative.Tag = "PartNamePluralNominative";
            this.txtPartNamePluralNominative.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPartNamePluralNominative.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtPartNamePluralNominative.Mandatory = false;
            this.txtPartNamePluralNominative.MaxLength = 255;
            this.txtPartNamePluralNominative.Name = "txtPartNamePluralNominative";
            // 
            // lblPartNamePluralGenitive
            // 
            this.lblPartNamePluralGenitive.AutoSize = true;
            this.lblPartNamePluralGenitive.Location = new System.Drawing.Point(12, 242);
            this.lblPartNamePluralGenitive.Text = "Część setna l.mn. (dopełniacz):";
            this.lblPartNamePluralGenitive.Name = "lblPartNamePluralGenitive";
            // 
            // txtPartNamePluralGenitive
            // 
            this.txtPartNamePluralGenitive.Location = new System.Drawing.Point(190, 239);
            this.txtPartNamePluralGenitive.Size = new System.Drawing.Size(200, 20);
            this.txtPartNamePluralGenitive.Tag = "PartNamePluralGenitive";
            this.txtPartNamePluralGenitive.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPartNamePluralGenitive.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtPartNamePluralGenitive.Mandatory = false;
            this.txtPartNamePluralGenitive.MaxLength = 255;
            this.txtPartNamePluralGenitive.Name = "txtPartNamePluralGenitive";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(234, 275);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(315, 275);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmCurrencyEdit
            // 
            this.ClientSize = new System.Drawing.Size(404, 309);
            this.Text = "Waluta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Tag = "Currencies";
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblShortName);
            this.Controls.Add(this.txtShortName);
            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.lblNameNominative);
            this.Controls.Add(this.txtNameNominative);
            this.Controls.Add(this.lblNamePluralNominative);
            this.Controls.Add(this.txtNamePluralNominative);
            this.Controls.Add(this.lblNamePluralGenitive);
            this.Controls.Add(this.txtNamePluralGenitive);
            this.Controls.Add(this.lblPartName);
            this.Controls.Add(this.txtPartName);
            this.Controls.Add(this.lblPartNamePluralNominative);
            this.Controls.Add(this.txtPartNamePluralNominative);
            this.Controls.Add(this.lblPartNamePluralGenitive);
            this.Controls.Add(this.txtPartNamePluralGenitive);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmCurrencyEdit";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private magazyn.Controls.LMTextBox txtName;
        private System.Windows.Forms.Label lblShortName;
        private magazyn.Controls.LMTextBox txtShortName;
        private System.Windows.Forms.Label lblSymbol;
        private magazyn.Controls.LMTextBox txtSymbol;
        private System.Windows.Forms.Label lblNameNominative;
        private magazyn.Controls.LMTextBox txtNameNominative;
        private System.Windows.Forms.Label lblNamePluralNominative;
        private magazyn.Controls.LMTextBox txtNamePluralNominative;
        private System.Windows.Forms.Label lblNamePluralGenitive;
        private magazyn.Controls.LMTextBox txtNamePluralGenitive;
        private System.Windows.Forms.Label lblPartName;
        private magazyn.Controls.LMTextBox txtPartName;
        private System.Windows.Forms.Label lblPartNamePluralNominative;
        private magazyn.Controls.LMTextBox txtPartNamePluralNominative;
        private System.Windows.Forms.Label lblPartNamePluralGenitive;
        private magazyn.Controls.LMTextBox txtPartNamePluralGenitive;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
