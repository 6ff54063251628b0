/*
 * Walks the rows that DataManager has loaded, once for each label copy each row should produce.
 * The constructor works out a copy count for every row up front. MoveNext then steps a (row, copy)
 * position through those counts and skips rows whose count is zero. HasMore runs the same search
 * on local copies and leaves the cursor where it is. GetValue reads from whichever row the last
 * successful MoveNext reached.
 */
using System;

namespace magazyn.MIRALIO.Model.DAO
{
    public class DataCursor
    {
        DataManager m_dataManager;
        public int RowIndex { get { return m_rowIndex; } }

        string m_labelCountColumn;
        /// <summary>
        /// Index of the copy already returned for the current row. It starts at -1 so that the
        /// first search begins at copy 0 of row 0.
        /// </summary>
        int m_copyCnt = -1;
        /// <summary>
        /// Copy count per row, parallel to QueryData rows. It is never negative: a missing count
        /// column gives 1, a null or DBNull cell gives 0 and a negative number is clamped to 0.
        /// </summary>
        int[] m_labelCopies;
        int m_rowIndex;

        public DataCursor(magazyn.MIRALIO.Model.Print.PrintingMode printingMode, DataManager dataManager)
        {
            m_labelCountColumn = printingMode.LabelCountColumn;
            m_dataManager = dataManager;
            m_labelCopies = new int[dataManager.QueryData.Count];
            for (int i = 0; i < dataManager.QueryData.Count; i++)
            {
                // An empty or unknown count column is not an error; every row then yields exactly
                // one copy, before any multi-label multiplication.
                if (String.IsNullOrEmpty(m_labelCountColumn) || !dataManager.ContainsColumn(m_labelCountColumn))
                {
                    m_labelCopies[i] = 1;
                }
                else
                {
                    object copyObj = dataManager.GetValue(m_labelCountColumn, i);
                    if (copyObj == null || copyObj is DBNull)
                    {
                        m_labelCopies[i] = 0;
                    }
                    else
                    {
                        try
                        {
                            int copies = Commons.Utils.Converter.AnyNumberTo<int>(copyObj);
                            if (copies < 0)
                                copies = 0;

                            m_labelCopies[i] = copies;
                        }
                        catch (Exception e)
                        {
                            // A value the converter rejects aborts the whole cursor, and the
                            // message names the bad value, the column and the row.
                            throw new Exception(T.R("Nieprawidłowa wartość dla ilości kopii") + " [" + copyObj + "]. " + T.R("Kolumna") + " [" + m_labelCountColumn + "] " + T.R("wiersz") + " [" + i + "]", e);
                        }
                    }
                }

                // In multi-label mode the per-row count is multiplied, for example a count of 3
                // with CopyCount 2 gives 6 labels for the row (single-label printing repeats the copies itself).
                if (printingMode.PrintingModeTypeProp == Model.Print.PrintingMode.PrintingModeType.MultiLabel)
                    m_labelCopies[i] *= printingMode.CopyCount;
               
            }
        }

        /// <summary>
        /// Finds the next position after (m_rowIndex, m_copyCnt). It first tries the remaining
        /// copies of the current row, then copy 0 of each later row. For example, with counts
        /// [2,0,1] the successive results are (0,0), (0,1), (2,0) and then false. Row 1 is skipped
        /// because its count is 0.
        /// </summary>
        private bool GetNextPosition(ref int rowInx, ref int copyNr)
        {
            bool found = false;
            int copyCnt=m_copyCnt+1;
            for (int rowIx = m_rowIndex; rowIx < m_dataManager.QueryData.Count; rowIx++)
            {
                // The body runs at most once. It takes the first copy index below the row's count,
                // so the loop only tests whether such a copy exists.
                for (int copy = copyCnt; copy < m_labelCopies[rowIx]; copy++)
                {
                    found = true;
                    rowInx = rowIx;
                    copyNr = copy;
                    break;
                }

                if (found)
                    break;

                // Rows after the starting row are searched from their first copy.
                copyCnt = 0;
            }

            // On failure the ref arguments are left untouched, so the cursor keeps its last valid
            // position.
            if (!found)
                return false;

            return true;
        }

        public bool MoveNext()
        {
            return GetNextPosition(ref m_rowIndex, ref m_copyCnt);
        }
        public bool HasMore()
        {
            // The search runs on copies of the position, so HasMore never moves the cursor.
            int rowIx = m_rowIndex;
            int copyIx = m_copyCnt;
            return GetNextPosition(ref rowIx, ref copyIx);
        }

        /// <summary>
        /// Before the first successful MoveNext this reads row 0, because m_rowIndex starts at 0.
        /// </summary>
        public object GetValue(string columnName)
        {
            return m_dataManager.GetValue(columnName, m_rowIndex);
        }

        public int GetRowsCount()
        {
            // -1 means no query has been set up, while 0 means the query ran but returned no rows.
            if (m_dataManager.QueryData == null)
                return -1;

            return m_dataManager.QueryData.Count;
        }
    }
}
