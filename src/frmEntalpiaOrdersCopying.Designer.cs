namespace magazyn
{
    partial class frmEntalpiaOrdersCopying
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
            this.lblOrderType = new System.Windows.Forms.Label();
            this.cmbOrderType = new System.Windows.Forms.ComboBox();
            this.lblSrcWarehouse = new System.Windows.Forms.Label();
            this.cmbSrcWarehouse = new System.Windows.Forms.ComboBox();
            this.lblDstWarehouse = new System.Windows.Forms.Label();
            this.cmbDstWarehouse = new System.Windows.Forms.ComboBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.btnShow = new System.Windows.Forms.Button();
            this.clbOrders = new System.Windows.Forms.CheckedListBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOrderType
            // 
            this.lblOrderType.Location = new System.Drawing.Point(12, 15);
            this.lblOrderType.AutoSize = true;
            this.lblOrderType.Name = "lblOrderType";
            this.lblOrderType.TabIndex = 0;
            this.lblOrderType.Text = "Rodzaj zamówień:";
            // 
            // cmbOrderType
            // 
            this.cmbOrderType.Location = new System.Drawing.Point(140, 12);
            this.cmbOrderType.Size = new System.Drawing.Size(250, 21);
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.TabIndex = 1;
            this.cmbOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblSrcWarehouse
            // 
            this.lblSrcWarehouse.Location = new System.Drawing.Point(12, 42);
            this.lblSrcWarehouse.AutoSize = true;
            this.lblSrcWarehouse.Name = "lblSrcWarehouse";
            this.lblSrcWarehouse.TabIndex = 2;
            this.lblSrcWarehouse.Text = "Magazyn źródłowy:";
            // 
            // cmbSrcWarehouse
            // 
            this.cmbSrcWarehouse.Location = new System.Drawing.Point(140, 39);
            this.cmbSrcWarehouse.Size = new System.Drawing.Size(250, 21);
            this.cmbSrcWarehouse.Name = "cmbSrcWarehouse";
            this.cmbSrcWarehouse.TabIndex = 3;
            this.cmbSrcWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblDstWarehouse
            // 
            this.lblDstWarehouse.Location = new System.Drawing.Point(12, 69);
            this.lblDstWarehouse.AutoSize = true;
            this.lblDstWarehouse.Name = "lblDstWarehouse";
            this.lblDstWarehouse.TabIndex = 4;
            this.lblDstWarehouse.Text = "Magazyn docelowy:";
            // 
            // cmbDstWarehouse
            // 
            this.cmbDstWarehouse.Location = new System.Drawing.Point(140, 66);
            this.cmbDstWarehouse.Size = new System.Drawing.Size(250, 21);
            this.cmbDstWarehouse.Name = "cmbDstWarehouse";
            this.cmbDstWarehouse.TabIndex = 5;
            this.cmbDstWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(12, 96);
            this.lblFrom.AutoSize = true;
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.TabIndex = 6;
            this.lblFrom.Text = "Data od:";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(140, 93);
            this.dtpFrom.Size = new System.Drawing.Size(110, 20);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.TabIndex = 7;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(260, 96);
            this.lblTo.AutoSize = true;
            this.lblTo.Name = "lblTo";
            this.lblTo.TabIndex = 8;
            this.lblTo.Text = "do:";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(280, 93);
            this.dtpTo.Size = new System.Drawing.Size(110, 20);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.TabIndex = 9;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(400, 92);
            this.btnShow.Size = new System.Drawing.Size(75, 23);
            this.btnShow.Name = "btnShow";
            this.btnShow.TabIndex = 10;
            this.btnShow.Text = "Pokaż";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // clbOrders
            // 
            this.clbOrders.Location = new System.Drawing.Point(12, 123);
            this.clbOrders.Size = new System.Drawing.Size(463, 214);
            this.clbOrders.Name = "clbOrders";
            this.clbOrders.TabIndex = 11;
            this.clbOrders.CheckOnClick = true;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(319, 347);
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.TabIndex = 12;
            this.btnCopy.Text = "Kopiuj";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(400, 347);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Zamknij";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmEntalpiaOrdersCopying
            // 
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 382);
            this.Controls.Add(this.lblOrderType);
            this.Controls.Add(this.cmbOrderType);
            this.Controls.Add(this.lblSrcWarehouse);
            this.Controls.Add(this.cmbSrcWarehouse);
            this.Controls.Add(this.lblDstWarehouse);
            this.Controls.Add(this.cmbDstWarehouse);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.clbOrders);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEntalpiaOrdersCopying";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kopiowanie zamówień";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblOrderType;
        private System.Windows.Forms.ComboBox cmbOrderType;
        private System.Windows.Forms.Label lblSrcWarehouse;
        private System.Windows.Forms.ComboBox cmbSrcWarehouse;
        private System.Windows.Forms.Label lblDstWarehouse;
        private System.Windows.Forms.ComboBox cmbDstWarehouse;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.CheckedListBox clbOrders;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnClose;
    }
}
