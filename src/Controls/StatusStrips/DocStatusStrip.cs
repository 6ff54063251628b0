/*
 * Shows whether the hosting document is accepted and offers one button to accept it or roll it
 * back. The state comes from RefreshStripControls, which asks the document manager for the parent
 * form's document type. It then shows the accepted label and rollback button, or the not-accepted
 * label and accept button. A button click first raises its event so the host can change the
 * document, then refreshes. This means the shown state matches whatever the handler committed
 * before it returned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using magazyn.Forms.Base;
using magazyn.Logika.Managers.Documents;
using magazyn.Properties;

namespace magazyn.Controls.StatusStrips
{
    /// <summary>
    /// Status strip for document acceptation / rollback.
    /// </summary>
    public class DocStatusStrip : StatusStrip
    {
        private readonly ToolStripStatusLabel m_labelAccepted;
        private readonly ToolStripStatusLabel m_labelNotAccepted;
        private readonly ToolStripDropDownButton m_btnAccept;
        private readonly ToolStripDropDownButton m_btnRollback;

        /// <summary>
        /// Parent document form (read-only).
        /// </summary>
        public SelvaRioDocForm DocForm => DesignMode ? null : Parent as SelvaRioDocForm;

        public string LabelAcceptedText
        {
            set { m_labelAccepted.Text = value; }
            get { return m_labelAccepted.Text; }
        }

        public string LabelNotAcceptedText
        {
            set { m_labelNotAccepted.Text = value; }
            get { return m_labelNotAccepted.Text; }
        }

        public string BtnAcceptText
        {
            set { m_btnAccept.Text = value; }
            get { return m_btnAccept.Text; }
        }

        public string BtnRollbackText
        {
            set { m_btnRollback.Text = value; }
            get { return m_btnRollback.Text; }
        }

        /// <summary>
        /// RefreshStripControls resets this, so a value set here holds only until the next refresh.
        /// </summary>
        public bool ShowBtnRollback
        {
            set { m_btnRollback.Visible = value; }
            get { return m_btnRollback.Visible; }
        }

        /// <summary>
        /// Event raised when document should be accepted.
        /// </summary>
        public event EventHandler<EventArgs> AcceptDocumentEventHandler;

        public event EventHandler<EventArgs> RollbackDocumentEventHandler;

        /// <summary>
        /// Enables or disables both buttons together. The getter reports only the rollback button,
        /// which is always set alongside the accept button.
        /// </summary>
        public bool AllowStatusChange
        {
            set
            {
                m_btnRollback.Enabled = m_btnAccept.Enabled = value;
            }
            get
            {
                return m_btnRollback.Enabled;
            }
        }

        public DocStatusStrip()
            : base()
        {
            m_labelAccepted = new ToolStripStatusLabel
            {
                AutoSize = true,
                Text = T.R("Document zaakceptowany - modyfikuje stany magazynowe."),
                ForeColor = Color.Green
            };

            m_labelNotAccepted = new ToolStripStatusLabel
            {
                AutoSize = true,
                Text = T.R("Document niezaakceptowany - nie zmienia stanów magazynowych."),
                ForeColor = Color.Red
            };

            m_btnAccept = new ToolStripDropDownButton
            {
                ShowDropDownArrow = false,
                Image = Resources.accepted,
                Text = T.R("Zaakceptuj Dokument")
            };

            m_btnRollback = new ToolStripDropDownButton
            {
                ShowDropDownArrow = false,
                Image = Resources.Usun,
                Text = T.R("Wycofaj Dokument")
            };

            m_btnAccept.Click += btnAccept_Click;
            m_btnRollback.Click += btnRollback_Click;

            // All four items start visible, until RefreshStripControls hides one label and one
            // button.
            Items.Add(m_labelAccepted);
            Items.Add(m_labelNotAccepted);
            Items.Add(m_btnAccept);
            Items.Add(m_btnRollback);
        }

        /// <summary>
        /// Refreshes visibility based on acceptance state.
        /// </summary>
        public void RefreshStripControls()
        {
            if (DocForm == null)
                return;

            var accepted = DocumentManagerFactory
                .CreateManager(this.DocForm.DocumentID.Type)
                .IsDocumentAccepted(this.DocForm.DocumentID.ID, this.DocForm.DocumentID.Type);

            // Exactly one label and one button stay visible: the accepted pair or the not-accepted
            // pair.
            m_btnRollback.Visible = m_labelAccepted.Visible = accepted;
            m_btnAccept.Visible = m_labelNotAccepted.Visible = !accepted;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            AcceptDocumentEventHandler?.Invoke(this, EventArgs.Empty);
            RefreshStripControls();
        }

        private void btnRollback_Click(object sender, EventArgs e)
        {
            RollbackDocumentEventHandler?.Invoke(this, EventArgs.Empty);
            RefreshStripControls();
        }
    }
}
