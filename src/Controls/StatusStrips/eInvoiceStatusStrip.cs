/*
 * Shows where and when an e-invoice was exchanged, plus an optional UPO link that raises
 * UpoClicked. SetStatus fills the labels for KSeF when UseKsef is set, and otherwise for PEF when
 * UsePEF is set. With neither setting on, the designer texts stay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Controls.StatusStrips
{
    /// <summary>
    /// Status strip for eInvoice operations.
    /// </summary>
    class eInvoiceStatusStrip : StatusStrip
    {
        private ToolStripStatusLabel lblPefPrefix;
        private ToolStripStatusLabel lblPef;
        private ToolStripStatusLabel lblPefDay;
        private ToolStripStatusLabel lblUpo;
        private ToolStripStatusLabel lblPefDate;
        public event EventHandler UpoClicked;

        private void InitializeComponent()
        {
            this.lblPefPrefix = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPef = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPefDay = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPefDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblUpo = new System.Windows.Forms.ToolStripStatusLabel();
            this.SuspendLayout();
            //
            // lblPefPrefix
            //
            this.lblPefPrefix.Name = "lblPefPrefix";
            this.lblPefPrefix.Size = new System.Drawing.Size(71, 17);
            this.lblPefPrefix.Text = "Odebrano z ";
            //
            // lblPef
            //
            this.lblPef.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPef.Name = "lblPef";
            this.lblPef.Size = new System.Drawing.Size(227, 15);
            this.lblPef.Text = "Platformy Elektronicznego Fakturowania";
            //
            // lblPefDay
            //
            this.lblPefDay.Name = "lblPefDay";
            this.lblPefDay.Size = new System.Drawing.Size(30, 15);
            this.lblPefDay.Text = "dnia";
            //
            // lblPefDate
            //
            this.lblPefDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPefDate.Name = "lblPefDate";
            this.lblPefDate.Size = new System.Drawing.Size(0, 0);
            //
            // lblUpo
            //
            this.lblUpo.IsLink = true;
            this.lblUpo.Name = "lblUpo";
            this.lblUpo.Size = new System.Drawing.Size(31, 15);
            this.lblUpo.Text = "UPO";
            this.lblUpo.Visible = false;
            this.lblUpo.Click += LblUpo_Click;
            // 
            // eInvoiceStatusStrip
            //
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblPefPrefix, this.lblPef, this.lblPefDay, this.lblPefDate, this.lblUpo });
            this.ResumeLayout(false);
        }
        private void LblUpo_Click(object sender, EventArgs e)
        {
            UpoClicked?.Invoke(this, EventArgs.Empty);
        }

        public eInvoiceStatusStrip()
            : base()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Same as the three-argument form with the UPO link hidden.
        /// </summary>
        public void SetStatus(bool received, DateTime operationDate)
        {
            this.SetStatus(received, operationDate, false);
        }

        public void SetStatus(bool received, DateTime operationDate, bool showUPO)
        {
            if (Ustawienia.UseKsef)
            {
                this.lblPefPrefix.Text = received ? T.R("Odebrano z") : T.R("Wysłano do");
                this.lblPef.Text = T.R("Krajowego Systemu eFaktur");
                this.lblPefDate.Text = operationDate.ToString("dd MMMM yyyy HH:mm:ss");
                this.lblUpo.Visible = showUPO;
            }
            else
            {
                // This branch leaves lblUpo as it was, so the UPO link is shown only through the
                // KSeF branch.
                if (Ustawienia.UsePEF)
                {
                    this.lblPefPrefix.Text = received ? T.R("Odebrano z") : T.R("Udostępniono na");
                    this.lblPef.Text = received ? T.R("Platformy Elektronicznego Fakturowania") : T.R("Platformie Elektronicznego Fakturowania");
                    this.lblPefDate.Text = operationDate.ToString("dd MMMM yyyy HH:mm:ss");
                }
            }
        }

    }
}
