/*
 * Edits a link value in two text boxes and joins them back into one string on OK. A name gives
 * "name {address}", and no name gives the bare address. The constructor splits an existing value
 * the same way, so a value made here reopens with both parts filled.
 */
using System;
using System.Windows.Forms;
using magazyn.Commons.Utils;

namespace magazyn.Controls.DedicatedColumns
{
    /// <summary>
    /// Edycja wartości pola typu odnośnik: nazwa i adres, zapisywane jako "nazwa {adres}"
    /// (bez nazwy - sam adres).
    /// </summary>
    public partial class frmLinkEdit : Form
    {
        public string LinkData { get; private set; }

        public frmLinkEdit(string linkData)
        {
            InitializeComponent();
            T.Translate(this);
            LinkData = linkData ?? "";

            string name, url;
            // Because a brace is required, a value without one is shown whole in the address box.
            if (UrlUtils.IsInternalLinkFormat(LinkData, out name, out url) && LinkData.Contains("{"))
            {
                txtName.Text = name;
                txtUrl.Text = url;
            }
            else
            {
                txtUrl.Text = LinkData;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            string url = txtUrl.Text.Trim();
            // Only a name without an address is refused; both boxes empty give an empty value and
            // still close with OK.
            if (url.Length == 0 && name.Length > 0)
            {
                MsgBox.ShowWarning("Podaj adres odnośnika.");
                return;
            }
            // Example: name "Docs" and address "x" give "Docs {x}", and an empty name with address
            // "x" gives just "x".
            LinkData = name.Length > 0 ? name + " {" + url + "}" : url;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
