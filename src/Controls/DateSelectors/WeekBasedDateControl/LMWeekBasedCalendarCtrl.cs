/*
 * Draws a week-oriented calendar with five week rows centred on the week of Value. Each row shows
 * the month, the week number and seven day cells, and year and week spinners with a now button sit
 * underneath. Value is the date the view is centred on, while m_selectedDate is the highlighted
 * day reported to listeners; only SelectedDate and the now button set both together. Every change
 * of Value goes through its setter, which writes the year and week back into the spinners while
 * m_blockControlsValueChagnedEvents keeps their own handlers from reacting. A left mouse press
 * picks the day under the cursor, and the click that follows raises SelectedDateChanged with it.
 */
using magazyn.Commons.Utils;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace magazyn.Controls.DateSelectors.WeekBasedDateControl
{
    ///<summary>Control encapsulates date selector with presentation of days and weeks</summary>
    public class LMWeekBasedCalendarCtrl : Control
    {
        ///<summary>Gets year and week of year</summary>
        protected DateTime Value
        {
            get { return m_value; }
            set
            {
                // Only a real change triggers OnValueChanged, so assigning the same date again
                // does not rewrite the spinners.
                bool valueChanged = false;
                if (m_value != value) valueChanged = true;

                m_value = value;
                if (valueChanged) OnValueChanged();
            }
        }

        private DateTime m_selectedDate = DateTime.Now;
        ///<summary>Gets year, week of year and day of week</summary>
        public DateTime SelectedDate
        {
            get { return m_selectedDate; }
            // Also centres the view on the new date, which refreshes the spinners through the
            // Value setter.
            set { Value = m_selectedDate = value; }
        }

        /// <summary>
        /// These bounds only set the year spinner's Minimum and Maximum.
        /// </summary>
        private DateTime m_dateMin = new DateTime(1990, 01, 01);
        private DateTime m_dateMax = new DateTime(2099, 12, 31);

        /// <summary>
        /// Measured from the font in InitializeComponent; every layout rectangle and the preferred
        /// size are derived from these widths and the row height.
        /// </summary>
        private float m_monthPanelWidth;
        private float m_weekPanelWidth;
        private float m_dayPanelWidth;
        private float m_rowHeight;
        private float m_dayWidth;
        private float m_dayMargin;

        private NumericUpDown numYear = new NumericUpDown();
        private LMNumericUpDown numWeek = new LMNumericUpDown();
        private Button btnNow = new Button();

        private float m_margin = 3;

        private Font m_font;
        private Font m_boldFont;
        private Brush m_brush;
        /// <summary>
        /// Set while OnValueChanged writes the spinners, so their ValueChanged handlers return
        /// early instead of rebuilding Value from the numbers being written.
        /// </summary>
        private bool m_blockControlsValueChagnedEvents;

        ///<summary>Constructor</summary>
        public LMWeekBasedCalendarCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Date the painted five weeks are centred on; it starts at the current time including its
        /// time of day, which the spinner handlers carry over into new dates.
        /// </summary>
        private DateTime m_value = DateTime.Now;

        /// <summary>
        /// Date in the top-left day cell: two weeks before Value, then moved back by the same
        /// DateUtils.ToInt offset that DrawDayPanel applies to each row, so mouse hit-testing maps
        /// onto the painted grid.
        /// </summary>
        protected DateTime FirstPaintedDay
        {
            get
            {
                DateTime baseDay = Value.AddDays(-14);
                baseDay = baseDay.AddDays(-DateUtils.ToInt(baseDay.DayOfWeek));
                return baseDay;
            }
        }

        protected float ControlBodyHeight
        {
            get
            {
                // Five rows plus one margin above and below, e.g. a row height of 20 and a margin
                // of 3 give 106.
                return (m_rowHeight * 5) + (2 * m_margin);
            }
        }

        protected float HeaderHeight
        {
            get
            {
                return m_rowHeight;
            }
        }

        protected RectangleF HeaderPanelRect
        {
            get
            {
                // Spans all three panels and the two gaps between them; the footer reuses this
                // width so it lines up with the whole body.
                return new RectangleF(m_margin,
                                        m_margin,
                                        m_monthPanelWidth + m_margin + m_weekPanelWidth + m_margin + m_dayPanelWidth,
                                        HeaderHeight);
            }
        }

        protected RectangleF MonthPanelRect
        {
            get
            {
                // Month, week and day panels sit side by side below the header, each starting one
                // margin to the right of the previous panel's Right edge.
                return new RectangleF(m_margin,
                                    HeaderPanelRect.Bottom + m_margin,
                                    m_monthPanelWidth,
                                    ControlBodyHeight);
            }
        }

        protected RectangleF WeekPanelRect
        {
            get
            {
                return new RectangleF(MonthPanelRect.Right + m_margin,
                                    HeaderPanelRect.Bottom + m_margin,
                                    m_weekPanelWidth,
                                    ControlBodyHeight);
            }
        }

        protected RectangleF DayPanelRect
        {
            get
            {
                return new RectangleF(WeekPanelRect.Right + m_margin,
                                    HeaderPanelRect.Bottom + m_margin,
                                    m_dayPanelWidth,
                                    ControlBodyHeight);
            }
        }

        protected RectangleF FooterPanelRect
        {
            get
            {
                // Footer height fits one spinner with a margin on each side; numWeek.Height is
                // read at call time, so the result follows the spinner's current height.
                return new RectangleF(m_margin,
                                        DayPanelRect.Bottom + m_margin,
                                        HeaderPanelRect.Width,
                                        m_margin + numWeek.Height + m_margin);
            }
        }

        /// <summary>
        /// Set in InitializeComponent from the measured panel widths; changing it later does not
        /// resize the control.
        /// </summary>
        private float m_preferedWidth;
        ///<summary>Gets prefered control width</summary>
        public float PreferedWidth
        {
            get { return m_preferedWidth; }
            set { m_preferedWidth = value; }
        }

        ///<summary>Gets prefered integer control width</summary>
        public int PreferedWidthInt
        {
            // Rounds up, e.g. 212.3 becomes 213.
            get { return (int)Math.Ceiling(PreferedWidth); }
        }

        private float m_preferedHeight;
        ///<summary>Gets prefered control height</summary>
        public float PreferedHeight
        {
            get { return m_preferedHeight; }
            set { m_preferedHeight = value; }
        }

        ///<summary>Gets prefered integer control height</summary>
        public int PreferedHeightInt
        {
            get { return (int)Math.Ceiling(PreferedHeight); }
        }

        protected RectangleF PreferedRect
        {
            get
            {
                return new RectangleF(0, 0, PreferedWidth, PreferedHeight);
            }
        }

        ///<summary>Event fired when date was changed by user</summary>
        public event EventHandler<DateEventArgs> SelectedDateChanged;

        /// <summary>
        /// Measures sample strings in the control's font to size the panels, then derives the
        /// preferred size and places the footer controls from those sizes, so the measuring must
        /// come first. FooterPanelRect reads numWeek.Height here, before any layout has run. The
        /// week spinner's value is not set directly; the final OnValueChanged call loads it from
        /// Value.
        /// </summary>
        private void InitializeComponent()
        {
            m_font = new Font(this.Font, FontStyle.Regular);
            m_boldFont = new Font(m_font, FontStyle.Bold);
            m_brush = new SolidBrush(Color.Black);

            using (Graphics graphics = CreateGraphics())
            {
                m_monthPanelWidth = graphics.MeasureString("XXX", m_font).Width;
                m_weekPanelWidth = graphics.MeasureString(T.R("Tydzień") + "XXX", m_font).Width;
                m_dayPanelWidth = graphics.MeasureString("0", m_font).Width * 19;//plus 50% (odstep)
                m_rowHeight = graphics.MeasureString("X", m_font).Height * 1.5f;

                m_dayWidth = graphics.MeasureString("00", m_font).Width;
                m_dayMargin = graphics.MeasureString("0", m_font).Width;
            }

            PreferedWidth = (float)Math.Ceiling(m_margin + m_monthPanelWidth + m_margin + m_weekPanelWidth + m_margin + m_dayPanelWidth + m_margin);

            PreferedHeight = (float)Math.Ceiling(m_margin + HeaderHeight + m_margin + MonthPanelRect.Height + m_margin + FooterPanelRect.Height + m_margin);

            this.MouseWheel += new MouseEventHandler(LMWeekBasedDateTimePicker_MouseWheel);
            this.MouseHover += new EventHandler(LMWeekBasedDateTimePicker_MouseHover);
            this.MouseDown += new MouseEventHandler(LMWeekBasedDateTimePicker_MouseDown);
            this.MouseClick += new MouseEventHandler(LMWeekBasedCalendarCtrl_MouseClick);

            numYear.Location = new Point((int)Math.Ceiling(FooterPanelRect.Location.X + m_margin), (int)Math.Ceiling(FooterPanelRect.Location.Y + m_margin));
            numYear.Width = (int)Math.Ceiling(m_dayWidth * 2 + 30);
            numYear.Minimum = m_dateMin.Year;
            numYear.Maximum = m_dateMax.Year;
            numYear.Value = Value.Year;
            numYear.TextAlign = HorizontalAlignment.Center;
            numYear.ValueChanged += new EventHandler(numYear_ValueChanged);

            numWeek.Location = new Point((int)Math.Ceiling(numYear.Right + m_margin), (int)Math.Ceiling((double)numYear.Location.Y));
            numWeek.Width = (int)Math.Ceiling(m_weekPanelWidth + 30);
            numWeek.Minimum = 1;
            numWeek.Maximum = 53;
            numWeek.TextAlign = HorizontalAlignment.Center;
            numWeek.Prefix = T.R("Tydzień");
            numWeek.ValueChanged += new EventHandler(numWeek_ValueChanged);

            btnNow.Location = new Point((int)Math.Ceiling(numWeek.Right + m_margin), (int)Math.Ceiling((double)numYear.Location.Y));
            btnNow.Width = (int)Math.Ceiling(FooterPanelRect.Width - btnNow.Location.X - m_margin);
            btnNow.Text = T.R("Teraz");
            btnNow.Click += new EventHandler(btnNow_Click);

            this.Controls.Add(numWeek);
            this.Controls.Add(numYear);
            this.Controls.Add(btnNow);

            this.DoubleBuffered = true;

            this.Width = PreferedWidthInt;
            this.Height = PreferedHeightInt;

            OnValueChanged();
        }

        private void numWeek_ValueChanged(object sender, EventArgs e)
        {
            // Ignored while OnValueChanged is writing the spinners.
            if (m_blockControlsValueChagnedEvents) return;

            int week = (int)numWeek.Value;
            // Counts whole weeks from 1 January of Value's year and keeps the time of day; week 3
            // gives 1 + (3 - 1) × 7 = 15 January.
            DateTime date = new DateTime(Value.Year, 1, 1, Value.Hour, Value.Minute, Value.Second, Value.Millisecond);
            date = date.AddDays((week - 1) * 7);

            Value = date;
            Invalidate();
        }

        private void numYear_ValueChanged(object sender, EventArgs e)
        {
            if (m_blockControlsValueChagnedEvents) return;

            int year = (int)numYear.Value;
            // Clamps the day for shorter months, e.g. 29 February 2024 moved to 2023 becomes 28
            // February.
            int day = Math.Min(Value.Day, DateTime.DaysInMonth(year, Value.Month));
            Value = new DateTime(year, Value.Month, day, Value.Hour, Value.Minute, Value.Second, Value.Millisecond);
            Invalidate();
        }

        private void LMWeekBasedDateTimePicker_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            if (DayPanelRect.Contains(e.X, e.Y))
            {
                // Subtracts the same m_margin the painter adds before the first cell; each column
                // is a day cell plus its gap, so with a 14-pixel cell and a 7-pixel gap, x = 50
                // gives 50 / 21 = 2.38, column 2.
                float x = e.X - DayPanelRect.X - m_margin;
                float y = e.Y - DayPanelRect.Y;

                float dayWidth = m_dayWidth + m_dayMargin;
                float dayHeight = DayPanelRect.Height / 5;

                // The column is clamped to 0–6 so the right-hand padding selects the last day; the
                // row needs no clamp because Contains keeps y within the panel, which gives 0–4.
                float column = Math.Min(6, Math.Max(0, (float)Math.Floor(x / dayWidth)));
                float row = (float)Math.Floor(y / dayHeight);

                Console.WriteLine("Row " + row.ToString() + "     col " + column.ToString());

                // Only the highlighted day changes here; the event waits for the MouseClick
                // handler, which WinForms raises after MouseDown.
                m_selectedDate = this.FirstPaintedDay.AddDays(row * 7 + column);

                this.Invalidate();
            }
        }

        private void LMWeekBasedCalendarCtrl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            if (DayPanelRect.Contains(e.X, e.Y))
            {
                // Reports the day that MouseDown has just stored.
                OnSelectedDateChanged();
            }
        }

        private void btnNow_Click(object sender, EventArgs e)
        {
            // Moves both the view and the highlight to the current moment before notifying
            // listeners.
            m_selectedDate = Value = DateTime.Now;

            Invalidate();
            OnSelectedDateChanged();
        }

        private void LMWeekBasedDateTimePicker_MouseHover(object sender, EventArgs e)
        {
            // Taking focus on hover lets the control receive MouseWheel without a click first.
            this.Focus();
        }

        private void LMWeekBasedDateTimePicker_MouseWheel(object sender, MouseEventArgs e)
        {
            // One notch is 120 units of Delta; rolling forward (positive) moves the view back a
            // week per notch, and a Delta of -240 moves it forward 14 days. Integer division drops
            // partial deltas under 120.
            int scroll = (e.Delta / 120);

            this.Value = this.Value.AddDays(-7 * scroll);
            this.Invalidate();
        }

        ///<summary>Handles drawing of component</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            DrawHeaderPanel(e.Graphics);
            DrawMonthPanel(e.Graphics);
            DrawWeekPanel(e.Graphics);
            DrawDayPanel(e.Graphics);
        }

        private void DrawHeaderPanel(Graphics graphics)
        {
            PointF point = this.HeaderPanelRect.Location;
            // Header labels start at the day panel's first cell so each weekday name sits above
            // its column.
            point.X = DayPanelRect.X + m_margin;
            point.Y += m_margin;

            DateTime date = this.Value;
            // Uses the same DateUtils.ToInt step-back as the day rows, so the names follow the
            // order of the painted days.
            date = date.AddDays(-DateUtils.ToInt(date.DayOfWeek));

            for (int i = 0; i < 7; i++)
            {
                string text = date.ToString("ddd");
                graphics.DrawString(text, m_boldFont, m_brush, point);

                point.X += m_dayWidth + m_dayMargin;
                date = date.AddDays(1);
            }
        }

        private void DrawBorder(Graphics graphics)
        {
            graphics.DrawRectangle(Pens.Black, 0, 0, this.PreferedWidth, this.PreferedHeight);
        }

        private void DrawMonthPanel(Graphics graphics)
        {
            PointF point = this.MonthPanelRect.Location;
            point.X += m_margin;
            point.Y += m_margin;

            // Five rows one week apart, from two weeks before Value to two weeks after; the middle
            // row (i == 0) is Value's own week and is drawn bold.
            for (int i = -14; i <= 14; i += 7)
            {
                DateTime date = this.Value.AddDays(i);
                string text = date.ToString("MMM");

                if (i == 0)
                {
                    graphics.DrawString(text, m_boldFont, m_brush, point.X, point.Y + m_margin);
                }
                else
                {
                    graphics.DrawString(text, m_font, m_brush, point.X, point.Y + m_margin);
                }

                point.Y += m_rowHeight;
            }
        }

        private void DrawWeekPanel(Graphics graphics)
        {
            PointF point = this.WeekPanelRect.Location;
            point.X += m_margin;
            point.Y += m_margin;

            for (int i = -14; i <= 14; i += 7)
            {
                DateTime date = this.Value.AddDays(i);
                // Invariant calendar, weeks starting Monday, week 1 being the week that contains 1
                // January; OnValueChanged uses the same rule for the spinner.
                int week = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                string text = string.Format(T.R("Tydzień {0}"), week);

                if (i == 0)
                {
                    graphics.DrawString(text, m_boldFont, m_brush, point.X, point.Y + m_margin);
                }
                else
                {
                    graphics.DrawString(text, m_font, m_brush, point.X, point.Y + m_margin);
                }

                point.Y += m_rowHeight;
            }
        }

        private void DrawDayPanel(Graphics graphics)
        {
            using (Brush backgroundBrush = new SolidBrush(SystemColors.ControlLightLight))
            {
                graphics.FillRectangle(backgroundBrush, DayPanelRect);
                graphics.DrawRectangle(Pens.Black, DayPanelRect.X, DayPanelRect.Y, DayPanelRect.Width, DayPanelRect.Height);
            }

            PointF point = DayPanelRect.Location;
            point.X += m_margin;
            point.Y += m_margin;

            for (int i = -14; i <= 14; i += 7)
            {
                // Each row restarts at the left edge of the panel.
                point.X = DayPanelRect.Location.X + m_margin;

                DateTime date = this.Value.AddDays(i);
                date = date.AddDays(-DateUtils.ToInt(date.DayOfWeek));
                
                for (int j = 0; j < 7; j++)
                {
                    DateTime print = date.AddDays(j);
                    string text = print.Day.ToString() ?? "";

                    // The highlight follows m_selectedDate, not Value, so scrolling can move it
                    // out of the painted rows.
                    if (DateUtils.IsDayTheSame(print, m_selectedDate))
                    {
                        graphics.FillRectangle(Brushes.LightBlue, point.X, point.Y, m_dayWidth, m_rowHeight);
                        graphics.DrawRectangle(Pens.Blue, point.X, point.Y, m_dayWidth, m_rowHeight);
                    }

                    if (i == 0)
                    {
                        graphics.DrawString(text, m_boldFont, m_brush, point.X, point.Y + m_margin);
                    }
                    else
                    {
                        graphics.DrawString(text, m_font, m_brush, point.X, point.Y + m_margin);
                    }

                    point.X += m_dayWidth + m_dayMargin;
                }

                point.Y += m_rowHeight;
            }
        }

        private void OnSelectedDateChanged()
        {
            // Reports m_selectedDate, not Value; with no handler attached nothing happens.
            if (SelectedDateChanged != null) SelectedDateChanged(this, new DateEventArgs(m_selectedDate));
        }        

        private void OnValueChanged()
        {
            // The flag stays set while both spinners are written so neither handler rewrites Value
            // in return.
            m_blockControlsValueChagnedEvents = true;
            numYear.Value = Value.Year;
            // Under the FirstDay rule the last days of some years fall in week 54, while the
            // spinner's Maximum is 53, so the value is capped.
            numWeek.Value = Math.Min(numWeek.Maximum, CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(Value, CalendarWeekRule.FirstDay, DayOfWeek.Monday));
            m_blockControlsValueChagnedEvents = false;
        }

        ///<summary>Handles control dispose event</summary>
        protected override void Dispose(bool disposing)
        {
            // Fonts and brush are released after the base class; the null checks and resets make a
            // second call harmless.
            base.Dispose(disposing);

            if (m_font != null)
            {
                m_font.Dispose();
                m_font = null;
            }

            if (m_boldFont != null)
            {
                m_boldFont.Dispose();
                m_boldFont = null;
            }

            if (m_brush != null)
            {
                m_brush.Dispose();
                m_brush = null;
            }
        }
    }

    ///<summary>Class encapsulates needed data for event fired when date was selected</summary>
    public class DateEventArgs : EventArgs
    {
        private DateTime m_date;
        ///<summary>Gets or sets date</summary>
        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        ///<summary>Constructor</summary>
        ///<param name="date">Selected date</param>
        public DateEventArgs(DateTime date)
        {
            m_date = date;
        }
    }
}
