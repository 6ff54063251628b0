/*
 * Edits one row of EMailTemplates, holding its name, subject, body, CC, BCC, logo and the default
 * and vindication flags. The id constructor fills the form from a query on the row and from the
 * DAO. OK checks that the name is present and unique, then inserts or updates the row, saves the
 * logo and, when the template is default, calls UnDefaultOthers. The logo name is kept as the
 * LinkData of the link label's single link, which SetLogo writes and GetLogo reads back.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Mails
{
    /// <summary>
    /// Edycja szablonu wiadomości e-mail (tabela EMailTemplates): nazwa, temat, DW, UDW, treść,
    /// logo (obraz z bazy, wstawiany w miejsce &lt;logo&gt;), szablon domyślny i windykacyjny.
    /// Konstruktor bez argumentów tworzy nowy szablon.
    /// </summary>
    public partial class frmMailTemplate : Form
    {
        /// <summary>
        /// -1 makes btnOK_Click insert a new row and then store its identity here, so a second OK
        /// on the same open form updates that row rather than inserting another.
        /// </summary>
        private int m_templateID = -1;

        public frmMailTemplate()
        {
            InitializeComponent();
            T.Translate(this);
        }

        /// <summary>
        /// The chained this() runs first, so the controls exist and are translated before any value
        /// is written into them. If no row matches, the text fields and checkboxes keep their
        /// designer values, while CC, BCC and the logo are still read through the DAO.
        /// </summary>
        public frmMailTemplate(int templateID) : this()
        {
            m_templateID = templateID;
            using (dbReader dr = new dbReader(dbReaderTypes.Query, "SELECT * FROM [dbo].[EMailTemplates] WHERE [IDeMailTemplate] = @ID", new SqlParameter("@ID", templateID)))
            {
                if (dr.Read())
                {
                    txtName.Text = dr.Column("Name");
                    txtSubject.Text = dr.Column("Subject");
                    txtBody.Text = dr.Column("Body");
                    chkIsDefault.Checked = dr.ColumnBool("IsDefault");
                    chkIsVindication.Checked = dr.ColumnBool("IsVindication");
                }
            }
            txtCC.Text = EMailTemplatesDAO.Instance.GetCC(templateID);
            txtBCC.Text = EMailTemplatesDAO.Instance.GetBCC(templateID);
            SetLogo(EMailTemplatesDAO.Instance.GetLogo(templateID));
        }

        /// <summary>
        /// ID zapisanego szablonu (-1, dopóki nie zapisano nowego).
        /// </summary>
        public int TemplateID
        {
            get { return m_templateID; }
        }

        /// <summary>
        /// A null or empty name leaves the link list empty and shows "...", so GetLogo returns "";
        /// any other name becomes one link spanning the whole label text.
        /// </summary>
        private void SetLogo(string logo)
        {
            linkLogo.Links.Clear();
            if (String.IsNullOrEmpty(logo))
            {
                linkLogo.Text = "...";
                return;
            }
            linkLogo.Text = logo;
            linkLogo.Links.Add(0, logo.Length, logo);
        }

        private string GetLogo()
        {
            // With no link, or no LinkData, the result is "", and that is what SaveLogo receives.
            return linkLogo.Links.Count > 0 && linkLogo.Links[0].LinkData != null ? linkLogo.Links[0].LinkData.ToString() : "";
        }

        private void btnLogoSelect_Click(object sender, EventArgs e)
        {
            frmDBImages fr = new frmDBImages();
            if (fr.ShowDialog(this) == DialogResult.OK)
            {
                // A null ImagePath clears the logo; otherwise the image name is shown and stored.
                SetLogo(fr.ImagePath != null ? fr.ImageName : null);
                // The placeholder is appended only when the body does not already contain it, in
                // any letter case, so choosing a logo twice adds it once.
                if (fr.ImagePath != null && !txtBody.Text.ToLower().Contains("<logo>"))
                    txtBody.Text += Environment.NewLine + "<logo>";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                MsgBox.ShowWarning("Podaj nazwę szablonu.");
                return;
            }
            try
            {
                // m_templateID is passed so the check can tell this template's own row apart from
                // the others; a new template passes -1.
                if (!EMailTemplatesDAO.Instance.IsNameUnique(txtName.Text.Trim(), m_templateID))
                {
                    MsgBox.ShowWarning("Istnieje już szablon o podanej nazwie.");
                    return;
                }

                // One parameter array serves both statements; the INSERT leaves @ID unused.
                SqlParameter[] pars = new SqlParameter[] {
                    db.Par("@Name", txtName.Text.Trim()),
                    db.Par("@Subject", txtSubject.Text),
                    db.Par("@Body", txtBody.Text),
                    db.Par("@CC", txtCC.Text),
                    db.Par("@BCC", txtBCC.Text),
                    db.Par("@IsDefault", chkIsDefault.Checked),
                    db.Par("@IsVindication", chkIsVindication.Checked),
                    db.Par("@ID", m_templateID)
                };
                if (m_templateID == -1)
                {
                    // SCOPE_IDENTITY in the same batch returns the key of this insert; an id of -1
                    // is treated as failure and turned into an exception carrying db.LastError.
                    int id = db.SqlIntQ("INSERT INTO [dbo].[EMailTemplates] ([Name], [Subject], [Body], [CC], [BCC], [IsDefault], [IsVindication]) VALUES (@Name, @Subject, @Body, @CC, @BCC, @IsDefault, @IsVindication); SELECT CAST(SCOPE_IDENTITY() AS int)", pars);
                    if (id == -1)
                        throw new Exception(db.LastError);
                    m_templateID = id;
                }
                else if (!db.SqlNonQueryQ("UPDATE [dbo].[EMailTemplates] SET [Name] = @Name, [Subject] = @Subject, [Body] = @Body, [CC] = @CC, [BCC] = @BCC, [IsDefault] = @IsDefault, [IsVindication] = @IsVindication WHERE [IDeMailTemplate] = @ID", pars))
                {
                    throw new Exception(db.LastError);
                }

                // The logo and the default flag are written after the row so that a new template
                // already has its id. If either call throws, the row stays saved and the dialog
                // stays open.
                EMailTemplatesDAO.Instance.SaveLogo(m_templateID, GetLogo());
                if (chkIsDefault.Checked)
                    EMailTemplatesDAO.Instance.UnDefaultOthers(m_templateID);
                // Setting DialogResult closes the modal dialog, and the caller can then read
                // TemplateID.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać szablonu: @1", ex.Message);
            }
        }
    }
}
