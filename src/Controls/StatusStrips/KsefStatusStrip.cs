/*
 * A status strip for the KSeF e-invoice service, showing the current environment and a drop-down
 * list of invoice notifications. Each message is a menu item whose Tag holds its invoice. Clicking
 * one hands the invoice to the main form and removes the item. m_messagesCnt mirrors the number of
 * such items, kept in step by add, click and clear. UpdateLabels runs after each of these and
 * whenever settings change, rebuilding the counter caption and the environment title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.eFaktury.KSeF.Model;
using magazyn.Properties;

namespace magazyn.Controls.StatusStrips
{
    class KsefStatusStrip : StatusStrip
    {
        private ToolStripStatusLabel lblTitle;
        private ToolStripDropDownButton ddMessages;
        private ToolStripStatusLabel lblStatus;
        private ToolStripMenuItem mnuClearMessages;
        private Font m_fontExclamation;
        /// <summary>
        /// Counts only the invoice messages, not the fixed clear item and separator at the top of
        /// the drop-down.
        /// </summary>
        private int m_messagesCnt;
        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Left offset of messages drop down within the strip.
        /// </summary>
        public int MessagesDropDownOffset { get { return this.ddMessages.Bounds.Left; } }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.ddMessages = new System.Windows.Forms.ToolStripDropDownButton();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuClearMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SuspendLayout();
            //
            //lblTitle
            //
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(33, 17);
            this.lblTitle.Text = "KSeF";
            //
            //ddMessages
            //
            this.ddMessages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClearMessages,
            this.toolStripSeparator1});
            this.ddMessages.Image = global::magazyn.Properties.Resources.bell;
            this.ddMessages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddMessages.Name = "ddMessages";
            this.ddMessages.Size = new System.Drawing.Size(118, 20);
            this.ddMessages.Text = "Powiadomienia";
            //
            //lblStatus
            //
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            //
            //mnuClearMessages
            //
            this.mnuClearMessages.Name = "mnuClearMessages";
            this.mnuClearMessages.Size = new System.Drawing.Size(153, 22);
            this.mnuClearMessages.Text = "Usuń wszystkie";
            this.mnuClearMessages.Click += new System.EventHandler(this.MnuClearMessages_Click);
            //
            //toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 6);
            //
            //KsefStatusStrip
            //
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblTitle, this.ddMessages, this.lblStatus });
            this.ResumeLayout(false);
        }

        public KsefStatusStrip()
            : base()
        {
            this.InitializeComponent();
            // The bold font is built from the strip's font at construction time and is used to
            // highlight a non-zero counter.
            this.m_fontExclamation = new Font(this.Font, FontStyle.Bold);
            Ustawienia.ZmodyfikowanoDaneUstawienEvent += new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(this.Ustawienia_ZmodyfikowanoDaneUstawienEvent);
            this.UpdateLabels();
        }

        private void Ustawienia_ZmodyfikowanoDaneUstawienEvent(object sender, EventArgs e) { this.UpdateLabels(); }

        /// <summary>
        /// Adds clickable message with invoice details.
        /// </summary>
        public void AddMessage(string msg, Logika.Model.Documents.Invoices.Invoice invoice)
        {
            this.m_messagesCnt++;
            int idx = this.ddMessages.DropDownItems.Add(new ToolStripMenuItem { Text = msg, Tag = invoice });
            // The item's invoice in Tag is read back by KsefMessages_Click.
            this.ddMessages.DropDownItems[idx].Click += new EventHandler(this.KsefMessages_Click);
            this.UpdateLabels();
        }

        private void MnuClearMessages_Click(object sender, EventArgs e)
        {
            this.m_messagesCnt = 0;
            // Clear also removes the fixed clear item and separator, so they are put back first.
            this.ddMessages.DropDownItems.Clear();
            this.ddMessages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuClearMessages, toolStripSeparator1 });
            this.UpdateLabels();
        }

        private void UpdateLabels()
        {
            this.ddMessages.Text = T.R("Powiadomienia");
            if (this.m_messagesCnt > 0)
            {
                // For example, with two messages the caption gets the count as a suffix in bold
                // red. With none, it goes back to the strip font and ControlText colour.
                this.ddMessages.Text += Str.Fmt(" (@1)", this.m_messagesCnt);
                this.ddMessages.ForeColor = Color.Red;
                this.ddMessages.Font = this.m_fontExclamation;
            }
            else
            {
                this.ddMessages.Font = this.Font;
                this.ddMessages.ForeColor = System.Drawing.SystemColors.ControlText;
            }
            this.ddMessages.Invalidate();
            if (Ustawienia.KsefEnvironment == KsefEnvironments.Demo)
                this.lblTitle.Text = "KSeF DEMO";
            else if (Ustawienia.KsefEnvironment == KsefEnvironments.Test)
                this.lblTitle.Text = "KSeF TEST";
            else
                this.lblTitle.Text = "KSeF";
        }

        private void KsefMessages_Click(object sender, EventArgs e)
        {
            var ti = sender as ToolStripItem;
            if (ti != null)
            {
                var invoice = ti.Tag as Logika.Model.Documents.Invoices.Invoice;
                // Items with no invoice in Tag are ignored here. The clear item is handled by its
                // own handler.
                if (invoice != null)
                {
                    Program.g_FormaGlowna.KsefMessagesItemClicked(invoice);
                    this.ddMessages.DropDownItems.Remove(ti);
                    this.m_messagesCnt--;
                    this.UpdateLabels();
                }
            }
        }

    }
}
