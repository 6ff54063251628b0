/*
 * Drives a live Windows Forms form from test code by finding its controls by name and setting them
 * as a user would. Each public action first checks InvokeRequired. When it is called from another
 * thread, it re-invokes itself through a matching delegate so the work runs on the form's UI
 * thread. Controls are found by a recursive walk of the control tree that also collects toolbars,
 * so a button name not matched among ordinary controls is then looked up among toolbar buttons. A
 * button click can first start a watcher thread, which waits for a form of a given type to open
 * and hands it to a callback on that form's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn;
using magazyn.HintTextBoxNS;
using magazyn.GridToolbar;
using System.Diagnostics;
using System.Threading;

namespace magazyn.Tests.Base
{
    public class FormTester
    {
        /// <summary>
        /// The form under test; every lookup starts from its Controls, and every marshalled call
        /// goes through its Invoke.
        /// </summary>
        private Form m_form;
        /// <summary>
        /// Set only by the Load handler; the showing constructor loops until it becomes true.
        /// </summary>
        private bool m_formLoaded;

        /// <summary>
        /// With useShowMethod true, the form is shown non-modally and the constructor blocks until
        /// its Load event has run. With false, it behaves like the one-argument constructor.
        /// </summary>
        public FormTester(Form form, bool useShowMethod)
        {
            if (form == null)
            {
                throw new ArgumentException("Form cannot be null");
            }
            m_form = form;
            if (useShowMethod)
            {
                // Subscribed before Show so the Load event raised while showing is not missed.
                m_form.Load += new EventHandler(m_form_Load);
                m_form.Show();
                // DoEvents pumps this thread's message queue, which is where Load is dispatched,
                // so the loop ends only once the handler has set the flag.
                while (!m_formLoaded)
                {
                    Thread.Sleep(TestCase.DELAY);
                    Application.DoEvents();
                }
            }
        }

        void m_form_Load(object sender, EventArgs e)
        {
            m_formLoaded = true;
        }


        /// <summary>
        /// Wraps a form without showing it, for a form that is already displayed or that the caller
        /// shows.
        /// </summary>
        public FormTester(Form form)
        {
            if (form == null)
            {
                throw new ArgumentException("Form cannot be null");
            }
            m_form = form;
        }

        /// <summary>
        /// One signature shared by the click overloads, so ButtonClickD can re-invoke itself
        /// through Invoke.
        /// </summary>
        public delegate void ButtonClickDelegate(string name, bool wait, object watcher, object parameter);
        public delegate void FormOpenedCallback(Form form);
        public delegate void ParametrizedWatchDelegate(object param);
        public delegate void WatchDelegate();

        /// <summary>
        /// A plain click with no watcher thread.
        /// </summary>
        public void ButtonClick(string buttonName, bool wait)
        {
            ButtonClickW(buttonName, wait, null);
        }

        /// <summary>
        /// A click that also waits on a worker thread for a form of exactly formType to open, then
        /// passes that form to callback.
        /// </summary>
        public void ButtonClick(string buttonName, bool wait, FormOpenedCallback callback, Type formType)
        {
            ButtonClickD(buttonName, wait, callback, formType);
        }

        public void ButtonClickW(string buttonName, bool wait, WatchDelegate watcher)
        {
            ButtonClickD(buttonName, wait, watcher, null);
        }

        /// <summary>
        /// watcher is typed as object so one method serves both watcher kinds. A WatchDelegate runs
        /// as-is on a new thread, while a FormOpenedCallback needs parameter to be a Type. Any
        /// other watcher throws before the click happens.
        /// </summary>
        public void ButtonClickD(string buttonName, bool wait, object watcher, object parameter)
        {
            if (m_form.InvokeRequired)
            {
                m_form.Invoke(new ButtonClickDelegate(ButtonClickD), new object[] { buttonName, wait, watcher, parameter });
                return;
            }
            
            //najpierw szukanie w kontrolkach
            List<ToolStrip> toolbars = new List<ToolStrip>();
            // The same walk fills toolbars with each ToolStrip reached before a match, so a
            // toolbar lying after a matching control in the tree is not searched.
            Control btn = FindControlWithName(buttonName, m_form.Controls, ref toolbars);
            ToolStripButton tsb = null;
            // A control that matches the name but is not a Button is passed over in favour of a
            // toolbar button. If neither exists, an exception is thrown.
            if ((btn == null) || !(btn is Button))
            {
                tsb = FindButtonWithName(buttonName, toolbars);
                if (tsb == null)
                {
                    throw new Exception("W formie [" + m_form + "] brak jest kontrolki o nazwie [" + buttonName + "]");
                }
            }
            Button b = btn as Button;

            //uruchomienie obserwatora
            if (watcher != null)
            {
                // The watcher starts before the click because a click that opens a dialog with
                // ShowDialog does not return until the dialog closes, so the watcher must already
                // be running to act on it.
                if (watcher is WatchDelegate)
                {
                    Thread t = new Thread(new ThreadStart(((WatchDelegate)watcher).Invoke));
                    t.Start();
                }
                else if ((watcher is FormOpenedCallback) && (parameter is Type))
                {
                    Thread t = new Thread(new ParameterizedThreadStart(ButtonClickWatcher));
                    // Type and callback travel as one object because ParameterizedThreadStart
                    // takes a single argument.
                    KeyValuePair<Type, FormOpenedCallback> kvp = new KeyValuePair<Type, FormOpenedCallback>((Type)parameter, (FormOpenedCallback)watcher);
                    t.Start(kvp);
                }
                else
                {
                    throw new Exception("Nieobsługiwany typ metody obserwatora: " + watcher.GetType());
                }
            }
            
            if (b != null)
            {
                //wykonanie kliknięcia
                b.Focus();
                // A disabled button is enabled only for the click and then set back to its
                // previous state, so the test can click it either way.
                bool btnEnabled = b.Enabled;
                b.Enabled = true;
                b.PerformClick();
                b.Enabled = btnEnabled;
            }
            else
            {
                //przycisk.... na toolbarze...
                tsb.PerformClick();
            }

            // DoEvents processes the messages queued so far, once; it does not wait for work the
            // click started on other threads.
            if (wait)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs on a worker thread, polling Application.OpenForms every TestCase.DELAY until a form
        /// of exactly findType appears whose InvokeRequired is true; a subclass does not match. It
        /// ends without calling back if the tested form is disposed first. Mono lists a form in
        /// OpenForms before its handle exists, and IsHandleCreated is already true while CreateHandle
        /// runs, but InvokeRequired turns true on this thread only once CreateHandle has set the
        /// creator thread, so FormFound always hands the callback to the form's thread, which runs it
        /// when it next processes messages (for a dialog, in ShowDialog's loop, after Load).
        /// </summary>
        private void ButtonClickWatcher(object objParam)
        {
            KeyValuePair<Type, FormOpenedCallback> kvp = (KeyValuePair<Type, FormOpenedCallback>)objParam;
            Type findType = kvp.Key;
            FormOpenedCallback callback = kvp.Value;
            while (m_form.IsDisposed == false)
            {
                for (int fi = 0; fi < Application.OpenForms.Count; fi++)
                {
                    Form open = Application.OpenForms[fi];
                    if (open.GetType().Equals(findType) && open.InvokeRequired)
                    {
                        FormFound(callback, open);
                        return;
                    }
                }
                Thread.Sleep(TestCase.DELAY);
            }

        }

        /// <summary>
        /// Signature that lets FormFound re-invoke itself on the found form's thread.
        /// </summary>
        private delegate void FormFoundDelegate(FormOpenedCallback callback, Form frm);

        /// <summary>
        /// Called from the watcher thread. The first pass marshals to frm's thread, where the
        /// second pass sees InvokeRequired as false and runs the callback. Invoke blocks the
        /// watcher until the callback returns.
        /// </summary>
        private void FormFound(FormOpenedCallback callback, Form frm)
        {
            if (frm.InvokeRequired)
            {
                frm.Invoke(new FormFoundDelegate(FormFound), new object[] { callback, frm });
                return;
            }
            callback.Invoke(frm);
        }
        
        /// <summary>
        /// Clicks a toolbar button on the form's thread. Its object parameter matches
        /// ParameterizedThreadStart, which is also the delegate used to re-invoke it.
        /// </summary>
        private void TSBPerformClickSpawn(object objTSB)
        {
            if ((objTSB is ToolStripButton) == false)
            {
                throw new Exception("parametr funkcji TSBPerformClickSpawn nie jest typu ToolStripButton!");
            }
                //ponowne wywołanie w wątku tego samego formularza, ze sprawdzaniem InvokeRequired
            if (m_form.InvokeRequired)
            {
                m_form.Invoke(new ParameterizedThreadStart(TSBPerformClickSpawn), new object[] { objTSB });
                return;
            }
            ((ToolStripButton)objTSB).PerformClick();
        }

        public delegate void TxtTypeDelegate(string name, string text, bool wait);
        /// <summary>
        /// Sets Text directly, so TextChanged fires but no key events are raised.
        /// </summary>
        public void TextBoxType(string textBoxName, string text, bool wait)
        {
            if (m_form.InvokeRequired)
            {
                m_form.Invoke(new TxtTypeDelegate(TextBoxType), new object[] { textBoxName, text, wait });
                return;
            }
            Control textBox = FindControlWithName(textBoxName, m_form.Controls);
            if ((textBox == null) || !(textBox is TextBox))
            {
                throw new Exception("W formie [" + m_form + "] brak jest kontrolki o nazwie [" + textBoxName + "]");
            }
            // A disabled or read-only text box is skipped silently, leaving its text unchanged and
            // throwing nothing.
            if (!textBox.Enabled)
            {
                return;
            }
            if (((TextBox)textBox).ReadOnly)
            {
                return;
            }
            textBox.Focus();
            ((TextBox)textBox).Text = text;
            if (wait)
            {
                Application.DoEvents();
            }
        }

        public delegate void LormenexTypeDelegate(string name, int id, bool wait);
        /// <summary>
        /// Finds a HintTextBox by name and assigns id to its SelectedID. The Trace lines mark entry
        /// and exit in the trace output.
        /// </summary>
        public void LORMENEXType(string lormenexName, int id, bool wait)
        {
            if (m_form.InvokeRequired)
            {
                m_form.Invoke(new LormenexTypeDelegate(LORMENEXType), new object[] { lormenexName, id, wait });
                return;
            }
            Trace.WriteLine("lormenexType - start...");
            Control lormenexBox = FindControlWithName(lormenexName, m_form.Controls);
            if ((lormenexBox == null) || !(lormenexBox is HintTextBox))
            {
                throw new Exception("W formie [" + m_form + "] brak jest kontrolki o nazwie [" + lormenexName + "]");                
            }
            lormenexBox.Focus();

            ((HintTextBox)lormenexBox).SelectedID = id;

            if (wait)
            {
                Application.DoEvents();
            }
            Trace.WriteLine("lormenexType - end.");
        }

        public delegate void CheckBoxCheckDelegate(string chkName, bool check, bool wait);
        /// <summary>
        /// Unlike TextBoxType, this sets a disabled check box too.
        /// </summary>
        public void CheckBoxCheck(string chkName, bool check, bool wait)
        {
            if (m_form.InvokeRequired)
            {
                m_form.Invoke(new CheckBoxCheckDelegate(CheckBoxCheck), new object[] { chkName, check, wait });
                return;
            }
            Control chkBox = FindControlWithName(chkName, m_form.Controls);
            if ((chkBox == null) || !(chkBox is CheckBox))
            {
                throw new Exception("W formie [" + m_form + "] brak jest kontrolki o nazwie [" + chkName + "]");
            }
            chkBox.Focus();

            ((CheckBox)chkBox).Checked = check;


            if (wait)
            {
                Application.DoEvents();
            }
        }

        public delegate void ComboBoxSelectValueDelegate(string chkName, int val, bool wait);
        /// <summary>
        /// Sets SelectedValue, so the item chosen is the one whose value equals val, not the item
        /// at index val.
        /// </summary>
        public void ComboBoxSelectValue(string cmbName, int val, bool wait)
        {
            if (m_form.InvokeRequired)
            {
                m_form.Invoke(new ComboBoxSelectValueDelegate(ComboBoxSelectValue), new object[] { cmbName, val, wait });
                return;
            }
            Control cmbBox = FindControlWithName(cmbName, m_form.Controls);
            if ((cmbBox == null) || !(cmbBox is ComboBox))
            {
                throw new Exception("W formie [" + m_form + "] brak jest kontrolki o nazwie [" + cmbName + "]");
            }
            cmbBox.Focus();

            ((ComboBox)cmbBox).SelectedValue = val;


            if (wait)
            {
                Application.DoEvents();
            }
        }

        public delegate void NumericUpDownSetValueDelegate(string numName, decimal val, bool wait);
        /// <summary>
        /// The NumericUpDown Value setter throws ArgumentOutOfRangeException outside
        /// Minimum..Maximum, so val must lie in the control's range.
        /// </summary>
        public void NumericUpDownSetValue(string numName, decimal val, bool wait)
        {
            if (m_form.InvokeRequired)
            {
                m_form.Invoke(new NumericUpDownSetValueDelegate(NumericUpDownSetValue), new object[] { numName, val, wait });
                return;
            }
            Control numBox = FindControlWithName(numName, m_form.Controls);
            if ((numBox == null) || !(numBox is NumericUpDown))
            {
                throw new Exception("W formie [" + m_form + "] brak jest kontrolki NumericUpDown o nazwie [" + numName + "]");
            }
            numBox.Focus();

            ((NumericUpDown)numBox).Value = val;

            if (wait)
            {
                Application.DoEvents();
            }
        }

        public delegate void RadioButtonCheckDelegate(string rbName, bool check, bool wait);
        /// <summary>
        /// With the default AutoCheck, setting Checked to true also unchecks the other radio
        /// buttons in the same container.
        /// </summary>
        public void RadioButtonCheck(string rbName, bool check, bool wait)
        {
            if (m_form.InvokeRequired)
            {
                m_form.Invoke(new RadioButtonCheckDelegate(RadioButtonCheck), new object[] { rbName, check, wait });
                return;
            }
            Control rbBox = FindControlWithName(rbName, m_form.Controls);
            if ((rbBox == null) || !(rbBox is RadioButton))
            {
                throw new Exception("W formie [" + m_form + "] brak jest kontrolki Radio Button o nazwie [" + rbName + "]");
            }
            rbBox.Focus();

            ((RadioButton)rbBox).Checked = check;

            if (wait)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// This does not check InvokeRequired, so it must be called on srcList's UI thread. Only
        /// the first item whose Text equals sn (case-sensitive, culture-aware comparison) is
        /// selected. Items already selected stay selected, and no match leaves the list unchanged.
        /// </summary>
        public void SelectItemWithText(ListView srcList, string sn, bool wait)
        {
            foreach (ListViewItem lvi in srcList.Items)
            {
                if (String.Compare(lvi.Text, sn) == 0)
                {
                    lvi.Selected = true;
                    if (wait)
                    {
                        Application.DoEvents();
                    }
                    break;
                }
            }
        }
        

        /// <summary>
        /// Convenience overload that discards the toolbars it collects.
        /// </summary>
        public Control FindControlWithName(string name, Control.ControlCollection controls)
        {
            List<ToolStrip> toolbars = new List<ToolStrip>();
            return FindControlWithName(name, controls, ref toolbars);
        }

        /// <summary>
        /// Depth-first search in collection order. Names are compared after ClearName strips
        /// '&amp;', so an item named "&amp;Save" matches "Save". ToolStrip and GridToolbarCtrl
        /// items are recorded in toolbars without being descended into, and the first match ends
        /// the search.
        /// </summary>
        public Control FindControlWithName(string name, Control.ControlCollection controls, ref List<ToolStrip> toolbars)
        {
            foreach (Control item in controls)
            {
                if (ClearName(item.Name) == name)
                {
                    return item;
                }
                if ((item is GridToolbarCtrl) || (item is ToolStrip))
                {
                    toolbars.Add((ToolStrip)item);
                }
                else if ((item.Controls != null) && (item.Controls.Count != 0))
                {
                    Control result = FindControlWithName(name, item.Controls, ref toolbars);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        private ToolStripButton FindButtonWithName(string name, List<ToolStrip> toolbars)
        {
            // A null or empty list means no toolbar was seen, so there is nothing to search.
            if ((toolbars == null) || (toolbars.Count == 0))
            {
                return null;
            }
            string toolbarName = null;
            // A name of the form "toolbar.button" limits the search to that toolbar:
            // "tbMain.btnSave" looks for btnSave only in the ToolStrip named tbMain. More than one
            // dot throws, and ".btnSave" gives an empty toolbar name, so all toolbars are
            // searched.
            if (name.Contains("."))
            {
                        //przekazany TB
                string[] tbArr = name.Split('.');
                if (tbArr.Length != 2)
                {
                    throw new Exception("Obsługiwane są tylko pojedyncze przedrostki");
                }
                name = tbArr[1];
                toolbarName = tbArr[0];
            }
            foreach (ToolStrip ts in toolbars)
            {
                if(!string.IsNullOrEmpty(toolbarName) && (toolbarName!=ts.Name))
                {
                    continue;   //nie szukana nazwa toolbara
                }
                // Only a toolbar's top-level items are checked, not items inside drop-downs.
                foreach (ToolStripItem item in ts.Items)
                {
                    if ((item is ToolStripButton) && (ClearName(item.Name) == name))
                    {
                        return (ToolStripButton)item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes every '&amp;' from a name, so "&amp;Ok" becomes "Ok"; null passes through as
        /// null.
        /// </summary>
        private string ClearName(string name)
        {
            if (name == null)
            {
                return null;
            }
            return name.Replace("&", "");
        }
    }
}
