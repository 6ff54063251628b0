using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace magazyn.Controls
{
    class DBDataGridView : DataGridView
    {
        // Mono's DataGridView scrolls by whole columns: it draws from the column its field first_col_index
        // names, a place in display order. Its scroll bar, resizing and keyboard set that field by walking the
        // columns in collection order and adding up every column's width, hidden ones too, so hidden columns
        // (the key columns DynamicGridCtrl hides) held it back; and at the bar's end the column under the
        // bar's value, drawn from its left edge, could leave the last column cut. The field is null outside Mono.
        static readonly FieldInfo monoFirstColumn = typeof(DataGridView).GetField("first_col_index", BindingFlags.Instance | BindingFlags.NonPublic);

        public DBDataGridView()
        {
            this.DoubleBuffered = true;
            // Mono redraws only when its walk moves the field; the grid is drawn anew whenever the bar moves
            if (monoFirstColumn != null)
                HorizontalScrollBar.ValueChanged += (sender, e) => Invalidate();
        }

        /// <summary>
        /// A grid bound anew starts from its first column, as DynamicGridCtrl's HorizontalScrollingOffset = 0 asks. Mono
        /// keeps the field, and a page bound with fewer columns (only those shown are fetched again) then fails.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (monoFirstColumn != null)
                monoFirstColumn.SetValue(this, 0);
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Under Mono the grid is drawn from the shown column under the scroll bar's value (the shown columns
        /// in display order), but from none after the first one from which the rest fits, and from that one
        /// at the bar's end.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (monoFirstColumn != null)
            {
                List<DataGridViewColumn> columns = Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
                int room = ClientSize.Width - (RowHeadersVisible ? RowHeadersWidth : 0) - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0);
                int rest = columns.Where(c => c.Visible).Sum(c => c.Width);
                int value = HorizontalScrollBar.Value;
                bool end = value >= HorizontalScrollBar.Maximum - HorizontalScrollBar.LargeChange + 1;
                int left = 0, first = 0;
                for (int i = 0; i < columns.Count; i++)
                {
                    if (!columns[i].Visible)
                        continue;
                    first = i;
                    if (rest <= room || (!end && value < left + columns[i].Width))
                        break;
                    left += columns[i].Width;
                    rest -= columns[i].Width;
                }
                monoFirstColumn.SetValue(this, first);
            }
            base.OnPaint(e);
        }

        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            // With no DataSource, mouse events are swallowed before the base grid runs. A bound
            // grid falls through to the try block.
            if (DataSource == null) return;
            try
            {
                base.OnCellMouseUp(e);
            }
            catch (Exception ex)
            {
                // This is reached only if DataSource became null during the base call. In that
                // case the exception is logged and dropped, and it is rethrown otherwise.
                if (DataSource != null)
                    throw;
                Trace.TraceWarning(@"Ignoruję wyjątek w {0} przy pustym {1}: {2}",
                    "OnCellMouseUp", "DataSource", ex.Message);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (DataSource == null) return;
            try
            {
                base.OnMouseUp(e);
            }
            catch (Exception ex)
            {
                if (DataSource != null)
                    throw;
                Trace.TraceWarning(@"Ignoruję wyjątek w {0} przy pustym {1}: {2}",
                    "OnMouseUp", "DataSource", ex.Message);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // A click that opens a maximized MDI child (a DynamicGridCtrl link) restores this grid's window under Mono,
            // whose resize reloads the grid (DataSource null) before Mono reads the clicked row.
            if (DataSource == null) return;
            try
            {
                base.OnMouseClick(e);
            }
            catch (Exception ex) when (DataSource == null)
            {
                Trace.TraceWarning(@"Ignoruję wyjątek w {0} przy pustym {1}: {2}", "OnMouseClick", "DataSource", ex.Message);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (DataSource == null) return;
            try
            {
                base.OnMouseDoubleClick(e);
            }
            catch (Exception ex)
            {
                if (DataSource != null)
                    throw;
                Trace.TraceWarning(@"Ignoruję wyjątek w {0} przy pustym {1}: {2}",
                    "OnMouseDoubleClick", "DataSource", ex.Message);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (DataSource == null) return;
            try
            {
                base.OnMouseWheel(e);
            }
            catch (Exception ex)
            {
                if (DataSource != null)
                    throw;
                Trace.TraceWarning(@"Ignoruję wyjątek w {0} przy pustym {1}: {2}",
                    "OnMouseWheel", "DataSource", ex.Message);
            }
        }
    }

    public class LMToolTip : ToolTip
    {
        public LMToolTip(System.ComponentModel.IContainer cont):base(cont)
        {
            OwnerDraw = true;
            Draw += new DrawToolTipEventHandler(LMToolTip_Draw);
        }

        void LMToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }
    }

    /// <summary>
    /// Panel buforowany.
    /// </summary>
    class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>
    /// Przycisk z wyróżnioną właściwością Permitted oznaczającą, czy przycisk ma prawo być włączony, czy nie.
    /// </summary>
    class LMButton : Button
    {
        #region Properties

        /// <summary>
        /// Właściwość definiująca, czy przycisk ma prawo być włączony.
        /// Jeżeli Permitted == false, to przycisk zostanie wyłączony.
        /// </summary>
        public bool Permitted
        {
            set
            {
                m_permitted = value;
                // Revoking permission also disables the control. Granting it again does not
                // re-enable it; Enabled must be set afterwards.
                if (!m_permitted)
                {
                    base.Enabled = false;
                }
            }
            get
            {
                return m_permitted;
            }
        }

        /// <summary>
        /// Właściwość definiująca, czy przycisk ma być włączony.
        /// Jeżeli Permitted(oryginalna wartość właściwości Enabled) i Value są równe true, to przycisk zostanie włączony.
        /// Jeżeli Permitted != true zginnie próba włączenia przycisku.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Enabled is hidden with new, so this check applies only through an LMButton
                // reference. Setting Enabled through a Control reference bypasses Permitted.
                base.Enabled = value && Permitted;
            }
        }

        #endregion

        #region Private members

        private bool m_permitted = true;

        #endregion
    }

    public class LMCheckBox : CheckBox, Logika.Binding.LMBindable
    {
        #region Private members

        private bool m_bindIfNotEnabled = true;

        #endregion

        #region LMBindable implementation

        private bool m_mandatory;

        /// <summary>
        /// Parametr definiujący czy wymagane jest aby to kontrolka była wypełniona.
        /// </summary>
        public bool Mandatory
        {
            get
            {
                return m_mandatory;
            }
            set
            {
                m_mandatory = value;
            }
        }

        private Logika.Binding.BindingModes m_bindingMode;
        /// <summary>
        /// Komponent powiązany z polem tabeli.
        /// </summary>
        public Logika.Binding.BindingModes BindingMode
        {
            get
            {
                return m_bindingMode;
            }
            set
            {
                m_bindingMode = value;
            }
        }

        private Logika.Binding.LMCustomBinder m_customBinder;
        /// <summary>
        /// Klasa obsługująca przekazywanie wartości do i z formularza.
        /// </summary>
        public Logika.Binding.LMCustomBinder CustomBinder
        {
            get
            {
                return m_customBinder;
            }
            set
            {
                m_customBinder = value;
            }
        }

        /// <summary>
        /// Parametr definiujący czy kontrolka powinna być wiązana kiedy Włączona(Enabled) == false.
        /// </summary>
        public bool BindIfNotEnabled
        {
            get
            {
                return m_bindIfNotEnabled;
            }
            set
            {
                m_bindIfNotEnabled = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Pole kombi.
    /// </summary>
    public class LMComboBox : ComboBox, Logika.Binding.LMBindable
    {
        #region Properties

        /// <summary>
        /// Właściwość oznaczająca, czy pole jest obowiązkowe do wypełnienia przed zapisaniem formularza.
        /// </summary>
        public bool Mandatory
        {
            get
            {
                return m_mandatory;
            }
            set
            {
                m_mandatory = value;
                if (m_mandatory)
                    this.BackColor = m_mandatoryBkColor;
                else
                    this.BackColor = m_pureBkColor;
            }
        }

        /// <summary>
        /// Tryb wiązania kontrolki(dla jednokierunkowego wiązania, można ustawić tryb wiązania jednokierunkowego
        /// kiedy kontrolka jest wyłączona - właściwość Enabled == false).
        /// </summary>
        public Logika.Binding.BindingModes BindingMode
        {
            get
            {
                return m_bindingMode;
            }
            set
            {
                m_bindingMode = value;
            }
        }

        /// <summary>
        /// Klasa dostarczająca zewnętrzny konwerter kontrolki.
        /// </summary>
        public Logika.Binding.LMCustomBinder CustomBinder
        {
            get
            {
                return m_customBinder;
            }
            set
            {
                m_customBinder = value;
            }
        }

        /// <summary>
        /// Typ przechowywanych w tym polu danych.
        /// </summary>
        public ComboValueTypes ComboValueType
        {
            get
            {
                return m_comboValueType;
            }
            set
            {
                m_comboValueType = value;
            }
        }

        /// <summary>
        /// Wszystkie itemy do wyświetlenia w polu.
        /// </summary>
        public List<object> AllItems
        {
            get
            {
                return m_allItems;
            }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Flaga oznaczająca, czy pole jest przeszukiwalne, czy nie.
        /// </summary>
        protected bool IsSearchable
        {
            get
            {
                return m_allItems.Count > 0;
            }
        }

        #endregion

        #region Private members

        private bool m_mandatory;
        private Logika.Binding.BindingModes m_bindingMode;
        private Logika.Binding.LMCustomBinder m_customBinder;
        private ComboValueTypes m_comboValueType;
        private Color m_pureBkColor = SystemColors.Window;
        private Color m_mandatoryBkColor = Color.MistyRose;
        private List<object> m_allItems = new List<object>();
        private object m_oldValue = null;
        private bool m_bindIfNotEnabled = true;

        #endregion

        public object OldValue
        {
            get { return m_oldValue; }
            set { m_oldValue = value; }
        }

        /// <summary>
        /// Parametr definiujący czy kontrolka powinna być wiązana kiedy Włączona(Enabled) == false.
        /// </summary>
        public bool BindIfNotEnabled
        {
            get
            {
                return m_bindIfNotEnabled;
            }
            set
            {
                m_bindIfNotEnabled = value;
            }
        }

        private bool m_permitted = true;

        /// <summary>
        /// Właściwość definiująca, czy pole kombi ma prawo być włączony.
        /// Jeżeli Permitted == false, to pole zostanie wyłączony.
        /// </summary>
        public bool Permitted
        {
            set
            {
                m_permitted = value;
                if (!m_permitted)
                {
                    base.Enabled = false;
                }
            }
            get
            {
                return m_permitted;
            }
        }

        /// <summary>
        /// Właściwość definiująca, czy pole kombi ma być włączony.
        /// Jeżeli Permitted(oryginalna wartość właściwości Enabled) i Value są równe true, to pole zostanie włączony.
        /// Jeżeli Permitted != true zginnie próba włączenia pola kombi.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // This is the same permission gate as LMButton. It also applies only when Enabled
                // is accessed through an LMComboBox reference.
                base.Enabled = value && Permitted;
            }
        }

        /// <summary>
        /// Konstruktor pola kombi.
        /// </summary>
        public LMComboBox()
        {
            // The background is captured at construction. Turning Mandatory off later restores
            // this colour rather than a hardcoded default.
            m_pureBkColor = this.BackColor;
        }

        /// <summary>
        /// Funkcja powoduje, że pole kombi zostanie "uczynione" przeszukiwalnym.
        /// </summary>
        public void MakeSearchableCombo()
        {
            // This takes a snapshot of the current Items. Calling it again appends duplicates, and
            // items added afterwards are not searchable. Once this list is non-empty, the
            // filtering overrides are active.
            object[] itemsArray = new object[this.Items.Count];
            this.Items.CopyTo(itemsArray, 0);
            m_allItems.AddRange(itemsArray);
        }

        /// <summary>
        /// Funkcja jest wykonywana, gdy jest naciskany klawisz gdy pole kombi ma fokusa.
        /// </summary>
        /// <param name="e">Argumenty zdarzenia.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (!IsSearchable) return;
            if (e.KeyChar != '\r') DroppedDown = true;
        }

        /// <summary>
        /// Funkcja jest wykonywana gdy puszczony jest naciskany klawisz gdy pole kombi ma fokusa.
        /// </summary>
        /// <param name="e">Inforamcje o przyciśniętym klawiszu.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (!IsSearchable) return;

            // Navigation and other keys that cannot change the text do not refilter, so arrow keys
            // can move through the filtered list.
            if (!Commons.Utils.KeysHelper.IsTextChangableKey(e.KeyCode)) return;

            if (this.Text.Length > 0)
            {
                List<object> itemsList = new List<object>();
                // Matching is a culture-invariant, case-insensitive substring test on ToString().
                // For example, "ab" matches both "Abc" and "cab".
                foreach (object it in AllItems)
                {
                    if (it.ToString().IndexOf(this.Text, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        itemsList.Add(it);
                }

                // Items.Clear and AddRange reset the caret and selection in the edit box. They are
                // saved and restored so that typing continues where it left off.
                int start = this.SelectionStart;
                int len = this.SelectionLength;
                this.Items.Clear();
                this.Items.AddRange(itemsList.ToArray());
                this.SelectionStart = start;
                this.SelectionLength = len;
            }
            else
            {
                if (this.Items.Count != AllItems.Count)
                {
                    int len = SelectionLength;
                    int start = SelectionStart;
                    this.Items.Clear();
                    this.Items.AddRange(AllItems.ToArray());
                    this.SelectionStart = start;
                    this.SelectionLength = len;
                }
            }
        }

        /// <summary>
        /// Funkcja jest wywoływana gdy pole kombi zamkniemy.
        /// </summary>
        /// <param name="e">Argumenty zdarzenia.</param>
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);

            if (!IsSearchable) return;
            // Once the list closes, the full list is restored. The filtered selection is kept by
            // object reference, so SelectedIndex changes but the chosen item stays selected.
            if (this.Items.Count != AllItems.Count)
            {
                object selItem = null;
                if (this.SelectedIndex >= 0 && this.SelectedIndex < this.Items.Count)
                    selItem = SelectedItem;
                this.Items.Clear();
                this.Items.AddRange(AllItems.ToArray());

                if (selItem != null)
                    this.SelectedItem = selItem;
            }
        }

        /// <summary>
        /// Funkcja zostanie wykonana na otwarciu pola kombi.
        /// </summary>
        /// <param name="e">Argumenty zdarzenia.</param>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);

            // The drop-down is only ever widened to the widest item text, never narrowed. This
            // keeps long entries from being clipped.
            int max = 0;
            int ancho = 0;
            foreach (object item in this.Items)
            {
                ancho = TextRenderer.MeasureText(this.GetItemText(item), this.Font).Width;
                if (ancho > max)
                {
                    max = ancho;
                }
            }
            if (max > this.DropDownWidth)
            {
                this.DropDownWidth = max;
            }
        }

        /// <summary>
        /// Funkcja jest wykonywana na aktywowaniu fokusa na naszym polu kombi.
        /// </summary>
        /// <param name="e">Argumenty zdarzenia.</param>
        protected override void OnEnter(EventArgs e)
        {
            // The value is captured before the base Enter handlers run, so they can read OldValue
            // to compare with later edits.
            m_oldValue = SelectedValue;
            base.OnEnter(e);
        }
    }   

    /// <summary>
    /// Kontrolka DateTimePicker.
    /// </summary>
    public class LMDateTimePicker : DateTimePicker, Logika.Binding.LMBindable
    {
        #region Private members

        private DateTimePickerFormat? m_latestFormat = null;
        private string m_latestCustomFormat = null;
        private DateTime? m_lastValue = null;
        private bool m_isProgrammaticChange = false;
        private object m_nullableValue;

        #endregion

        #region Properties

        /// <summary>
        /// Nullowalna wartość pola.
        /// </summary>
        public object NullableValue
        {
            get
            {
                if ((m_nullableValue != null) && m_nullableValue is DateTime && ((DateTime)m_nullableValue) != db.ERROR_DATE)
                {
                    return (DateTime)m_nullableValue;
                }
                return null;
            }
            set
            {
                // Anything that is not a DateTime, including null, DBNull, or db.ERROR_DATE, puts
                // the picker into an empty display. A single-space custom format is used because
                // DateTimePicker cannot hold a null value. base.Value keeps the last real date.
                if (!(value is DateTime) || ((DateTime)value) == db.ERROR_DATE)
                {
                    // The current format is saved only when leaving a non-empty state. If it were
                    // saved again while already empty, it would overwrite the real format with the
                    // blank one.
                    if (m_nullableValue != null)
                    {
                        m_latestFormat = this.Format;
                        m_latestCustomFormat = this.CustomFormat;
                    }
                    this.CustomFormat = " ";
                    this.Format = DateTimePickerFormat.Custom;
                    m_nullableValue = null;
                }
                else
                {
                    if (m_latestFormat != null)
                    {
                        this.Format = m_latestFormat.Value;
                    }
                    // The format is restored before base.Value is set, so the new date displays in
                    // its real format.
                    if (m_latestCustomFormat != null)
                    {
                        this.CustomFormat = m_latestCustomFormat;
                    }
                    // Setting base.Value bypasses the new Value setter, so IsProgrammaticChange is
                    // not set. A date that differs from the current one raises OnValueChanged,
                    // which re-enters this setter with the same value.
                    m_nullableValue = base.Value = (DateTime)value;
                }
            }
        }

        override protected void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            // Any change of the date, whether the user picks it or code sets it, clears the empty
            // display through NullableValue. The user picking a date is the only way out of the
            // empty state from the UI.
            LastValue = Value;
            NullableValue = Value;
            // The flag stays true only for the duration of the ValueChanged handlers. Setting
            // Value to the date already held raises no event, so in that case the flag stays true
            // until the next change.
            IsProgrammaticChange = false;
        }

        /// <summary>
        /// Ostatnio zapisana wartość. Odstęp czasowy pomiędzy eventami ValueChanged.
        /// </summary>
        public DateTime? LastValue
        {
            get
            {
                return m_lastValue;
            }
            private set
            {
                m_lastValue = value;
            }
        }

        /// <summary>
        /// Flaga oznacza, czy zmiana na kontrolce wywołana jest programowo czy nie.
        /// </summary>
        public bool IsProgrammaticChange
        {
            get
            {
                return m_isProgrammaticChange;
            }
            private set
            {
                m_isProgrammaticChange = value;
            }
        }

        new public DateTime Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // The flag is set before assignment so that ValueChanged handlers can tell a
                // code-driven change from a user one.
                IsProgrammaticChange = true;
                base.Value = value;

            }
        }

        #endregion

        #region LMBindable implementation

        private bool m_mandatory;
        private bool m_bindIfNotEnabled = true;
        public bool Mandatory
        {
            get
            {
                return m_mandatory;
            }
            set
            {
                m_mandatory = value;
            }
        }

        private Logika.Binding.BindingModes m_bindingMode;
        public Logika.Binding.BindingModes BindingMode
        {
            get
            {
                return m_bindingMode;
            }
            set
            {
                m_bindingMode = value;
            }
        }

        private Logika.Binding.LMCustomBinder m_customBinder;
        public Logika.Binding.LMCustomBinder CustomBinder
        {
            get
            {
                return m_customBinder;
            }
            set
            {
                m_customBinder = value;
            }
        }

        /// <summary>
        /// Parametr definiujący czy kontrolka powinna być wiązana kiedy Włączona(Enabled) == false.
        /// </summary>
        public bool BindIfNotEnabled
        {
            get
            {
                return m_bindIfNotEnabled;
            }
            set
            {
                m_bindIfNotEnabled = value;
            }
        }

        #endregion

        #region Constructors

        public LMDateTimePicker()
        {
            m_nullableValue = Value;
        }

        #endregion
    }

    /// <summary>
    /// Przycisk Pomoc
    /// </summary>
    public class LMHelpButton : Button
    {
        private string m_contentLink;

        /// <summary>
        /// Text and Size are hidden with new, so only access through LMHelpButton sees "" and
        /// 20x20. The designer or a Control reference still sees the base properties.
        /// </summary>
        new public string Text
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        new public Size Size
        {
            get
            {
                return new Size(20, 20);
            }
            set
            {
                base.Size = new Size(20, 20);
            }
        }

        #region Properties

        /// <summary>
        /// Ścieżka do pliku zawierającego pomoc.
        /// </summary>
        public string ContentLink
        {
            get
            {
                return m_contentLink;
            }
            set
            {
                m_contentLink = value;
            }
        }

        #endregion 

        #region Constructor

        public LMHelpButton()
        {
            this.Image = Properties.Resources.MenuPomoc;
            this.Click += new EventHandler(LMHelpButton_Click);
        }
        #endregion

        void LMHelpButton_Click(object sender, EventArgs e)
        {
            // Help opens only once the main form exists and a ContentLink is set. Otherwise a
            // click does nothing.
            if (Program.g_FormaGlowna == null) return;
            if (string.IsNullOrEmpty(m_contentLink)) return;

            frmInstrukcja pomoc = new frmInstrukcja(m_contentLink, T.R("Pomoc"));
            pomoc.Show();
        }
    }

    class LMLinkLabel : LinkLabel, Logika.Binding.LMBindable
    {
        #region Private members

        private bool m_bindIfNotEnabled = true;

        #endregion

        #region LMBindable implementation

        private bool m_mandatory;

        /// <summary>
        /// Parametr definiujący czy wymagane jest aby to kontrolka była wypełniona.
        /// </summary>
        public bool Mandatory
        {
            get
            {
                return m_mandatory;
            }
            set
            {
                m_mandatory = value;
            }
        }

        private Logika.Binding.BindingModes m_bindingMode;
        /// <summary>
        /// Komponent powiązany z polem tabeli.
        /// </summary>
        public Logika.Binding.BindingModes BindingMode
        {
            get
            {
                return m_bindingMode;
            }
            set
            {
                m_bindingMode = value;
            }
        }

        private Logika.Binding.LMCustomBinder m_customBinder;
        /// <summary>
        /// Klasa obsługująca przekazywanie wartości do i z formularza.
        /// </summary>
        public Logika.Binding.LMCustomBinder CustomBinder
        {
            get
            {
                return m_customBinder;
            }
            set
            {
                m_customBinder = value;
            }
        }

        /// <summary>
        /// Parametr definiujący czy kontrolka powinna być wiązana kiedy Włączona(Enabled) == false.
        /// </summary>
        public bool BindIfNotEnabled
        {
            get
            {
                return m_bindIfNotEnabled;
            }
            set
            {
                m_bindIfNotEnabled = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Kontrolka NumericUpDown.
    /// </summary>
    class LMNumericUpDown : NumericUpDown, Logika.Binding.LMBindable
    {

        #region Private members

        private bool m_bindIfNotEnabled = true;

        #endregion


        #region Properties

        /// <summary>
        /// Prefiks wyświetlany przed liczbą w tej kontrolce.
        /// </summary>
        public string Prefix
        {
            set
            {
                m_prefix = value;
            }
            get
            {
                return m_prefix;
            }
        }

        // Enum type indicating the type of numeric
        // value that this control represents
        public NumericTypes NumericType { get; set; }

        #endregion

        #region Protected

        override protected void UpdateEditText()
        {
            // With a prefix the text becomes, for example, "PLN 12.50", using Value's default
            // ToString. DecimalPlaces and ThousandsSeparator are not applied.
            if (string.IsNullOrEmpty(m_prefix))
                base.UpdateEditText();
            else
                this.Text = m_prefix + " " + Value;
        }

        override protected void ValidateEditText()
        {
            // The number after the prefix is taken from typed text. Setting Text here would run
            // this validation again and again, so the value is set directly.
            decimal typed;
            if (UserEdit && !string.IsNullOrEmpty(m_prefix) && Text.StartsWith(m_prefix)
                && decimal.TryParse(Text.Substring(m_prefix.Length), out typed))
            {
                UserEdit = false;
                Value = Math.Max(Minimum, Math.Min(Maximum, typed));
            }
            base.ValidateEditText();
        }

        #endregion

        #region Private members

        /// <summary>
        /// Prefiks wyświetlany przed liczbą w tej kontrolce.
        /// </summary>
        private string m_prefix;

        #endregion

        #region LMBindable implementation

        private bool m_mandatory;

        /// <summary>
        /// Parametr definiujący czy wymagane jest aby to kontrolka była wypełniona.
        /// </summary>
        public bool Mandatory
        {
            get
            {
                return m_mandatory;
            }
            set
            {
                m_mandatory = value;
            }
        }

        private Logika.Binding.BindingModes m_bindingMode;
        /// <summary>
        /// Komponent powiązany z polem tabeli.
        /// </summary>
        public Logika.Binding.BindingModes BindingMode
        {
            get
            {
                return m_bindingMode;
            }
            set
            {
                m_bindingMode = value;
            }
        }

        private Logika.Binding.LMCustomBinder m_customBinder;
        /// <summary>
        /// Klasa obsługująca przekazywanie wartości do i z formularza.
        /// </summary>
        public Logika.Binding.LMCustomBinder CustomBinder
        {
            get
            {
                return m_customBinder;
            }
            set
            {
                m_customBinder = value;
            }
        }

        /// <summary>
        /// Parametr definiujący czy kontrolka powinna być wiązana kiedy Włączona(Enabled) == false.
        /// </summary>
        public bool BindIfNotEnabled
        {
            get
            {
                return m_bindIfNotEnabled;
            }
            set
            {
                m_bindIfNotEnabled = value;
            }
        }

        #endregion
    }

    public class LMTextBox : TextBox, Logika.Binding.LMBindable
    {
        #region Events

        new public event EventHandler ValueChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Właściwość zawierająca aktualną wartość pola. Właściwość wartościowa. Opakowywane typy:
        /// ValueTypes.Int, ValueTypes.Decimal.
        /// Właściwość korzysta z właściwości Text, tak więc ustaw właściwość Text na początku programu,
        /// aby właściwość Value zawierała jakieś wartości.
        /// </summary>
        public object Value
        {
            get
            {
                if (m_value == null)
                {
                    if (ValueType == ValueTypes.Decimal)
                        return Decimal.Zero;
                    else if (ValueType == ValueTypes.Int)
                        return 0;
                }
                return m_value;
            }
            set
            {
                // Przypisujemy wartość
                if (m_valueType == ValueTypes.Int && !(value is int))
                    throw new Exception("Only INT value can be assigned to this field: " + value);

                // Assigning the value the field already holds returns early. Text is not rewritten
                // and ValueChanged is not raised. Value reports 0 while m_value is null, so
                // assigning 0 to an empty Int field also does nothing.
                if (m_valueType == ValueTypes.Int && (int)value == (int)Value)
                {
                    return;
                }

                // A non-decimal value, such as a string, skips this check and is stored as it is.
                // The formatting block below then does not run for it, because m_value is not a
                // Decimal.
                if (m_valueType == ValueTypes.Decimal && value is decimal && (decimal)value == (decimal)Value)
                {
                    return;
                }

                // Zawsze zapisując decimala w m_value zapisujemy decimala
                if (m_valueType == ValueTypes.Decimal && value is int)
                    m_value = (Decimal)(int)value;
                else
                    m_value = value;

                // Postprocessing, jeżeli typ pola to DECIMAL to zaokrąglamy pole w zależności od ustawień systemu
                if (m_valueType == ValueTypes.Decimal && m_value is Decimal)
                {
                    // Trzeba zaktualizować Text
                    m_ignoreTextChange = true;

                    // Only the shown text is rounded. m_value keeps the full precision that was
                    // assigned. For example, 1.2345 with a precision of 2 displays "1.23", while
                    // Value still returns 1.2345.
                    if (m_precisionType == PrecisionTypes.Amount)
                        Text = PrecDecValue.ToString(Fmt.FormatIlosci());
                    else if (m_precisionType == PrecisionTypes.Custom)
                        Text = PrecDecValue.ToString("N" + m_precision.ToString());
                    else if (m_precisionType == PrecisionTypes.Price)
                        Text = PrecDecValue.ToString(Fmt.FormatCeny());
                    else if (m_precisionType == PrecisionTypes.Invoice)
                        Text = PrecDecValue.ToString(Fmt.FormatInvoice());
                    else if (m_precisionType == PrecisionTypes.Sum)
                        Text = PrecDecValue.ToString(Fmt.FormatWartosci());

                    m_ignoreTextChange = false;
                }

                if (m_valueType == ValueTypes.Int)
                {
                    // Trzeba zaktualizować Text
                    m_ignoreTextChange = true;
                    Text = (m_value == null) ? "" : m_value.ToString();
                    m_ignoreTextChange = false;
                }

                // Raised on every assignment that gets past the equality checks above, including
                // for String fields. It is not raised when the user types, because TextChanged
                // writes m_value directly.
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Właściwość zawierająca aktualną wartość pola w trybie ValueTypes.Decimal (skrót funckji:
        /// (decimal)this.Value). Właściwość funkcyjna. Opakowywa właściwość Value.
        /// </summary>
        public decimal DecValue
        {
            get
            {
                try
                {
                    if (m_valueType == ValueTypes.Decimal)
                        return (decimal)Value;
                    if (m_valueType == ValueTypes.Int)
                        return (decimal)(int)Value;
                    else
                        throw new Exception("Field value is not a 'Decimal'");
                }
                catch (Exception ex)
                {
                    // Rethrowing with "throw ex" resets the stack trace to this line.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Właściwość zawierająca aktualną wartość pola w trybie ValueTypes.Int (skrót funckji:
        /// (int)this.Value). Właściwość funkcyjna. Opakowywa właściwość Value.
        /// </summary>
        public int IntValue
        {
            get
            {
                try
                {
                    if (m_valueType == ValueTypes.Int)
                        return (int)Value;
                    else
                        throw new Exception("Field value is not an 'Integer'");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Właściwość zawierająca aktualną wartość pola w trybie ValueTypes.Decimal oraz ze zdefiniowaną dla tego 
        /// pola precyzją (skrót funckji: Math.Round(this.DecValue)). Właściwość funkcyjna. Opakowywa właściwość Value.
        /// </summary>
        public decimal PrecDecValue
        {
            get
            {
                try
                {
                    int prec = getPrecision();
                    if (m_valueType == ValueTypes.Decimal)
                        return Math.Round((decimal)Value, prec, MidpointRounding.AwayFromZero);
                    if (m_valueType == ValueTypes.Int)
                        return Math.Round((decimal)(int)Value, prec, MidpointRounding.AwayFromZero);
                    else
                        throw new Exception("Field value is not a 'Decimal'");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }        

        /// <summary>
        /// Typ wartości kontrolki.
        /// </summary>
        public ValueTypes ValueType
        {
            get
            {
                return m_valueType;
            }
            set
            {
                m_valueType = value;
            }
        }

        /// <summary>
        /// W przypadku gdy <c>m_valueType</c> jest ustawione na <c>ValueType.Decimal</c> właściwość oznacza, liczbę cyfr
        /// po przecinku z jaką oryginalna wartość zostanie zaokrąglona. Np. 0.12345 dla precision równego 2 i
        /// bez ukrytego PrecisionType zostanie wyświetlone przy wyjściu z kontrolki jako 0.12. Użyj właściwości <c>Text</c>
        /// aby uzyskać dokładny zapis wpisany przez użytkownika.
        /// </summary>
        public int Precision
        {
            get
            {
                return m_precision;
            }
            set
            {
                m_precision = value;
            }
        }

        /// <summary>
        /// Właściwość definiuje sposób zaokrąglania wartości wpisanej przez użytkownika do pola.
        /// Do zaokrąglania używana jest właściwość <c>Precision</c> (dla <c>PrecisionTypes.Custom</c>)
        /// lub precyzja z ustawień programu:
        /// - <b>PrecisionTypes.Amount</b> - precyzja ilości.
        /// - <b>PrecisionTypes.Price</b> - precyzja ceny.
        /// - <b>PrecisionTypes.Invoice</b> - precyzja faktury.
        /// - <b>PrecisionTypes.Sum</b> - precyzja sumy.
        /// </summary>
        public PrecisionTypes PrecisionType
        {
            get
            {
                return m_precisionType;
            }
            set
            {
                m_precisionType = value;
            }
        }

        /// <summary>
        /// Minimalna akceptowana wartość w polu.
        /// Domyślnie: decimal.MinValue.
        /// </summary>
        public decimal MinValue
        {
            get
            {
                return m_minValue;
            }
            set
            {
                m_minValue = value;
            }
        }

        /// <summary>
        /// Maksymalna akceptowana wartość w polu.
        /// Domyślnie: decimal.MaxValue.
        /// </summary>
        public decimal MaxValue
        {
            get
            {
                return m_maxValue;
            }
            set
            {
                m_maxValue = value;
            }
        }

        #endregion

        #region LMBindable implementation

        private bool m_mandatory;
        private bool m_formatError;
        private bool m_bindIfNotEnabled = true;

        public bool Mandatory
        {
            get
            {
                return m_mandatory;
            }
            set
            {
                m_mandatory = value;
                // Gdy mandatory zmieniamy kolor tła na to dla mandatory spelnionych warunkow 
                if (m_mandatory)
                {
                    BackColor = m_mandatoryBkColor;
                }
                else
                {
                    BackColor = PureBkColor;
                }
            }
        }

        private Logika.Binding.BindingModes m_bindingMode;
        public Logika.Binding.BindingModes BindingMode
        {
            get
            {
                return m_bindingMode;
            }
            set
            {
                m_bindingMode = value;
            }
        }

        /// <summary>
        /// Flaga oznaczająca czy w textboxie wystąpił bląd konwersji. Gdy flaga ustawiona, kolor 
        /// kontrolki zostanie zmieniony na określony jako ErrorColor (tj. LightPink).
        /// </summary>
        public bool FormatError
        {
            get
            {
                return m_formatError;
            }
            set
            {
                m_formatError = value;
                // Gdy blad konwersji, zmieniamy kolor tła kontrolki
                if (m_formatError == true)
                    BackColor = m_errorBkColor;
                else
                    BackColor = m_mandatory ? m_mandatoryBkColor : PureBkColor;
            }
        }


        private Logika.Binding.LMCustomBinder m_customBinder;
        public Logika.Binding.LMCustomBinder CustomBinder
        {
            get
            {
                return m_customBinder;
            }
            set
            {
                m_customBinder = value;
            }
        }

        public ToolTip ToolTip
        {
            get
            {
                return m_toolTip;
            }
            set
            {
                m_toolTip = value;
            }
        }

        public int ToolTipDuration
        {
            get { return m_toolTipDuration; }
            set { m_toolTipDuration = value; }
        }

        /// <summary>
        /// Parametr definiujący czy kontrolka powinna być wiązana kiedy Włączona(Enabled) == false.
        /// </summary>
        public bool BindIfNotEnabled
        {
            get
            {
                return m_bindIfNotEnabled;
            }
            set
            {
                m_bindIfNotEnabled = value;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Funkcja pobiera aktualny numer precyzji listy.
        /// </summary>
        /// <returns>Numer precyzji.</returns>
        private int getPrecision()
        {
            int ret = 0;
            switch (m_precisionType)
            {
                case PrecisionTypes.Amount:
                    ret = Ustawienia.MiejscaIlosci;
                    break;
                case PrecisionTypes.Custom:
                    ret = m_precision;
                    break;
                case PrecisionTypes.Price:
                    ret = Ustawienia.MiejscaCeny;
                    break;
                case PrecisionTypes.Invoice:
                    ret = Ustawienia.InvoicePrecision;
                    break;
                case PrecisionTypes.Sum:
                    ret = Ustawienia.MiejscaSumy;
                    break;
            }
            // Math.Round accepts only 0 to 28 decimal places. A settings value outside that range
            // is clamped here, so PrecDecValue cannot throw ArgumentOutOfRangeException.
            if (ret < 0)
                ret = 0;
            if (ret > 28)
                ret = 28;
            return ret;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Flaga anuluje pojedyncze wywołanie obłsugi zmiany tekstu w polu TextBox. Aby anulować obsługę należy
        /// ustawić właściwość na <b>true</b> i pamiętać aby natychmiast po metodzie <c>Text = ...;</c> powrócić wartość
        /// flagi na <b>false</b>.
        /// </summary>
        private bool m_ignoreTextChange;

        private Color m_mandatoryBkColor = Color.MistyRose;
        private Color m_errorBkColor = Color.LightPink;

        /// <summary>
        /// Właściwość zawierająca typ wartości kontrolki.       
        /// </summary>
        private ValueTypes m_valueType = ValueTypes.String;
        private object m_value;
        private int m_precision = 0;
        private PrecisionTypes m_precisionType;
        private decimal m_minValue = decimal.MinValue;
        private decimal m_maxValue = decimal.MaxValue;
        internal bool AutoCorrectMinMaxValue { get; set; } = true;
        private int m_toolTipDuration = 3000;
        private ToolTip m_toolTip;

        #endregion

        /// <summary>
        /// Kolor tła, gdy podświetlenie mandatory jest wyłączone
        /// </summary>
        private Color PureBkColor
        {
            get
            {
                // The read-only background follows ReadOnly at the moment of reading.
                // OnReadOnlyChanged reapplies it only when ReadOnly becomes true.
                return ReadOnly ? SystemColors.Control : SystemColors.Window;
            }
        }

        /// <summary>
        /// Konstruktor kontorlki.
        /// </summary>
        public LMTextBox()
        {
            this.TextChanged += new EventHandler(LMTextBox_TextChanged);
            this.Leave += new EventHandler(LMTextBox_Leave);
        }

        /// <summary>
        /// Funkcja jest wywoływana gdy kontorlka traci focus. Formatuje wartość w polu na zera po przcinku.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        void LMTextBox_Leave(object sender, EventArgs e)
        {
            // After a parse error the user's text is left untouched, so they can see and correct
            // it.
            if (FormatError)
            {
                return;
            }

            if (ValueType == ValueTypes.Decimal)
            {
                m_ignoreTextChange = true;
                // Leave always formats with "N" and the precision for the current PrecisionType,
                // while the Value setter uses the settings formats for Amount, Price, Invoice and
                // Sum. For example, 1234.5 with a precision of 2 becomes "1,234.50" in a culture
                // that uses commas for grouping.
                Text = PrecDecValue.ToString("N" + getPrecision().ToString());
                m_ignoreTextChange = false;
            }
            else if (ValueType == ValueTypes.Int)
            {
                m_ignoreTextChange = true;
                Text = ((int)Value).ToString();
                m_ignoreTextChange = false;
            }
        }

        /// <summary>
        /// Funkcja obsługująca zmianę tekstu w polu TextBox.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument zdarzenia.</param>
        void LMTextBox_TextChanged(object sender, EventArgs e)
        {
            // This skips reparsing when the Value setter or Leave writes Text itself.
            if (m_ignoreTextChange)
                return;

            // Flaga błedu formatowania jest skasowana na początku
            FormatError = false;

            if (ValueType == ValueTypes.Int)
            {
                int beforeParsing = 0;
                // AllowThousands alone permits no sign and no surrounding whitespace. An entry
                // such as "-5" fails, sets FormatError and leaves the value 0. An empty Text is
                // not an error and yields 0.
                if (!int.TryParse(Text, System.Globalization.NumberStyles.AllowThousands, null, out beforeParsing) &&
                    Text != "")
                {
                    FormatError = true;
                }

                // Clamping applies only to text the user types. The Value setter stores values
                // outside MinValue and MaxValue unchanged. With the decimal limits as defaults,
                // the int casts below succeed, because a parsed int can never exceed those bounds.
                if (AutoCorrectMinMaxValue)
                {
                    if (beforeParsing > this.MaxValue)
                        beforeParsing = (int)this.MaxValue;
                    if (beforeParsing < this.MinValue)
                        beforeParsing = (int)this.MinValue;
                }
                // m_value is updated even when parsing fails, in which case it is 0 (or the
                // clamped 0). A bad entry therefore reads as 0 and not as the previous value.
                m_value = beforeParsing;
            }
            else if (ValueType == ValueTypes.Decimal)
            {
                decimal beforeParsing = 0;
                // This parses with the current culture and the default Number style. An empty or
                // invalid entry becomes 0.
                if (!Decimal.TryParse(Text, out beforeParsing) &&
                    Text != "")
                {
                    FormatError = true;
                }

                if (AutoCorrectMinMaxValue)
                {
                    if (beforeParsing > this.MaxValue)
                        beforeParsing = this.MaxValue;
                    if (beforeParsing < this.MinValue)
                        beforeParsing = this.MinValue;
                }

                m_value = beforeParsing;
            }

            if(m_toolTip != null)
            {
                string tip = m_toolTip.GetToolTip(this);
                // The tooltip is shown to the right of the box (x = Width) on each text change,
                // for ToolTipDuration milliseconds.
                if (!Commons.Utils.Str.IsEmpty(tip))
                    m_toolTip.Show(tip, this, Width, 0, ToolTipDuration);
            }
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            // Leaving read-only does not restore the mandatory colour. Setting Mandatory or
            // FormatError again does.
            if (this.ReadOnly)
            {
                BackColor = PureBkColor;
            }
        }
    }

    /// <summary>
    /// MenuItem dla ToolStripa z dodanymi właściwościami.
    /// </summary>
    public class LMToolStripMenuItem : ToolStripMenuItem
    {
        #region Properties

        /// <summary>
        /// Skrócony tekst do wyświetlenia na podpisie.
        /// </summary>
        public string ShortText
        {
            get
            {
                return m_shortText;
            }
            set
            {
                m_shortText = value;
            }
        }

        #endregion

        #region Private members

        private string m_shortText;

        #endregion

        public LMToolStripMenuItem()
        {
        }
    }
}
