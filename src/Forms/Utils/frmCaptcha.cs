using magazyn.Logika.GUS;
using System;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Shows the captcha of the register service and checks the text the user types; closes with
    /// OK once the service accepts it.
    /// </summary>
    public partial class frmCaptcha : Base.SelvaRioForm
    {
        private IGusStub m_gus;

        public frmCaptcha(IGusStub gus)
        {
            m_gus = gus;
            InitializeComponent(); T.Translate(this);
        }

        private void frmCaptcha_Load(object sender, EventArgs e)
        {
            LoadCaptcha();
        }

        private void LoadCaptcha()
        {
            try
            {
                pbCaptcha.Image = m_gus.GetCaptcha();
                txtCaptcha.Text = "";
                txtCaptcha.Focus();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się pobrać obrazka: @1", ex.Message);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadCaptcha();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_gus.CheckCaptcha(txtCaptcha.Text.Trim()))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                MsgBox.ShowWarning("Wpisany tekst nie zgadza się z obrazkiem. Spróbuj ponownie.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się sprawdzić tekstu: @1", ex.Message);
            }
            // A wrong or failed answer gets a new picture, as the service accepts each one once.
            LoadCaptcha();
        }
    }
}
