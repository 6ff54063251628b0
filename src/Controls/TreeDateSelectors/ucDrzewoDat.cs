/*
 * Offers a date range either through a tree of years or through two date pickers, and raises
 * WybranoDaty after either one sets DataOd and DataDo. On load the tree runs from the year of the
 * date db.SqlDate returns up to the current year. Ustawienia.UseWeekBasedDateControl chooses week
 * children or quarter and month children, both when building the tree and when reading a
 * selection. Building the tree selects the node for the present week or month, which runs
 * AfterSelect, so the range is set and the event raised before the user acts. Selecting a node
 * copies its range into the pickers. The filter button works the other way and widens the pickers'
 * days to whole days.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using magazyn.Commons.Utils;

namespace magazyn.Controls.TreeDateSelectors
{
    ///<summary>
    ///Class that represents "Date Tree Panel" to be put on a UI form.
    ///It shows a panel with a TreeView and a "Start and End Date" selectors.
    ///</summary>
	public partial class ucDrzewoDat : System.Windows.Forms.UserControl
	{
		///<summary>Event fired when a date range was selected</summary>
		public event System.EventHandler WybranoDaty;

		/// <summary>
		/// Written by the selection handlers and the filter button; the setters only store values
		/// and do not move the pickers or the tree.
		/// </summary>
		private DateTime m_dataOd;
		///<summary>Gets or sets minimum date for given range</summary>
		public DateTime DataOd
		{
			get { return m_dataOd; }
			set { m_dataOd = value; }
		}

		private DateTime m_dataDo;
		///<summary>Gets or sets maximum date for given range</summary>
		public DateTime DataDo
		{
			get { return m_dataDo; }
			set { m_dataDo = value; }
		}

        /// <summary>
        /// Read only by the month layout; the week layout never adds a century node.
        /// </summary>
        private bool m_centuryNodeVisible;
        ///<summary>Gets or sets value specifiying whether the tree should contains century node above 'year' nodes</summary>
        public bool CenturyNodeVisible
        {
            get { return m_centuryNodeVisible; }
            set { m_centuryNodeVisible = value; }
        }

        /// <summary>
        /// Read from the settings on every call, so a reload and a later selection each use the
        /// setting's value at that moment.
        /// </summary>
        private bool WeekMode
        {
            get
            {
                return Ustawienia.UseWeekBasedDateControl;
            }
        }

        /// <summary>
        /// Replaced on every refresh, so the initial value matters only before the first load.
        /// </summary>
        private int m_rokPoczatkowy = 2007;
		/// <summary>
		/// Standardowy konstruktor
		/// </summary>
		public ucDrzewoDat()
		{
			// Necessary for designer support
			InitializeComponent();

		}

		///<summary>
		/// Zdarzenie wywolywane podczas ladowania kontrolki
		/// </summary>
		private void ucDrzewoDat_Load(System.Object sender, System.EventArgs e)
		{
            //on-first-load refresh
			OdswiezDrzewoDat();
		}

		///<summary>
		/// Zdarzenie wywolywane podczas zaznaczenia nowego wezla w drzewie
		/// </summary>
		private void treDaty_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The designer hides the plus/minus buttons, so a node shows its children once it is
			// selected.
			e.Node.Expand();
			UstawZakresDat();
		}

		///<summary>
		/// Zdarzenie wywolywane podczas klikniecia przycisku "filtruj"
		/// </summary>
		private void btnFiltruj_Click(object sender, System.EventArgs e)
		{
			//bardzo wazne jest odfiltrowanie skladowych daty dla ktorych w Date.Add..() podaje sie wartosci 0 (zostawia
			//wartosci poprzednie...) tu ustawiam je wszystkie na taki sam poziom
			m_dataOd = new DateTime(dtpDataOd.Value.Year, dtpDataOd.Value.Month, dtpDataOd.Value.Day, 0, 0, 0, 0);
			// The end of the day is 23:59:59.997, the same instant the quarter and month ranges
			// reach by subtracting 3 ms from the next period's start.
			m_dataDo = new DateTime(dtpDataDo.Value.Year, dtpDataDo.Value.Month, dtpDataDo.Value.Day, 23, 59, 59, 997);
			treDaty.SelectedNode = null;

            if (WybranoDaty != null) { WybranoDaty(this, new System.EventArgs()); }
		} 

		///<summary>
		/// Procedura odswiezajaca zawartosc drzewka
		/// </summary>
		private void OdswiezDrzewoDat()
		{
			treDaty.Nodes.Clear();

            // A missing or MinValue date falls back to the current year, so the tree holds at
            // least that year unless the stored year is later than today's.
            DateTime? minDate = db.SqlDate("RuchMagazynowy.DataMinimalna.sql");
			if (minDate == null || minDate == DateTime.MinValue)
				m_rokPoczatkowy = DateTime.Now.Year; 
			else
				m_rokPoczatkowy = minDate.Value.Year;

            if (WeekMode)
            {
                ReloadTreeWeekBased();
            }
            else
            {
                ReloadTreeMonthBased();
            }
        }

        private void ReloadTreeWeekBased()
        {
            List<TreeNode> nodes = new List<TreeNode>();
            TreeNode toSelect = null;
            // Each year gets DateUtils.GetWeekCount(year) week nodes, with the week number in Tag
            // for UstawZakresDatWeekBased to read back.
            for (int year = m_rokPoczatkowy; year <= DateTime.Now.Year; year++)
            {
                TreeNode yearNode = new TreeNode(year.ToString());
                int weeksCount = DateUtils.GetWeekCount(year);
                for (int week = 1; week <= weeksCount; week++)
                {
                    TreeNode weekNode = new TreeNode(T.R("Tydzień") + " " + week.ToString());
                    weekNode.Tag = week;
                    yearNode.Nodes.Add(weekNode);

                    // toSelect is overwritten on each match, so if the present week counts in two
                    // years, the node under the later year is kept.
                    if (IsCurrentWeek(year, week))
                    {
                        toSelect = weekNode;
                    }
                }
                nodes.Add(yearNode);
            }

            treDaty.Nodes.AddRange(nodes.ToArray());
            // Selecting the node fires AfterSelect, which sets the range, fills the pickers and
            // raises WybranoDaty.
            if (toSelect != null)            
                treDaty.SelectedNode = toSelect;            
        }

        private bool IsCurrentWeek(int year, int week)
        {
            // Both ends are inclusive.
            if (DateUtils.GetStartOfWeek(year, week) <= DateTime.Now && DateUtils.GetEndOfWeek(year, week) >= DateTime.Now)
                return true;
            return false;
        }

        private void ReloadTreeMonthBased()
        {
            List<TreeNode> nodes = new List<TreeNode>();
            TreeNode toSelect = null;
            for (int year = m_rokPoczatkowy; year <= DateTime.Now.Year; year++)
            {
                // The children are fixed as four quarters of three months each, so a month node's
                // Index and its parent's Index together give the month.
                TreeNode yearNode = new TreeNode(year.ToString(), new TreeNode[]{new TreeNode(T.R("1 kwartał") , new TreeNode[]{new TreeNode(T.R("Styczeń")),
                                                                                                                                new TreeNode(T.R("Luty")),
                                                                                                                                new TreeNode(T.R("Marzec"))}),
                                                                                new TreeNode(T.R("2 kwartał") , new TreeNode[]{new TreeNode(T.R("Kwiecień")),
                                                                                                                                new TreeNode(T.R("Maj")),
                                                                                                                                new TreeNode(T.R("Czerwiec"))}),
                                                                                new TreeNode(T.R("3 kwartał") , new TreeNode[]{new TreeNode(T.R("Lipiec")),
                                                                                                                                new TreeNode(T.R("Sierpień")),
                                                                                                                                new TreeNode(T.R("Wrzesień"))}),
                                                                                new TreeNode(T.R("4 kwartał") , new TreeNode[]{new TreeNode(T.R("Październik")),
                                                                                                                                new TreeNode(T.R("Listopad")),
                                                                                                                                new TreeNode(T.R("Grudzień"))})
                                                                });

                nodes.Add(yearNode);

                if (year == DateTime.Now.Year)
                {
                    toSelect = yearNode;
                }
            }

            // With the century node the years move one level down, which UstawZakresDatMonthBased
            // undoes by subtracting 1 from Level.
            if (CenturyNodeVisible)
            {
                treDaty.Nodes.Add(new TreeNode("XXI", nodes.ToArray()));
            }
            else
            {
                treDaty.Nodes.AddRange(nodes.ToArray());
            }

            if (toSelect != null)
            {
                // The month picks the quarter and the position: May gives (5 - 1) / 3 = 1, the
                // second quarter, and (5 - 1) % 3 = 1, its second month.
                treDaty.SelectedNode = toSelect.Nodes[(DateTime.Now.Month - 1) / 3].Nodes[(DateTime.Now.Month - 1) % 3];
            }
        }

		///<summary>
		/// procedura zmieniajaca datetimepickery w zaleznosci od zaznaczonego obiektu (roku/miesiaca) w drzewku
		/// </summary>
		private void UstawZakresDat()
		{
            if (WeekMode)
            {
                UstawZakresDatWeekBased();
            }
            else
            {
                UstawZakresDatMonthBased();
            }

			// The pickers are updated after the range is computed, then listeners are told; the
			// pickers' values are not read back here.
			dtpDataOd.Value = m_dataOd;
			dtpDataDo.Value = m_dataDo;

            if (WybranoDaty != null) { WybranoDaty(this, new System.EventArgs()); }
		}

        private void UstawZakresDatWeekBased()
        {
            int year;
            // Level 0 is a year node and level 1 a week node, whatever CenturyNodeVisible says.
            int itemCategory = treDaty.SelectedNode.Level;
            if (itemCategory == 0)//rok
            {
                // The year range runs from midnight on 1 January to 23:59:59.997 on 31 December.
                year = int.Parse(treDaty.SelectedNode.Text);
                m_dataOd = new DateTime(year, 1, 1, 0, 0, 0, 0);
                m_dataDo = new DateTime(year, 12, 31, 23, 59, 59, 997);
            }
            else if (itemCategory == 1)
            {
                // A node without an int Tag keeps the previous range, which UstawZakresDat still
                // copies into the pickers and reports.
                if (!(treDaty.SelectedNode.Tag is int)) return;
                int week = (int)treDaty.SelectedNode.Tag;
                year = int.Parse(treDaty.SelectedNode.Parent.Text);
                m_dataOd = DateUtils.GetStartOfWeek(year, week);
                m_dataDo = DateUtils.GetEndOfWeek(year, week);
            }
        }

        private void UstawZakresDatMonthBased()
        {
            int year, quarter, month;
            int itemLevel = treDaty.SelectedNode.Level;
            // Shifting by one puts the century node at level -1 and keeps year, quarter and month
            // at 0, 1 and 2.
            if (CenturyNodeVisible) itemLevel -= 1;

            if (itemLevel == -1)//wiek
            {
                //the 21st century                 
                m_dataOd = new DateTime(2001, 1, 1, 0, 0, 0, 0);
                m_dataDo = new DateTime(2100, 12, 31, 23, 59, 59, 997);
            }
            else if (itemLevel == 0)//rok
            {
                year = int.Parse(treDaty.SelectedNode.Text);
                m_dataOd = new DateTime(year, 1, 1, 0, 0, 0, 0);
                m_dataDo = new DateTime(year, 12, 31, 23, 59, 59, 997);
            }
            else if (itemLevel == 1)//kwartal
            {
                year = int.Parse(treDaty.SelectedNode.Parent.Text);
                quarter = treDaty.SelectedNode.Index;
                // A quarter index of 0–3 maps to its first month: index 2 gives (2 × 3) + 1 =
                // July, and the end is three months on minus 3 ms, 30 September 23:59:59.997.
                m_dataOd = new DateTime(year, (quarter * 3) + 1, 1, 0, 0, 0, 0);
                m_dataDo = m_dataOd.AddMonths(3).AddMilliseconds(-3);
            }
            else //miesiac
            {
                year = int.Parse(treDaty.SelectedNode.Parent.Parent.Text);
                quarter = treDaty.SelectedNode.Parent.Index;
                // Zero-based month from quarter and position: index 1 in quarter 2 gives 1 + 6 =
                // 7, so the range starts on 1 August.
                month = treDaty.SelectedNode.Index + (quarter * 3);
                m_dataOd = new DateTime(year, month + 1, 1, 0, 0, 0, 0);
                // The end is the start of the next month minus 3 ms, e.g. 31 August 23:59:59.997;
                // for December, AddMonths rolls into January of the next year.
                m_dataDo = m_dataOd.AddMonths(1).AddMilliseconds(-3);
            }
        }
    }
}
