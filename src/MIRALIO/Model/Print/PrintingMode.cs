/*
 * Holds label layout settings: a rows-by-columns grid, a start index, single- or multi-label type,
 * a copy count, a label-count column name and a copy mode. Defaults give a 1 x 1 grid starting at
 * index 1, SingleLabel, one copy and CopyMode.CopyLast. No setter validates its value, so zero or
 * negative counts are stored as given.
 */
namespace magazyn.MIRALIO.Model.Print
{
    public class PrintingMode
    {
        /// <summary>
        /// m_rows
        /// </summary>
        private int m_rows = 1;

        /// <summary>
        /// m_columns
        /// </summary>
        private int m_columns = 1;

        /// <summary>
        /// m_startIndex
        /// </summary>
        private int m_startIndex = 1;

        /// <summary>
        /// m_printingModeType
        /// </summary>
        private PrintingModeType m_printingModeType = PrintingModeType.SingleLabel;

        /// <summary>
        /// m_copyCount
        /// </summary>
        private int m_copyCount = 1;

        /// <summary>
        /// m_labelCountColumn
        /// </summary>
        private string m_labelCountColumn;
        /// <summary>
        /// The default copy mode is CopyModes.CopyLast.
        /// </summary>
        private CopyModes m_copyMode = CopyModes.CopyLast;

        /// <summary>
        /// Rows and Columns both default to 1, a single-cell grid, and neither setter rejects zero
        /// or negative values.
        /// </summary>
        public int Rows
        {
            get
            {
                return this.m_rows;
            }

            set
            {
                this.m_rows = value;
            }
        }

        public int Columns
        {
            get
            {
                return this.m_columns;
            }

            set
            {
                this.m_columns = value;
            }
        }

        /// <summary>
        /// Starts at 1, not 0.
        /// </summary>
        public int StartIndex
        {
            get
            {
                return this.m_startIndex;
            }

            set
            {
                this.m_startIndex = value;
            }
        }

        /// <summary>
        /// Carries a Prop suffix because C# forbids a member that has the same name as the nested
        /// PrintingModeType enum.
        /// </summary>
        public PrintingModeType PrintingModeTypeProp
        {
            get
            {
                return this.m_printingModeType;
            }

            set
            {
                this.m_printingModeType = value;
            }
        }

        /// <summary>
        /// Defaults to 1.
        /// </summary>
        public int CopyCount
        {
            get
            {
                return this.m_copyCount;
            }

            set
            {
                this.m_copyCount = value;
            }
        }

        /// <summary>
        /// Null until set. It holds a column name as a string.
        /// </summary>
        public string LabelCountColumn
        {
            get
            {
                return this.m_labelCountColumn;
            }

            set
            {
                this.m_labelCountColumn = value;
            }
        }

        public CopyModes CopyMode
        {
            get
            {
                return this.m_copyMode;
            }

            set
            {
                this.m_copyMode = value;
            }
        }

        /// <summary>
        /// Nested enum, so outside code refers to it as PrintingMode.PrintingModeType. SingleLabel
        /// is the field default.
        /// </summary>
        public enum PrintingModeType
        {
            MultiLabel,
            SingleLabel
        }
    }
}
