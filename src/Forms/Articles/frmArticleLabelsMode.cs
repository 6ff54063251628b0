using System;
using System.Windows.Forms;

namespace magazyn.Forms.Articles
{
    /// <summary>
    /// Wybór, dla czego drukować etykiety zaznaczonych towarów: dla towarów, ich dostaw na stanie
    /// albo numerów seryjnych na stanie.
    /// </summary>
    public partial class frmArticleLabelsMode : Form
    {
        public ArticleLabelsModes ArticleLabelsMode { get; private set; }

        public frmArticleLabelsMode()
        {
            InitializeComponent();
            T.Translate(this);
            ArticleLabelsMode = ArticleLabelsModes.OnStock;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rbDeliveries.Checked)
                ArticleLabelsMode = ArticleLabelsModes.Deliveries;
            else if (rbSN.Checked)
                ArticleLabelsMode = ArticleLabelsModes.SN;
            else
                ArticleLabelsMode = ArticleLabelsModes.OnStock;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
