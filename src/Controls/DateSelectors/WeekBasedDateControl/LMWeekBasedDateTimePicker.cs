/*
 * A date-time box with a drop-down calendar: a text box that takes no typing shows Value, and a
 * square button on the right opens a tool-strip drop-down hosting a calendar control. Picking a
 * date in the calendar closes the drop-down, stores the previous Value in LastValue and assigns
 * the new date. The Value setter refreshes the text and raises ValueChanged only on a real change.
 * With the caret on a date segment, Up and Down step that segment, which is matched by position
 * against the segments of DateFormat. The binding properties are only stored here, for the
 * LMBindable contract.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Controls.DateSelectors.WeekBasedDateControl {
    public partial class LMWeekBasedDateTimePicker : UserControl, Logika.Binding.LMBindable{
        private CustomToolStripDropDown dropDown = new CustomToolStripDropDown();
        private LMWeekBasedCalendarCtrl ctrlCalendar;
        private ToolStripControlHost calendarHost;

        /// <summary>
        /// Starts at the current time; the constructor's OnValueChanged call writes it into the
        /// text box before any user action.
        /// </summary>
        private DateTime m_value = DateTime.Now;
        public DateTime Value {
            get {
                return m_value;
            }
            // Raises ValueChanged only when the new value differs, so assigning the same date
            // again leaves the text and listeners untouched; the field is written either way.
            set {
                bool valueChanged = false;
                if(m_value != value) {
                    valueChanged = true;
                }
                m_value = value;
                if(valueChanged) {
                    OnValueChanged();
                }
            }
        }

        private string m_customFormat = null;
        public string CustomFormat {
            get {
                return m_customFormat;
            }
            set {
                m_customFormat = value;
            }
        }

        /// <summary>
        /// Pattern that IncrementDate splits into segments: CustomFormat when set, otherwise the
        /// current culture's short date pattern.
        /// </summary>
        protected String DateFormat {
            get {
                if(String.IsNullOrEmpty(CustomFormat)) {
                    return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                } else {
                    return CustomFormat;
                }
            }
        }

        private DateTime? m_lastValue = null;
        /// <summary>
        /// Value held just before the last date picked in the calendar; null until the first such
        /// pick, and only the calendar handler sets it.
        /// </summary>
        public DateTime? LastValue {
            get {
                return m_lastValue;
            }
            private set {
                m_lastValue = value;
            }
        }
        /// <summary>
        /// True while the drop-down button pushes Value into the calendar, so that any
        /// SelectedDateChanged raised by that push does not overwrite LastValue.
        /// </summary>
        private bool m_isProgrammaticChange = false;

        public event EventHandler ValueChanged;

        public LMWeekBasedDateTimePicker() {
            InitializeComponent();

            // Gives the nested text box a back reference; its arrow-key stepping reads DateFormat
            // and writes Value through it.
            textBox.DatePickerCtrl = this;

            this.ctrlCalendar = new LMWeekBasedCalendarCtrl();
            ctrlCalendar.SelectedDateChanged += new EventHandler<DateEventArgs>(ctrlCalendar_SelectedDateChanged);
            this.calendarHost = new ToolStripControlHost(ctrlCalendar);
            dropDown.Items.Add(this.calendarHost);

            // The control is as tall as the text box, and RepositionControls sizes the button from
            // the same height.
            this.Height = this.textBox.Height;

            RepositionControls();
            OnValueChanged();
        }

        /// <summary>
        /// Closes the drop-down first, then records the outgoing Value in LastValue unless the
        /// change came from btnDropDown_Click, and only then assigns the new date, so ValueChanged
        /// listeners already see the updated LastValue.
        /// </summary>
        void ctrlCalendar_SelectedDateChanged(object sender, DateEventArgs e) {
            dropDown.Close();

            if (!m_isProgrammaticChange) {
                m_lastValue = this.Value;
            }
            this.Value = e.Date;
        }

        private bool m_mandatory = false;

        public bool Mandatory {
            get { return m_mandatory; }
            set { m_mandatory = value; }
        }

        #region Bindowanie
        private Logika.Binding.BindingModes m_bindingMode = Logika.Binding.BindingModes.ReadAndWrite;
        public Logika.Binding.BindingModes BindingMode {
            get {
                return m_bindingMode;
            }
            set {
                m_bindingMode = value;
            }
        }

        private Logika.Binding.LMCustomBinder m_customBinder = null;
        public Logika.Binding.LMCustomBinder CustomBinder {
            get {
                return m_customBinder;
            }
            set {
                m_customBinder = value;
            }
        }

        private bool m_bindIfNotEnabled = true;
        public bool BindIfNotEnabled {
            get {
                return m_bindIfNotEnabled;
            }
            set {
                m_bindIfNotEnabled = value;
            }
        }
        #endregion

        /// <summary>
        /// Draws a down-pointing triangle 7 px wide and 4 px tall near the button's centre; for a
        /// 20x20 button arrowX is 7 and arrowY is 9, giving corners (7,9), (14,9) and (10,13). A
        /// shadow-grey brush is used while the picker is disabled.
        /// </summary>
        private void btnDropDown_Paint(object sender, PaintEventArgs e) {
            base.OnPaint(e);
            int arrowX = btnDropDown.Width / 2 - 3;
            int arrowY = btnDropDown.Height / 2 - 1;

            Brush aBrush = this.Enabled ? SystemBrushes.ControlText : SystemBrushes.ButtonShadow;
            Point[] points = {
                    new Point(arrowX, arrowY),
                    new Point(arrowX + 7, arrowY),
                    new Point(arrowX + 3,arrowY+4)
                };
            e.Graphics.FillPolygon(aBrush, points);
        }

        private void LMWeekBasedDateTimePicker_SizeChanged(object sender, EventArgs e) {
            RepositionControls();
        }

        /// <summary>
        /// Syncs the calendar to the current Value under the programmatic flag, then opens the
        /// drop-down just below the picker, aligned to its left edge.
        /// </summary>
        private void btnDropDown_Click(object sender, EventArgs e) {
            m_isProgrammaticChange = true;
            ctrlCalendar.SelectedDate = m_value;
            m_isProgrammaticChange = false;

            dropDown.Show(this, 0, this.Height);
        }

        /// <summary>
        /// Keeps the button square at the text box's height and pinned to the right, with the text
        /// box filling the rest; for a width of 201 and a height of 20 the button sits at x 181 and
        /// the text box is 181 wide.
        /// </summary>
        private void RepositionControls() {
            btnDropDown.Height = textBox.Height;
            btnDropDown.Width = btnDropDown.Height;

            btnDropDown.Location = new Point(this.Width - btnDropDown.Width, 0);
            btnDropDown.BringToFront();

            textBox.Location = new Point(0, 0);
            textBox.Width = this.Width - btnDropDown.Width;
        }

        /// <summary>
        /// Without CustomFormat the text comes from DateTime.ToString(), the current culture's
        /// general date and time form.
        /// </summary>
        private void OnValueChanged() {
            if(String.IsNullOrEmpty(m_customFormat)) {
                textBox.Text = m_value.ToString();
            } else {
                textBox.Text = m_value.ToString(m_customFormat);
            }
            if(ValueChanged != null) {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Text box that takes no typed characters: OnKeyPress swallows every character, and
        /// OnKeyDown marks every key handled except Left and Right, which still move the caret
        /// between segments.
        /// </summary>
        private class DatePickerTextBox : TextBox {

            private LMWeekBasedDateTimePicker datePickerCtrl;
            public LMWeekBasedDateTimePicker DatePickerCtrl {
                get {
                    return datePickerCtrl;
                }
                set {
                    this.datePickerCtrl = value;
                }
            }

            protected override void OnKeyDown(KeyEventArgs e) {
                e.Handled = true;
                // Up steps the focused segment back by one and Down steps it forward.
                if(e.KeyCode == Keys.Up) {
                    IncrementDate(-1);
                } else if(e.KeyCode == Keys.Down) {
                    IncrementDate(1);
                } else if(e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) {
                    e.Handled = false;
                }
            }

            /// <summary>
            /// Finds the caret's segment by counting non-delimiter characters from SelectionStart
            /// back to index 0, then subtracting segment lengths until the count is used up. For
            /// "12.05.2024" with the caret at 4, indexes 4 to 0 hold four digits, so pos is 4;
            /// subtracting 2 and 2 stops at j = 1, which maps to "MM" in "dd.MM.yyyy". The
            /// selection is restored afterwards because the Value setter rewrites Text.
            /// </summary>
            private void IncrementDate(int increment) {
                char[] delimiters = new char[] { ' ', ':', ',', '\t', ';', '-', '/', '.' };
                int selStart = this.SelectionStart;
                int selLength = this.SelectionLength;

                // znajdz podfragment, na ktorym uzytkownik skupil kursor
                int pos = 0;
                for(int i = selStart; i >= 0; i--) {
                    // Clamps the scan index to the last character when the caret sits at the end
                    // of the text.
                    if(i > 0 && i >= this.Text.Length) {
                        i = this.Text.Length - 1;
                    }
                    if(Array.IndexOf<char>(delimiters, this.Text[i]) == -1) {
                        pos++;
                    }
                }

                string[] date = this.Text.Split(delimiters);
                int j;
                for(j = 0; j < date.Length; j++) {
                    pos -= date[j].Length;
                    if(pos <= 0) {
                        break;
                    }
                }

                string[] dateFormat = datePickerCtrl.DateFormat.Split(delimiters);
                // Nothing changes when the caret's segment index has no counterpart in the format,
                // for example a time part beyond a date-only pattern.
                if(dateFormat.Length > j) {
                    datePickerCtrl.Value = IncrementDatePart(dateFormat[j], increment);
                    this.SelectionStart = selStart;
                    this.SelectionLength = selLength;
                }
            }

            /// <summary>
            /// Picks the unit from the segment's first character: 'M' means months and 'm' minutes,
            /// while year, day, hour and second accept either case. Unknown letters and empty
            /// segments return Value unchanged.
            /// </summary>
            private DateTime IncrementDatePart(string partFormat, int increment) {
                if(partFormat.Length == 0) {
                    return datePickerCtrl.Value;
                }
                DateTime result = this.datePickerCtrl.Value;
                if(partFormat[0] == 'M') {
                    result = result.AddMonths(increment);
                } else if(partFormat[0] == 'Y' || partFormat[0] == 'y') {
                    result = result.AddYears(increment);
                } else if(partFormat[0] == 'D' || partFormat[0] == 'd') {
                    result = result.AddDays(increment);
                } else if(partFormat[0] == 'H' || partFormat[0] == 'h') {
                    result = result.AddHours(increment);
                } else if(partFormat[0] == 'm') {
                    result = result.AddMinutes(increment);
                } else if(partFormat[0] == 's' || partFormat[0] == 'S') {
                    result = result.AddSeconds(increment);
                }
                return result;
            }

            protected override void OnKeyPress(KeyPressEventArgs e) {
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Drop-down with no padding except a bottom of -2, which trims two pixels below the hosted
    /// calendar.
    /// </summary>
    public class CustomToolStripDropDown : ToolStripDropDown {
        protected override Padding DefaultPadding {
            get {
                return new Padding(0, 0, 0, -2);
            }
        }
    }
}
