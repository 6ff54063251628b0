/*
 * Lets the user choose a date range from a year, quarter and month tree or from two date pickers,
 * keeps it in m_dataOd and m_dataDo, and raises WybranoDaty. On load OdswiezDrzewoDat builds one
 * node per year from the earliest stock movement date to the current year and selects the current
 * month, which raises AfterSelect. UstawZakresDat then derives the range from the selected node's
 * level and index, copies it into the pickers and raises the event. The filter button takes the
 * range from the pickers instead and clears the tree selection.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace magazyn
{
    public partial class ucDrzewoDat : UserControl
    {
        /// <summary>
        /// Carries no data; handlers read the chosen range from DataOd and DataDo.
        /// </summary>
        public event EventHandler WybranoDaty;

        private DateTime m_dataOd;
        private DateTime m_dataDo;
        /// <summary>
        /// Replaced on every tree refresh.
        /// </summary>
        private int m_rokPoczatkowy = 2007;

        public DateTime DataOd
        {
            get { return m_dataOd; }
            set { m_dataOd = value; }
        }

        public DateTime DataDo
        {
            get { return m_dataDo; }
            set { m_dataDo = value; }
        }

        public ucDrzewoDat()
        {
            InitializeComponent();
        }

        private void ucDrzewoDat_Load(object sender, EventArgs e)
        {
            OdswiezDrzewoDat();
        }

        private void treDaty_AfterSelect(object sender, TreeViewEventArgs e)
        {
            e.Node.Expand();
            UstawZakresDat();
        }

        private void btnFiltruj_Click(object sender, EventArgs e)
        {
            // Start is the chosen day at 00:00:00.001 and end is the end day at 23:59:59.099, with
            // time of day taken from neither picker.
            m_dataOd = new DateTime(dtpDataOd.Value.Year,
                dtpDataOd.Value.Month, dtpDataOd.Value.Day, 0, 0, 0, 1);
            m_dataDo = new DateTime(dtpDataDo.Value.Year,
                dtpDataDo.Value.Month, dtpDataDo.Value.Day, 23, 59, 59, 99);
            treDaty.SelectedNode = null;
            if (WybranoDaty != null)
            {
                WybranoDaty(this, new EventArgs());
            }
        }

        private void OdswiezDrzewoDat()
        {
            treDaty.Nodes.Clear();
            
            // Pomiń lata, w ktorych nie było operacji magazynowych
            DateTime? datMinimalna = db.SqlDate("RuchMagazynowy.DataMinimalna.sql");
            // With no stored date, or DateTime.MinValue, the tree holds only the current year.
            if (datMinimalna == null || datMinimalna == DateTime.MinValue)
                m_rokPoczatkowy = DateTime.Now.Year;
            else
                m_rokPoczatkowy = datMinimalna.Value.Year;


            // The range includes the current year; a starting year later than that yields an empty
            // tree.
            for (int rok = m_rokPoczatkowy; rok <= DateTime.Now.Year; rok++)
            {
                TreeNode cur = new TreeNode(
                    rok.ToString(),
                    new TreeNode[]
                            {
                                 new TreeNode(
                                            T.R("1 kwartał"),
                                            new TreeNode[]
										    {
												 new TreeNode(T.R("Styczeń")),
												 new TreeNode(T.R("Luty")),
												 new TreeNode(T.R("Marzec"))
										    }
                                        ),
									new TreeNode(
                                            T.R("2 kwartał"),
                                            new TreeNode[]
										    {
												 new TreeNode(T.R("Kwiecień")),
												 new TreeNode(T.R("Maj")),
												 new TreeNode(T.R("Czerwiec"))
										    }
                                        ),
									new TreeNode(
                                            T.R("3 kwartał"),
                                            new TreeNode[]
										    {
												 new TreeNode(T.R("Lipiec")),
												 new TreeNode(T.R("Sierpień")),
												 new TreeNode(T.R("Wrzesień"))
										    }
                                        ),
									new TreeNode(
                                            T.R("4 kwartał"),
                                            new TreeNode[]
										    {
												 new TreeNode(T.R("Październik")),
												 new TreeNode(T.R("Listopad")),
												 new TreeNode(T.R("Grudzień"))
										    }
                                        )
                            }
                );
                treDaty.Nodes.Add(cur);
                if (rok == DateTime.Now.Year)
                {
                    // Month 8 gives (8-1)/3 = 2, the third quarter, and (8-1)%3 = 1, its second
                    // month, August.
                    treDaty.SelectedNode = cur.Nodes[(DateTime.Now.Month - 1) / 3].
                        Nodes[(DateTime.Now.Month - 1) % 3];
                }
            }
        }

        private void UstawZakresDat()
        {
            int rok;

            // Level 0 is a year, 1 a quarter and 2 a month; only the year node text is parsed,
            // since quarter and month texts come from T.R.
            if (treDaty.SelectedNode.Level == 0)
            {
                rok = int.Parse(treDaty.SelectedNode.Text);
                m_dataOd = new DateTime(rok, 1, 1, 0, 0, 0, 1);
                m_dataDo = new DateTime(rok, 12, 31, 23, 59, 59, 99);
            }
            else if (treDaty.SelectedNode.Level == 1)
            {
                rok = int.Parse(treDaty.SelectedNode.Parent.Text);
                int q = treDaty.SelectedNode.Index;
                m_dataOd = new DateTime(rok, q * 3 + 1, 1, 0, 0, 0, 1);
                // For quarter index 1 the start is 1 April 00:00:00.001; three months later minus
                // 10 ms gives 30 June 23:59:59.991.
                m_dataDo = m_dataOd.AddMonths(3).AddMilliseconds(-10);
            }
            else
            {
                int m;

                rok = int.Parse(treDaty.SelectedNode.Parent.Parent.Text);
                int q = treDaty.SelectedNode.Parent.Index;
                // Zero-based month: quarter 2 and child index 1 give 7, so the start month is 8.
                m = treDaty.SelectedNode.Index + q * 3;
                m_dataOd = new DateTime(rok, m + 1, 1, 0, 0, 0, 1);
                m_dataDo = m_dataOd.AddMonths(1).AddMilliseconds(-10);
            }

            // Keeps the pickers matching the tree so the filter button starts from the same range.
            dtpDataOd.Value = m_dataOd;
            dtpDataDo.Value = m_dataDo;

            if (WybranoDaty != null)
            {
                WybranoDaty(this, new EventArgs());
            }
        }
    }
}
