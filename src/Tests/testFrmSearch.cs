/*
 * Tracks managed memory across repeated openings of the search form. Each iteration sets a random
 * search text and shows frmSearch modally. Once the article grid reports its data loaded, the
 * handler closes the form, which returns control from ShowDialog. After each closing, the memory
 * total is recorded; at the end every reading is printed against the figure taken before the loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;

namespace magazyn.Tests
{
    public class testFrmSearch : Tests.Base.TestCase
    {
        frmSearch m_frmSearch;
        frmMain m_frmMain;

        /// <summary>
        /// Number of iterations; a zero or negative value runs none and prints only the report
        /// header and baseline.
        /// </summary>
        int m_testCnt = -1;
        
        public testFrmSearch(frmMain frmMain, int testCnt)
        {
            m_testCnt = testCnt;
            m_frmMain = frmMain;
        }

        public override void SetUp()
        {
            base.SetUp();
        }

        /// <summary>
        /// Closing the form here is what ends ShowDialog in Test, so every iteration depends on
        /// this event being raised.
        /// </summary>
        void m_frmSearch_ArticlesGridDataLoaded(object sender, EventArgs e)
        {
            print("towar załadowany...");
            if (m_frmSearch != null)
                m_frmSearch.Close();
        }

        public override void Test()
        {
            base.Test();

            Random rnd = new Random();
            string[] searchNames = new string[] { "sdfg", "C.012", "C.", "C", "", "123" };
            List<long> memUsageList = new List<long>();
            // Passing true forces a full collection before measuring, so the baseline and each
            // later reading leave out collectable garbage.
            long testStart = GC.GetTotalMemory(true);

            for (int i = 0; i < m_testCnt; i++)
            {
                // The candidates include an empty string and texts of different lengths, so the
                // grid loads with varying filters.
                UstawieniaWyszukiwania.Nazwa = searchNames[rnd.Next(searchNames.Length)];
                print("opening window (test " + (i + 1).ToString() + " of " + m_testCnt.ToString() + ")");

                m_frmSearch = new frmSearch(m_frmMain, SearchFormSelectModes.Items);
                m_frmSearch.ArticlesGridDataLoaded += new EventHandler(m_frmSearch_ArticlesGridDataLoaded);
                m_frmSearch.ShowDialog();
                // Disposing the form and dropping the reference lets the closed form be collected;
                // the memory read that follows would otherwise count it.
                m_frmSearch.Dispose();
                m_frmSearch = null;
                // One reading per iteration, taken after a forced collection; a steady climb
                // across iterations points to forms or data that stay reachable.
                memUsageList.Add(GC.GetTotalMemory(true));
                print("closing window");
            }

            System.Threading.Thread.Sleep(2000);
            print(" ++++++++++++++++++++++++ TEST REPORT +++++++++++++++++++++++++++ ");
            print(" +++++++++   Mem usage before test: " + testStart.ToString());
            print(" Test nr | mem usage ");
            for(int i = 0; i < memUsageList.Count; i++)
                print((i + 1).ToString() + "\t" + memUsageList[i].ToString());
            print(" ++++++++++++++++++++++++ +++++++++++ +++++++++++++++++++++++++++ ");
        }

    }
}
