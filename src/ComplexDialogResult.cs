/*
 * Holds what a dialog returned: the button result, whether the user asked to remember the choice,
 * and the checked state of named check boxes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn
{
    public class ComplexDialogResult
    {
        public DialogResult DialogResult
        {
            get { return m_dialogResult; }
            set { m_dialogResult = value; }
        }
        public bool RememberChoice
        {
            get { return m_rememberChoice; }
            set { m_rememberChoice = value; }
        }
        public Dictionary<string, bool> CheckBoxesResults
        {
            get { return m_checkBoxesResults; }
            set { m_checkBoxesResults = value; }
        }

        private bool m_rememberChoice;
        private DialogResult m_dialogResult;
        /// <summary>
        /// Starts empty so IsChecked can be called before any check box state is added.
        /// </summary>
        private Dictionary<string, bool> m_checkBoxesResults = new Dictionary<string, bool>();

        private ComplexDialogResult()
        {
        }
        public ComplexDialogResult(DialogResult res, bool rememberChoice)
        {
            m_rememberChoice = rememberChoice;
            m_dialogResult = res;
        }

        /// <summary>
        /// An unknown name counts as unchecked, so {"save": true} gives false for "print".
        /// </summary>
        public bool IsChecked(string name)
        {
            return m_checkBoxesResults.ContainsKey(name)
                && m_checkBoxesResults[name];
        }

        /// <summary>
        /// Uses the private constructor, so the result is DialogResult.None and nothing is
        /// remembered.
        /// </summary>
        public static ComplexDialogResult Empty = new ComplexDialogResult();
    }
}
