/*
 * Base window for the program's forms. It restores the window's saved size and position on Load
 * and saves them on FormClosing, unless SizePersistenceFlags is exactly SPF_IGNORE_ALL. It also
 * keeps centred windows inside the screen and appends shortcut text to DefaultButton and
 * DefaultButton2, which OnKeyDown clicks when the mapped key arrives. Other members validate bound
 * input controls, store per-form settings under keys built from the form's Name, and move a
 * control onto its own tab page and back. In the permissions editor, PreparePermissionsDesign
 * covers the form with a click-catching panel, each click toggles Enabled on the element under the
 * mouse, and GenerateFormPermissions collects the names of the disabled elements that
 * SetUpControlsForFormPermissions later disables again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Text.RegularExpressions;
using magazyn.Logika.Managers;
using System.Diagnostics;
using magazyn.Controls;
using magazyn.Controls.StatusStrips;
using System.Data.SqlClient;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Controls.DateSelectors.WeekBasedDateControl;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar;
using magazyn.HintTextBoxNS;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Permissions;
using magazyn.Logika.Binding;

namespace magazyn.Forms.Base
{
    public class SelvaRioForm : Form
    {
        #region FormsSettings persistence flags

        /// <summary>
        /// Bit flags tested with a bitwise AND when the saved size is applied, so height and width
        /// can be ignored separately or together (value 3).
        /// </summary>
        protected const int SPF_IGNORE_HEIGHT = 0x01;
        protected const int SPF_IGNORE_WIDTH = 0x02;
        /// <summary>
        /// Load and FormClosing compare against this value with != rather than a bit test, so only
        /// this exact value turns persistence off. Flags of 3 still load the saved position and
        /// still save on close.
        /// </summary>
        protected const int SPF_IGNORE_ALL = 0xffff;

        /// <summary>
        /// Starts at zero, so a derived form that never sets it gets full size and position
        /// persistence.
        /// </summary>
        private int m_sizePersistenceFlags;
        private Button m_defaultButton;
        /// <summary>
        /// Set once the base CreateHandle returns and never reset in this class, so it stays true
        /// for the life of the form.
        /// </summary>
        private bool m_isCreateHandleFinished;
        private bool m_blockDgcReloadOnSizeChanged;
        private bool m_isInitializationFinished;
        /// <summary>
        /// A single slot holding the parent of the most recently moved control.
        /// MoveControlToSeparateTab overwrites it, and UnTabControl puts the control back under
        /// whatever it holds.
        /// </summary>
        private Control m_oldControlParent;
        private TabControl m_tabControl;
        /// <summary>
        /// Marks that m_tabControl was built by MoveControlToSeparateTab around MainPanel, not
        /// supplied through TabCtrl. It decides whether UnTabControl tears the tab control down or
        /// only removes one page.
        /// </summary>
        private bool m_isTabTemporaryCreated;
        /// <summary>
        /// Form height taken just before the temporary tab control is built, so UnTabControl can
        /// grow the form back to it.
        /// </summary>
        private int m_formHeightBeforeTabbed;
        private Panel m_mainPanel;

        protected int SizePersistenceFlags
        {
            get { return m_sizePersistenceFlags; }
            set { m_sizePersistenceFlags = value; }
        }

        #endregion

        public SelvaRioForm()
            : base()
        {
            // Both handlers are attached in the constructor, so they run before any Load or
            // FormClosing handler a derived form attaches later in its own constructor.
            this.Load += new EventHandler(this.SelvaRioForm_Load);
            this.FormClosing += new FormClosingEventHandler(SelvaRioForm_FormClosing);
        }

        /// <summary>
        /// Raised only through the FireRefreshView overloads. Nothing happens when no form has
        /// subscribed.
        /// </summary>
        public event EventHandler<RefreshViewEventArgs> RefreshView;

        #region properties

        public string Language
        {
            get { return m_language; }
            set
            {
                m_language = value;
            }
        }
        private string m_language = T.PL;

        public Button DefaultButton
        {
            get { return m_defaultButton; }
            set { m_defaultButton = value; }
        }

        public Button DefaultButton2
        {
            get;
            set;
        }

        /// <summary>
        /// A get-only auto-property is never assigned here, so it stays null unless a derived form
        /// overrides it. When it is null, only the button text gets the shortcut postfix.
        /// </summary>
        protected virtual ToolTip ToolTipCtrl
        {
            get;
        }

        public bool IsCreateHandleFinished
        {
            get { return m_isCreateHandleFinished; }
        }

        public bool BlockDgcReloadOnSizeChanged
        {
            get { return m_blockDgcReloadOnSizeChanged; }
            set { m_blockDgcReloadOnSizeChanged = value; }
        }

        /// <summary>
        /// Flaga, że okno wykonało całą procedurę inicjalizacji (właściwości ustawione, dane pobrane itd). Używać po to by w obsługach zdarzeń wiedzieć, że
        /// nie wykonywuje się kod podczas inicjalizacji formy.
        /// </summary>
        protected bool IsInitializationFinished
        {
            get { return m_isInitializationFinished; }
            set { m_isInitializationFinished = value; }
        }

        protected bool IsPermissionsDesignMode
        {
            get;
            set;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Mozliwośc by wszystkie okna sie mogły zinterpretować, jakiś tam wyjątek podłapać itd w jednym miejscu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void OnSelvaRioException(object sender, SelvaRioExceptionEventArgs args)
        {
            //sprwadzanie czy wyjątek pochodzi z próby podwójnego pełnienia tej samej dedykowanej kolumny
            if (args.Exception == null)
                return;

            // Handles only SqlException. Any other exception leaves args untouched.
            if (args.Exception is SqlException)
            {
                SqlException ex = (SqlException)args.Exception;

                // For error 8156, the message is expected to hold the column name between its
                // first two single quotes, as in the sample message below.
                if (ex.Number == 8156)
                {
                    string columnName = "";
                    //"The column name '@1' specified in the column list is ambiguous."
                    if (ex.Message != null)
                    {
                        // Example: for "The column name 'Abc' specified..." the first quote is at
                        // index 16 and the second at 20, so Substring(17, 3) gives "Abc".
                        int i1 = ex.Message.IndexOf("'", 0);
                        int i2 = ex.Message.IndexOf("'", i1 + 1);

                        // The same name fills both @1 and @2 of the warning. After the warning,
                        // the settings dialog opens modally on its columns tab so the user can
                        // rename the column.
                        columnName = ex.Message.Substring(i1 + 1, i2 - i1 - 1);

                        MsgBox.ShowWarning("W tabeli występują dwie kolumny o nazwie '@1'. Proszę zmienić nazwę kolumny dedykowanej '@2' na inną nazwę.", columnName, columnName);

                        frmUstawienia fu = new frmUstawienia(false);

                        fu.ShowColumnsTab();

                        fu.ShowDialog();

                        // Serverd is set only in the two recognised cases. For any other exception
                        // it is left as the caller passed it.
                        args.Serverd = true;
                    }
                }
                else if (ex.Number == 207) //invalid column
                {
                    // The pattern matches an underscore, letters and "Temp", for example
                    // "_abcTemp". Only invalid-column errors whose message names such an
                    // identifier get the warning.
                    Regex re = new Regex(@"_[a-zA-Z]+Temp");

                    if (re.IsMatch(ex.Message))
                    {
                        MsgBox.ShowWarning("W trakcie edycji dokumentu zmienione zostały kolumny dedykowane. Proszę zamknąć i jeszcze raz otworzyć okno edycji dokumentu. Szczegóły błedu: @1.", ex.Message);

                        args.Serverd = true;
                    }
                }
            }
        }

        void SelvaRioForm_Load(object sender, EventArgs e)
        {
            // Settings are read per window and per user, keyed by Ustawienia.IdUzytkownika. A
            // failure anywhere in this block is only traced, so the form still opens with its
            // designer size and position.
            if (SizePersistenceFlags != SPF_IGNORE_ALL)
            {
                try
                {
                    FormSettings fs = FormSettingsDAO.Instance.GetSettings(this, Ustawienia.IdUzytkownika);
                    if (fs != null)
                    {
                        // StartPosition is switched to Manual before the branches. This means a
                        // saved maximized, minimized or fixed-dialog window also loses designer
                        // centring.
                        StartPosition = FormStartPosition.Manual;

                        if (fs.Size == FormSettings.MaximizedSize)
                        {
                            WindowState = FormWindowState.Maximized;
                        }
                        else if (fs.Size == FormSettings.MinimizedSize)
                        {
                            WindowState = FormWindowState.Minimized;
                        }
                        else
                        {
                            // A FixedDialog form keeps its designer size and location, so only
                            // resizable forms get the saved size and position.
                            if (this.FormBorderStyle != FormBorderStyle.FixedDialog)
                            {
                                //ustawianie wielkości okna
                                int formWidth = fs.Size.Width;
                                int formHeight = fs.Size.Height;

                                // Example: with SPF_IGNORE_HEIGHT, saved size 800x600 and current
                                // size 700x400, the form becomes 800x400.
                                if ((SizePersistenceFlags & SPF_IGNORE_HEIGHT) != 0)
                                {
                                    formHeight = Size.Height;
                                }
                                if ((SizePersistenceFlags & SPF_IGNORE_WIDTH) != 0)
                                {
                                    formWidth = Size.Width;
                                }

                                Size = new Size(formWidth, formHeight);

                                //ustawianie pozycji okna
                                Screen scr = Screen.PrimaryScreen;
                                // The main form's screen is used for non-MDI windows once the main
                                // form exists. Otherwise the primary screen is used. The clamping
                                // below uses the full screen Bounds, while KeepOnScreen uses
                                // WorkingArea.
                                if (Program.g_FormaGlowna != null && !IsMdiChild)
                                    scr = Screen.FromControl(Program.g_FormaGlowna);

                                int formX = fs.Location.X;
                                int formY = fs.Location.Y;

                                // The left and top checks run first and the right and bottom
                                // checks second, so the right and bottom checks win when both
                                // apply. Example: screen 0..1920, saved X 1500, width 800 gives
                                // 1500+800 > 1920, so X becomes 1120.
                                if (formX < scr.Bounds.Left)
                                {
                                    formX = scr.Bounds.Left;
                                }
                                if (formX + formWidth > scr.Bounds.Right)
                                {
                                    formX = scr.Bounds.Right - formWidth;
                                }
                                if (formY < scr.Bounds.Top)
                                {
                                    formY = scr.Bounds.Top;
                                }
                                if (formY + formHeight > scr.Bounds.Bottom)
                                {
                                    formY = scr.Bounds.Bottom - formHeight;
                                }

                                Location = new Point(formX, formY);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError("Nie udało się pobrać ustawień okna " + Name + ": " + ex);
                }
            }

            // Mono draws no text in a label less than a line high (an AutoSize label with a border is sized to a
            // line without the border, a label in a panel that doesn't scale keeps 13 px): such a label gets a line.
            foreach (Label label in FormUtils.FindControl<Label>(this))
            {
                // The height of one line of text in the label's font is measured here. Example: a
                // label 15 px high with a 13 px client area (2 px border), where a line is 15 px,
                // gets a minimum height of 15 - 13 + 15 = 17. Only the minimum height changes, and
                // labels with blank text are skipped.
                int line = TextRenderer.MeasureText("A", label.Font).Height;
                if (!string.IsNullOrWhiteSpace(label.Text) && label.ClientSize.Height < line)
                    label.MinimumSize = new Size(label.MinimumSize.Width, label.Height - label.ClientSize.Height + line);
            }

            // This runs at the end of Load, after a derived form has assigned its default buttons
            // in its constructor. Every call appends another postfix, so a button passed twice
            // shows the shortcut twice.
            UpdateShortcutPostfixForButton(DefaultButton, "EVENT.DefaultAction");
            UpdateShortcutPostfixForButton(DefaultButton2, "EVENT.DefaultAction2");
        }

        /// <summary>
        /// A centred window is kept inside the working area of its screen, as .NET keeps it; Mono centres it over
        /// its owner (after Load, in OnCreateControl) even where its top then lies above the screen.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            KeepOnScreen(this);
        }

        /// <summary>
        /// Moves a centred top-level form back inside the working area of its screen (called after the base OnCreateControl).
        /// </summary>
        public static void KeepOnScreen(Form form)
        {
            // Only centred top-level, non-MDI forms are moved. Manually positioned forms, such as
            // those restored from saved settings, are left where they are.
            if (form.TopLevel && !form.IsMdiChild
                && (form.StartPosition == FormStartPosition.CenterParent || form.StartPosition == FormStartPosition.CenterScreen))
            {
                Rectangle area = Screen.FromControl(form).WorkingArea;
                // Each coordinate is limited above by the far edge minus the form size, then
                // raised to at least the near edge. Example: working area 0..1040 and Top -50 with
                // Height 600 gives min(-50, 440) = -50, then max(0, -50) = 0. A form larger than
                // the area is aligned to its left or top edge.
                form.Location = new Point(Math.Max(area.Left, Math.Min(form.Left, area.Right - form.Width)),
                    Math.Max(area.Top, Math.Min(form.Top, area.Bottom - form.Height)));
            }
        }

        /// <summary>
        /// The shortcut comes from SelvaRioDAO for the given action name. Keys.None means no
        /// shortcut, and the button is left unchanged. Otherwise KeysConverter text such as " [F5]"
        /// is appended to a non-empty tooltip and to non-empty button text.
        /// </summary>
        protected void UpdateShortcutPostfixForButton(Button btn, string action)
        {
            if (btn != null)
            {
                Keys shortcutKey = SelvaRioDAO.Instance.GetShortcutForEvent(action);
                if (shortcutKey != Keys.None)
                {
                    KeysConverter kConverter = new KeysConverter();

                    // ToolTipCtrl is read each time through the getter, so an override that builds
                    // a new ToolTip per call would not keep the change.
                    if (ToolTipCtrl != null)
                    {
                        string tooTip = ToolTipCtrl.GetToolTip(btn);
                        if (!magazyn.Commons.Utils.Str.IsEmpty(tooTip))
                        {
                            ToolTipCtrl.SetToolTip(btn, tooTip + " [" + kConverter.ConvertToString(shortcutKey) + "]");
                        }
                    }

                    if (!magazyn.Commons.Utils.Str.IsEmpty(btn.Text))
                    {
                        btn.Text += " [" + kConverter.ConvertToString(shortcutKey) + "]";
                    }
                }
            }
        }

        /// <summary>
        /// Size and location are read by the FormSettings constructor from the closing form and
        /// saved for the current user. A failure is only traced, so closing is never blocked.
        /// </summary>
        void SelvaRioForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SizePersistenceFlags != SPF_IGNORE_ALL)
            {
                try
                {
                    FormSettings fs = new FormSettings(this);
                    FormSettingsDAO.Instance.SaveSettings(this, Ustawienia.IdUzytkownika, fs);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError("Nie udało się zapisać ustawień okna " + Name + ": " + ex);
                }
            }
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();

            // The flag is set only after the base call returns, so code running inside handle
            // creation still sees false.
            m_isCreateHandleFinished = true;
        }

        public bool ValidateControls()
        {
            return this.ValidateControls(null);
        }

        public bool ValidateControls(ErrorProvider errorP)
        {
            // Errors from the previous run are cleared first, so only the first failing control of
            // this run is marked.
            if (errorP != null)
                errorP.Clear();

            return ValidateControls(Controls, errorP);
        }

        /// <summary>
        /// Depth-first: a control's children are checked before the control itself, and the first
        /// failure returns false at once, so at most one error is set. Enabled and Visible in
        /// Windows Forms also reflect the parent chain, so controls inside hidden or disabled
        /// containers are skipped.
        /// </summary>
        public bool ValidateControls(Control.ControlCollection controls, ErrorProvider errorP)
        {
            foreach (Control ctrl in controls)
            {
                if (ctrl.Controls != null)
                {
                    if (ValidateControls(ctrl.Controls, errorP) == false)
                    {
                        return false;
                    }
                }

                // A control that is both LMBindable and LMTextBox gets both checks below, with the
                // mandatory check first.
                if (ctrl.Enabled && ctrl.Visible)
                {
                    if (ctrl is LMBindable)
                    {
                        LMBindable tb = ctrl as LMBindable;

                        if (tb.Mandatory)
                        {
                            // The comparison is with the exact empty string, so text made only of
                            // spaces passes the mandatory check.
                            if (ctrl.Text == "")
                            {
                                if (errorP != null)
                                    errorP.SetError(ctrl, "Pole nie może być puste");

                                return false;
                            }
                        }
                    }

                    // A format error is reported before any range check, so the min/max messages
                    // appear only for well-formed values.
                    if (ctrl is LMTextBox)
                    {
                        LMTextBox tb = ctrl as LMTextBox;

                        if (tb.FormatError)
                        {
                            if (errorP != null)
                                errorP.SetError(tb, "Niepoprawny format");

                            return false;
                        }

                        // The range is checked only for Decimal and Int value types, comparing
                        // DecValue with MinValue and then MaxValue. Example: MinValue 1 and
                        // DecValue 0 fail with the minimum message.
                        if (tb.ValueType == ValueTypes.Decimal || tb.ValueType == ValueTypes.Int)
                        {
                            if (tb.MinValue > tb.DecValue)
                            {
                                if (errorP != null)
                                    errorP.SetError(tb, "Wartość minimalna dla tego pola to: " + tb.MinValue);

                                return false;
                            }
                            else if (tb.MaxValue < tb.DecValue)
                            {
                                if (errorP != null)
                                    errorP.SetError(tb, "Wartość maksymalna dla tego pola to: " + tb.MaxValue);

                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Generuje event RefreshView. Jeżeli formatka nim jest zainteresowana to reaguje na niego (w tym przypadku formatka powinna
        /// nasłuchiwać na ten event).
        /// </summary>
        public void FireRefreshView()
        {
            // The parameterless overload always asks for RefreshViewModes.Force.
            if (RefreshView != null)
                RefreshView(this, new RefreshViewEventArgs(RefreshViewModes.Force));
        }

        /// <summary>
        /// Jak wyżej ale z przekazaniem trybu odświeżenia danych.
        /// </summary>
        public void FireRefreshView(RefreshViewModes mode)
        {
            if (RefreshView != null)
                RefreshView(this, new RefreshViewEventArgs(mode));
        }

        /// <summary>
        /// Zapisuje ustawienia dla formy. Takie ustawienia mogą być brane pod uwagę np. przy renderowaniu DGC.
        /// </summary>
        /// <param name="name">Nazwa ustawienia</param>
        /// <param name="value">Wartość ustawienia</param>
        public void SaveSetting(string name, bool value)
        {
            // A bool is stored as 1 or 0. LoadSettingBool treats only 1 as true, so a missing or
            // unparsable setting reads back as false.
            SaveSettingInt(name, (value ? 1 : 0));
        }

        /// <summary>
        /// Zapisuje ustawienia dla formy. Takie ustawienia mogą być brane pod uwagę np. przy renderowaniu DGC.
        /// </summary>
        /// <param name="name">Nazwa ustawienia</param>
        /// <param name="value">Wartość ustawienia</param>
        public void SaveSettingInt(string name, int value)
        {
            // The key is the form's Name plus the setting name, so two open instances of the same
            // form share one stored value.
            string fullName = GenerateSettingFullName(name);

            Ustawienia.ZapiszUstawienie(value + "", fullName);
        }

        /// <summary>
        /// Zapisuje ustawienia dla formy. Takie ustawienia mogą być brane pod uwagę np. przy renderowaniu DGC.
        /// </summary>
        /// <param name="name">Nazwa ustawienia</param>
        /// <param name="value">Wartość ustawienia</param>
        protected virtual void SaveSetting(string name, string value)
        {
            string fullName = GenerateSettingFullName(name);

            Ustawienia.ZapiszUstawienie(value, fullName);
        }

        /// <summary>
        /// Example: Name "frmMain" and setting "Widok" give "frmMain.Widok". Both saving and
        /// loading go through this method, so derived forms that override it change the key for all
        /// of them.
        /// </summary>
        protected virtual string GenerateSettingFullName(string settingName)
        {
            string fullName = this.Name + "." + settingName;

            // Any key over 100 characters throws, for saving and for loading alike.
            if (fullName.Length > 100)
                throw new Exception("To long setting name: " + fullName);

            return fullName;
        }

        /// <summary>
        /// Odczytuje ustawienia dla formy. Takie ustawienia mogą być używane np. przy renderowaniu DGC.
        /// </summary>
        /// <param name="name">Nazwa ustawienia</param>
        /// <returns>Wartość ustawienia</returns>
        public virtual int LoadSettingInt(string name)
        {
            int value;

            if (Int32.TryParse(Ustawienia.WczytajUstawienie(GenerateSettingFullName(name)), out value))
                return value;

            // -1 is returned when the stored text is missing or not an integer, so a stored -1
            // cannot be told apart from no value.
            return -1;
        }

        /// <summary>
        /// Odczytuje ustawienia dla formy. Takie ustawienia mogą być używane np. przy renderowaniu DGC.
        /// </summary>
        /// <param name="name">Nazwa ustawienia</param>
        /// <returns>Wartość ustawienia</returns>
        protected bool LoadSettingBool(string name)
        {
            return LoadSettingInt(name) == 1;
        }

        /// <summary>
        /// Odczytuje ustawienia dla formy. Takie ustawienia mogą być używane np. przy renderowaniu DGC.
        /// </summary>
        /// <param name="name">Nazwa ustawienia</param>
        /// <returns>Wartość ustawienia</returns>
        protected virtual string LoadSetting(string name)
        {
            return Ustawienia.WczytajUstawienie(GenerateSettingFullName(name));
        }

        #endregion

        #region protected methods

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The pressed key and its modifiers are combined into one Keys value and mapped to an
            // action name through ShrotcutsManager.
            string action = ShrotcutsManager.Instance.GetVariableNameForShortcut(e.KeyCode | e.Modifiers);

            // On a match the button is clicked and the method returns without calling the base, so
            // KeyDown handlers on the form do not see that key.
            if (action == "EVENT.DefaultAction" && this.m_defaultButton != null)
            {
                m_defaultButton.PerformClick();
                return;
            }
            if (action == "EVENT.DefaultAction2" && this.DefaultButton2 != null)
            {
                DefaultButton2.PerformClick();
                return;
            }

            // Any other key, or a matched action whose button is null, goes on to normal key
            // processing.
            base.OnKeyDown(e);
        }

        #endregion

        #region public virtual methods

        /// <summary>
        /// Wirtualna metoda zwracająca tytuł dla biezącego okna. Dzięki niej można nadpisać funkcjonalność zwracania tytułu dla konkretnej formy.
        /// </summary>
        /// <returns>Tytuł biezącej formy</returns>
        public virtual string GetPrintoutTitle()
        {
            return Text;
        }

        /// <summary>
        /// Wirtualna metoda zwracająca podtytuł dla biezącego okna. Dzięki niej można nadpisać funkcjonalność zwracania podtytułu dla konkretnej formy.
        /// </summary>
        /// <returns>Podtytuł biezącej formy</returns>
        public virtual string GetPrintoutSubitle()
        {
            // The subtitle is the form's Tag converted to text, or an empty string when Tag is
            // null.
            return Tag?.ToString() ?? "";
        }

        #endregion

        #region pickery

        /// <summary>
        /// When the week-based control is turned off in Ustawienia, nothing happens and the
        /// caller's variable passed by ref keeps its value. Otherwise a new picker takes the
        /// position, size, value, Tag and format of dtp and goes in beside it in the same parent,
        /// so dtp must already have a parent.
        /// </summary>
        protected void InitWeekBasedDateTimePicker(ref LMWeekBasedDateTimePicker wbdtp, DateTimePicker dtp)
        {
            if (Ustawienia.UseWeekBasedDateControl)
            {
                wbdtp = new LMWeekBasedDateTimePicker();
                wbdtp.Location = dtp.Location;
                wbdtp.Size = dtp.Size;
                wbdtp.Value = dtp.Value;
                wbdtp.Tag = dtp.Tag;
                wbdtp.CustomFormat = dtp.CustomFormat;

                // The old picker is hidden and its Tag cleared, so code that looks controls up by
                // Tag finds only the new one.
                dtp.Parent.Controls.Add(wbdtp);
                dtp.Visible = false;
                dtp.Tag = "";

                // The binding mode is moved rather than copied, so only the new picker takes part
                // in binding.
                if (dtp is LMDateTimePicker)
                {
                    wbdtp.BindingMode = ((LMDateTimePicker)dtp).BindingMode;

                    ((LMDateTimePicker)dtp).BindingMode = BindingModes.None;
                }
            }
        }

        /// <summary>
        /// Returns null for any control that is neither of the two picker types.
        /// </summary>
        protected DateTime? GetDatePickerLastValue(Control datePicker)
        {
            if (datePicker is LMDateTimePicker)
            {
                return ((LMDateTimePicker)datePicker).LastValue;
            }
            else if (datePicker is LMWeekBasedDateTimePicker)
            {
                return ((LMWeekBasedDateTimePicker)datePicker).LastValue;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region tabs

        public TabControl TabCtrl
        {
            get { return m_tabControl; }
            set { m_tabControl = value; }
        }

        public Panel MainPanel
        {
            get { return m_mainPanel; }
            set { m_mainPanel = value; }
        }

        /// <summary>
        /// Returns false without changes when the control has no parent. Otherwise the control is
        /// detached first, and its old parent is remembered for UnTabControl.
        /// </summary>
        internal bool MoveControlToSeparateTab(Control control, string tabTitle)
        {
            if (control.Parent == null)
                return false;

            m_oldControlParent = control.Parent;
            control.Parent.Controls.Remove(control);

            //wygenerować TabControl jeżeli go jeszcze nie ma oraz jeżeli jako MainPanel uzyto MainPanel na którym jest reszta formatki
            if (MainPanel != null)
            {
                // A temporary tab control is built when none is on the form yet and is then
                // reused. A tab control assigned through TabCtrl is reused, and only new pages are added to it.
                bool isNewTabControl = m_tabControl == null || (m_isTabTemporaryCreated && m_tabControl.Parent == null);
                if (isNewTabControl)
                {
                    m_tabControl = new TabControl();
                    m_isTabTemporaryCreated = true;
                }

                //jeżeli tabcontrol tymczasowy, to uzupełnij go kompletnym MainPanelem oraz przenieś całość na tabcontroll i podmień go na mainpanel
                if (isNewTabControl)
                {
                    // The height is taken before any change so that UnTabControl can restore it
                    // later. This branch runs only when the temporary tab control is built, so
                    // the value is kept while it stays on the form.
                    m_formHeightBeforeTabbed = Height;
                    m_tabControl.Size = MainPanel.Size;
                    m_tabControl.Location = MainPanel.Location;
                    m_tabControl.Anchor = MainPanel.Anchor;

                    Controls.Remove(MainPanel);

                    TabPage tp = new TabPage(Text);

                    tp.Controls.Add(MainPanel);

                    m_tabControl.TabPages.Add(tp);
                    Controls.Add(m_tabControl);

                    Rectangle tabRect = m_tabControl.GetTabRect(0);

                    // The form shrinks by the moved control's height and grows by one tab-strip
                    // row. Example: height 700, tab strip 22, control 250 gives 700 + 22 - 250 =
                    // 472.
                    Height = Height + tabRect.Height - control.Height;
                }

                // A new page is added on every call, including when a tab control supplied through
                // TabCtrl is reused.
                TabPage page = new TabPage(tabTitle);

                page.Controls.Add(control);

                m_tabControl.TabPages.Add(page);
            }

            return true;
        }

        /// <summary>
        /// Needs an earlier MoveControlToSeparateTab, an existing tab control and a parented
        /// control. Otherwise it returns false and nothing changes.
        /// </summary>
        internal bool UnTabControl(Control control)
        {
            if (m_oldControlParent == null || m_tabControl == null || control.Parent == null)
                return false;

            // The page is taken before the control is detached, because afterwards control.Parent
            // no longer points to it.
            TabPage oldTabPage = control.Parent as TabPage;

            control.Parent.Controls.Remove(control);
            m_oldControlParent.Controls.Add(control);

            //jeżeli tworzyliśmy dodatkowy tabcontrol to go w ogóle zabijamy i przywracamy w pierwotnym kształcie
            if (m_isTabTemporaryCreated)
            {
                // The tab control is removed from the form but kept in m_tabControl with no
                // parent. The next MoveControlToSeparateTab therefore counts it as new and
                // rebuilds it around MainPanel.
                MainPanel.Parent.Controls.Remove(MainPanel);

                Controls.Remove(m_tabControl);
                Controls.Add(MainPanel);

                // The height is only raised back to the stored value, never lowered, so a user who
                // enlarged the form meanwhile keeps the larger size.
                if (Height < m_formHeightBeforeTabbed)
                    Height = m_formHeightBeforeTabbed;
            }
            else
            {
                // Only the page that held the control is removed from a tab control supplied
                // through TabCtrl.
                m_tabControl.TabPages.Remove(oldTabPage);
            }

            return true;
        }

        /// <summary>
        /// Expects m_tabControl to be set. The first page whose controls, including nested ones,
        /// contain the control is selected, and if none does, the selection is unchanged.
        /// </summary>
        protected void SetActiveTabWithControl(Control control)
        {
            foreach (TabPage tabPage in m_tabControl.TabPages)
            {
                if (FormUtils.ContainsControl(control, tabPage.Controls))
                {
                    m_tabControl.SelectedTab = tabPage;
                    return;
                }
            }
        }

        #endregion

        #region permissions editor

        /// <summary>
        /// Must run before DoPermissionsDesign shows the form. Toolbars switch into design mode,
        /// and grids show the instruction text in place of rows.
        /// </summary>
        internal void PreparePermissionsDesign()
        {
            IsPermissionsDesignMode = true;
            
            FormUtils.FindControl<GridToolbarCtrl>(this).ForEach(t => { t.IsPermissionsDesignMode = true; });

            FormUtils.FindControl<DynamicGridCtrl>(this).ForEach(t => { t.NoRowsLabel = T.R("Zaznacz kontrolki które chcesz ukryć przed użytkownikiem."); });

            // The panel covers the whole client area from (0,0) and stays anchored on all sides,
            // so every click on the form lands on it. Its mouse coordinates therefore equal the
            // form's client coordinates.
            TransparentPanel permissionsDesignPanel = new TransparentPanel();
            
            permissionsDesignPanel.Name = "Transparent Panel";
            permissionsDesignPanel.Location = new Point(0, 0);
            permissionsDesignPanel.Size = this.ClientSize;
            permissionsDesignPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Alpha 25 of 255 gives a faint red tint that leaves the controls underneath readable.
            permissionsDesignPanel.BackColor = Color.FromArgb(25, Color.Red);
            this.Controls.Add(permissionsDesignPanel);
            // BringToFront puts the panel at the top of the z-order, above controls already on the
            // form, so it receives the clicks instead of them.
            permissionsDesignPanel.BringToFront();
            
            permissionsDesignPanel.MouseDown += new MouseEventHandler(PermissionsDesignPanel_MouseDown);
        }

        internal void DoPermissionsDesign()
        {
            ShowDialog();
        }

        /// <summary>
        /// Each click toggles Enabled on the element found under the mouse. A second click on the
        /// same element switches it back. The disabled state is what GenerateFormPermissions later
        /// reads.
        /// </summary>
        void PermissionsDesignPanel_MouseDown(object sender, MouseEventArgs e)
        {
            Component c = GetChildAtPointEx(e.Location);

            if (c == null)
                return;

            if (c is Control)
            {
                Control ctrl = c as Control;

                Console.WriteLine("Kontrolka: " + ctrl.Name + ": " + ctrl.Enabled + "->" + !ctrl.Enabled);

                ctrl.Enabled = !ctrl.Enabled;

                // Refresh is called so that a disabled UserControl repaints at once.
                if (ctrl is UserControl)
                {
                    //nie wiadomo oczemu, ale dgc nie chce się tak schować :|
                    ctrl.Refresh();
                }
            }
            else if (c is ToolStripItem)
            {
                ToolStripItem tsi = c as ToolStripItem;
                Console.WriteLine("Menu item: " + tsi.Name + ": " + tsi.Enabled + "->" + !tsi.Enabled);

                tsi.Enabled = !tsi.Enabled;
            }
        }

        private Component GetChildAtPointEx(Point pt)
        {
            // The panel sits at the form's client origin, so the form's PointToScreen turns the
            // click into screen coordinates for the hit test.
            return GetChildAtPointEx(PointToScreen(pt), Controls);
        }

        /// <summary>
        /// Elements are tested in collection order, and the first match wins. A listed control type
        /// is returned before its children are searched. Grids are skipped with their whole
        /// subtree, and toolbar items are searched after the toolbar's child controls.
        /// </summary>
        private Component GetChildAtPointEx(Point pt, Control.ControlCollection controls)
        {
            Component c = null;

            foreach (Control ctrl in controls)
            {
                if (ctrl is DynamicGridCtrl)
                {
                    continue;
                }

                // Bounds are relative to the parent, so they are converted with the parent's
                // RectangleToScreen before the screen point is tested.
                if (ctrl.Parent.RectangleToScreen(ctrl.Bounds).Contains(pt))
                {
                    if (ctrl is Button || ctrl is ComboBox || ctrl is CheckBox
                    || ctrl is PopupButton || ctrl is HintTextBox || ctrl is TextBox || ctrl is DateTimePicker  || ctrl is RichTextBox
                    || ctrl is Label || ctrl is StatusStrip)
                    {
                        return ctrl;
                    }
                }

                if (ctrl.Controls.Count > 0)
                {
                    c = GetChildAtPointEx(pt, ctrl.Controls);

                    if (c != null)
                        return c;
                }

                if (ctrl is GridToolbarCtrl)
                {
                    c = GetChildAtPointEx(pt, ((GridToolbarCtrl)ctrl).Items);

                    if (c != null)
                        return c;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Separators and hidden items are skipped. Each item's bounds are converted through its
        /// owning ToolStrip.
        /// </summary>
        private Component GetChildAtPointEx(Point pt, ToolStripItemCollection items)
        {
            foreach (ToolStripItem tsi in items)
            {
                if (tsi is ToolStripSeparator)
                    continue;

                if (!tsi.Visible)
                    continue;

                if (tsi.Owner.RectangleToScreen(tsi.Bounds).Contains(pt))
                {
                    return tsi;
                }
            }

            return null;
        }

        /// <summary>
        /// In design mode every command key is reported as handled, so menu shortcuts and other
        /// command keys do nothing while permissions are edited.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (IsPermissionsDesignMode)
            {
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// ControlCollection and ToolStripItemCollection both derive from
        /// ArrangedElementCollection, so one recursive walk covers controls and toolbar items. It
        /// visits the same element types the hit test can return, except that it lists
        /// DocStatusStrip where the hit test lists StatusStrip.
        /// </summary>
        private void IterateAndPerformPermissionsDataAction(System.Windows.Forms.Layout.ArrangedElementCollection elements, FormPermissionsData data, Action<object, FormPermissionsData> action)
        {
            foreach (object ctrl in elements)
            {
                if (ctrl is DynamicGridCtrl)
                {
                    continue;
                }

                // Toolbar items are visited in place of the toolbar itself. Items are not filtered
                // by Visible here, unlike in the hit test.
                if (ctrl is GridToolbarCtrl)
                {
                    IterateAndPerformPermissionsDataAction(((GridToolbarCtrl) ctrl).Items, data, action);
                    continue;
                }

                Control c = ctrl as Control;
                if (c != null)
                {
                    if (c is Button || c is ComboBox || c is CheckBox
                        || c is PopupButton || c is HintTextBox || c is TextBox || c is DateTimePicker || c is RichTextBox
                        || c is Label || c is DocStatusStrip)
                    {
                        action(c, data);
                    }

                    // The walk does not go into PopupButton and HintTextBox, so their inner parts
                    // never get their own entries.
                    if (c.Controls.Count > 0 && !(c is PopupButton) && !(c is HintTextBox))
                        IterateAndPerformPermissionsDataAction(c.Controls, data, action);

                    continue;
                }

                ToolStripItem tsi = ctrl as ToolStripItem;

                if (tsi != null)
                {
                    if (tsi is ToolStripSeparator)
                        continue;

                    action(tsi, data);
                    continue;
                }
            }
        }

        /// <summary>
        /// Collects the Name of every visited element that is disabled. Enabled in Windows Forms
        /// also reflects parents, so listed controls inside a disabled container are recorded too.
        /// </summary>
        internal FormPermissionsData GenerateFormPermissions()
        {
            FormPermissionsData data = new FormPermissionsData();

            IterateAndPerformPermissionsDataAction(Controls, data, (o, d) =>
            {
                Control ctrl = o as Control;
                if (ctrl != null)
                {
                    if (!ctrl.Enabled)
                        d.Add(ctrl.Name);
                }

                ToolStripItem tsi = o as ToolStripItem;
                if (tsi != null)
                {
                    if (tsi is ToolStripSeparator)
                        return;

                    if (!tsi.Enabled)
                        d.Add(tsi.Name);
                }                
            });

            return data;
        }

        /// <summary>
        /// Only disables elements whose Name is in data and never enables any. Matching is by name,
        /// so elements sharing a Name are all disabled together.
        /// </summary>
        internal void SetUpControlsForFormPermissions(FormPermissionsData data)
        {
            IterateAndPerformPermissionsDataAction(Controls, data, (o, d) =>
            {
                Control ctrl = o as Control;
                if (ctrl != null)
                {
                    if (data.Contains(ctrl.Name))
                    {
                        ctrl.Enabled = false;
                    }
                }

                ToolStripItem tsi = o as ToolStripItem;
                if (tsi != null)
                {
                    if (data.Contains(tsi.Name))
                    {
                        tsi.Enabled = false;
                    }
                }
            });
        }

        #endregion

        /// <summary>
        /// The ObjectDisposedException is traced and flushed, so the message is written out, and
        /// then rethrown, so the caller still gets it.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            try
            {
                base.OnMdiChildActivate(e);
            }
            catch (System.ObjectDisposedException ex)
            {
                Trace.TraceError("Złapałem wyjątek: [ObjectDisposedException] dla obiektu " + ex.ObjectName + ". Forma: " + Name);
                Trace.Flush();

                throw;
            }
        }

        /// <summary>
        /// Example: spanned control Left 10 and Right 300 with neighbour Left 250 gives Width 250 -
        /// 10 - 5 = 235. This leaves a 5 px gap. The width is changed only when the two controls
        /// overlap.
        /// </summary>
        protected void EnsureSpannedControlDontHideNeighbours(Control spannedControl, Control neighbour)
        {
            if (spannedControl.Right > neighbour.Left)
                spannedControl.Width = neighbour.Left - spannedControl.Left - 5;
        }
    }

    #region SelvaRioEvents

    public class RefreshViewEventArgs : EventArgs
    {
        private RefreshViewModes m_mode;

        /// <summary>
        /// The setter is public, so a RefreshView handler can change the mode on the shared args.
        /// </summary>
        public RefreshViewModes Mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }

        public RefreshViewEventArgs(RefreshViewModes mode)
        {
            m_mode = mode;
        }
    }
    #endregion
}
