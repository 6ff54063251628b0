/*
 * A plain mutable holder for printing state: page and copy numbers, page and copy counts, a
 * print-mode flag, a table-present flag, page size, the spacing between blocks, a graphics adapter
 * and a System.Drawing.Printing PrintAction. It has no logic, and every property reads or writes
 * its field directly. Values are whatever the last caller set, and no range checks apply.
 */
namespace magazyn.MIRALIO.Model.Print
{
    using System.Drawing;
    using System.Drawing.Printing;
    using magazyn.Commons.GraphicsAdapters;

    public class PrintingContext
    {
        /// <summary>
        /// auto-implemented property
        /// </summary>
        public int PageCount { get; set; } = -1;
        /// <summary>
        /// auto-implemented property
        /// </summary>
        public int CopyCount { get; set; }
        /// <summary>
        /// m_copyNumber
        /// </summary>
        private int m_copyNumber = -1;

        /// <summary>
        /// m_pageNumber
        /// </summary>
        private int m_pageNumber = -1;

        /// <summary>
        /// m_isPrintMode
        /// </summary>
        private bool m_isPrintMode;

        /// <summary>
        /// m_isTablePresent
        /// </summary>
        private bool m_isTablePresent;

        /// <summary>
        /// m_pageSize
        /// </summary>
        private Size m_pageSize = Size.Empty;

        /// <summary>
        /// m_verticalMargin
        /// </summary>
        private int m_verticalMargin = 20;    // rozmiar odstepu miedzy blokami

        /// <summary>
        /// m_graphics
        /// </summary>
        private IGraphicsAdapter m_graphics;

        /// <summary>
        /// m_printAction
        /// </summary>
        private PrintAction m_printAction;

        /// <summary>
        /// Starts at -1, as do PageNumber and PageCount. The setter stores any value unchecked.
        /// </summary>
        public int CopyNumber
        {
            get
            {
                return this.m_copyNumber;
            }

            set
            {
                this.m_copyNumber = value;
            }
        }

        public int PageNumber
        {
            get
            {
                return this.m_pageNumber;
            }

            set
            {
                this.m_pageNumber = value;
            }
        }

        public bool IsPrintMode
        {
            get
            {
                return this.m_isPrintMode;
            }

            set
            {
                this.m_isPrintMode = value;
            }
        }

        public bool IsTablePresent
        {
            get
            {
                return this.m_isTablePresent;
            }

            set
            {
                this.m_isTablePresent = value;
            }
        }

        /// <summary>
        /// Defaults to Size.Empty (0 x 0) until a caller sets it.
        /// </summary>
        public Size PageSize
        {
            get
            {
                return this.m_pageSize;
            }

            set
            {
                this.m_pageSize = value;
            }
        }

        /// <summary>
        /// Defaults to 20 and accepts any value, including zero or negative ones.
        /// </summary>
        public int VerticalMargin
        {
            get
            {
                return this.m_verticalMargin;
            }

            set
            {
                this.m_verticalMargin = value;
            }
        }

        /// <summary>
        /// Starts null. Nothing in this class creates an adapter, so it stays null until assigned.
        /// </summary>
        public IGraphicsAdapter Graphics
        {
            get
            {
                return this.m_graphics;
            }

            set
            {
                this.m_graphics = value;
            }
        }      

        /// <summary>
        /// Leaves every field at its initializer: page number, copy number and PageCount are -1,
        /// CopyCount is 0, both flags are false and Graphics is null.
        /// </summary>
        public PrintingContext()
        {
        }

        /// <summary>
        /// Sets only the page number and print mode. Everything else keeps the defaults of the
        /// parameterless constructor.
        /// </summary>
        public PrintingContext(
            int pageNumber,
            bool isPrintMode)
        {
            this.PageNumber = pageNumber;
            this.IsPrintMode = isPrintMode;
        }

        /// <summary>
        /// The field has no initializer, so this holds the enum's zero value until assigned.
        /// </summary>
        public PrintAction PrintAction
        {
            get
            {
                return this.m_printAction;
            }

            set
            {
                this.m_printAction = value;
            }
        }        
    }
}
