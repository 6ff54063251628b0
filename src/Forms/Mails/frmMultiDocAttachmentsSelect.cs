using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.Mails
{
    /// <summary>
    /// Chooses which of the offered attachments (document templates, label templates, attachment
    /// columns) go with each message of a batch. OK writes the choice into the entries' IsSelected.
    /// </summary>
    public partial class frmMultiDocAttachmentsSelect : Forms.Base.SelvaRioForm
    {
        private List<frmSendEmail.MultiDocsAttachment> m_attachments;

        public frmMultiDocAttachmentsSelect(List<frmSendEmail.MultiDocsAttachment> attachments)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            m_attachments = attachments;
            foreach (frmSendEmail.MultiDocsAttachment attachment in m_attachments)
            {
                clbAttachments.Items.Add(attachment, attachment.IsSelected);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbAttachments.Items.Count; i++)
            {
                ((frmSendEmail.MultiDocsAttachment)clbAttachments.Items[i]).IsSelected = clbAttachments.GetItemChecked(i);
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
