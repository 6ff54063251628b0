namespace magazyn.Forms.DedicatedColumns
{
    partial class frmComputedColumn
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComputedColumn));
            this.flowColumns = new System.Windows.Forms.FlowLayoutPanel();
            this.flowOperators = new System.Windows.Forms.FlowLayoutPanel();
            this.lblOperators = new System.Windows.Forms.Label();
            this.lblCols = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtExpression = new System.Windows.Forms.TextBox();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lblPhrase = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // flowColumns
            // 
            this.flowColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowColumns.AutoScroll = true;
            this.flowColumns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowColumns.Location = new System.Drawing.Point(148, 194);
            this.flowColumns.Name = "flowColumns";
            this.flowColumns.Size = new System.Drawing.Size(410, 153);
            this.flowColumns.TabIndex = 0;
            // 
            // flowOperators
            // 
            this.flowOperators.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowOperators.AutoScroll = true;
            this.flowOperators.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowOperators.Location = new System.Drawing.Point(148, 143);
            this.flowOperators.Name = "flowOperators";
            this.flowOperators.Size = new System.Drawing.Size(410, 45);
            this.flowOperators.TabIndex = 1;
            // 
            // lblOperators
            // 
            this.lblOperators.Location = new System.Drawing.Point(12, 143);
            this.lblOperators.Name = "lblOperators";
            this.lblOperators.Size = new System.Drawing.Size(130, 23);
            this.lblOperators.TabIndex = 2;
            this.lblOperators.Text = "Operatory:";
            this.lblOperators.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCols
            // 
            this.lblCols.Location = new System.Drawing.Point(12, 194);
            this.lblCols.Name = "lblCols";
            this.lblCols.Size = new System.Drawing.Size(130, 23);
            this.lblCols.TabIndex = 3;
            this.lblCols.Text = "Kolumny:";
            this.lblCols.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(483, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(402, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtExpression
            // 
            this.txtExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExpression.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtExpression.HideSelection = false;
            this.txtExpression.Location = new System.Drawing.Point(147, 13);
            this.txtExpression.Multiline = true;
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.Size = new System.Drawing.Size(410, 76);
            this.txtExpression.TabIndex = 6;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(462, 95);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(95, 23);
            this.btnCheck.TabIndex = 7;
            this.btnCheck.Text = "Sprawdź";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lblPhrase
            // 
            this.lblPhrase.Location = new System.Drawing.Point(12, 12);
            this.lblPhrase.Name = "lblPhrase";
            this.lblPhrase.Size = new System.Drawing.Size(130, 23);
            this.lblPhrase.TabIndex = 8;
            this.lblPhrase.Text = "Wyrażenie:";
            this.lblPhrase.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // btnClear
            // 
            this.btnClear.Image = global::magazyn.Properties.Resources.Delete;
            this.btnClear.Location = new System.Drawing.Point(148, 95);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(31, 23);
            this.btnClear.TabIndex = 9;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmComputedColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 388);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblPhrase);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.txtExpression);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblCols);
            this.Controls.Add(this.lblOperators);
            this.Controls.Add(this.flowOperators);
            this.Controls.Add(this.flowColumns);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmComputedColumn";
            this.Text = "Definiowanie kolumny dedykowanej - obliczeniowej";
            this.Load += new System.EventHandler(this.frmComputedColumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowColumns;
        private System.Windows.Forms.FlowLayoutPanel flowOperators;
        private System.Windows.Forms.Label lblOperators;
        private System.Windows.Forms.Label lblCols;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtExpression;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Label lblPhrase;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button btnClear;
    }
}
