using System;
using System.Collections.Generic;
using magazyn.Forms.Base;

namespace magazyn
{
    /// <summary>
    /// Lista numerów seryjnych, które w importowanym pliku wystąpiły więcej niż raz i zostały
    /// zsumowane w jednej pozycji dokumentu.
    /// </summary>
    public partial class frmDuplicatedSerials : SelvaRioForm
    {
        /// <summary>
        /// duplicatedSerials is the import's list of quoted serials, e.g. 'A1','B''2'.
        /// </summary>
        public frmDuplicatedSerials(string duplicatedSerials)
        {
            InitializeComponent();
            T.Translate(this);

            foreach (string sn in ParseQuotedList(duplicatedSerials))
                lstSerials.Items.Add(sn);
            lblInfo.Text = T.R("Numery seryjne powtórzone w importowanym pliku") + " (" + lstSerials.Items.Count + "):";
        }

        /// <summary>
        /// Splits 'A1','B''2' into A1 and B'2; quotes inside a value are doubled.
        /// </summary>
        private static List<string> ParseQuotedList(string list)
        {
            List<string> result = new List<string>();
            int i = 0;
            while (i < list.Length)
            {
                if (list[i] != '\'')
                {
                    i++;
                    continue;
                }

                System.Text.StringBuilder sn = new System.Text.StringBuilder();
                i++;
                while (i < list.Length)
                {
                    if (list[i] == '\'' && i + 1 < list.Length && list[i + 1] == '\'')
                    {
                        sn.Append('\'');
                        i += 2;
                    }
                    else if (list[i] == '\'')
                    {
                        i++;
                        break;
                    }
                    else
                        sn.Append(list[i++]);
                }
                result.Add(sn.ToString());
            }
            return result;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
