/*
 * Describes one menu entry: its place in a tree through ID and ParentID, the form it opens, a
 * keyboard shortcut, a visibility flag, and string fields for a condition with values for the true
 * and false cases. The event constants are built from a common prefix, giving "EVENT.RefreshView",
 * "EVENT.DefaultAction" and "EVENT.DefaultAction2".
 */
using System.Windows.Forms;

namespace magazyn.Logika.Model
{
    public class MenuDataObject
    {
        /// <summary>
        /// Being const, the combined strings are fixed at compile time, and changing EventPrefix
        /// changes all three.
        /// </summary>
        public const string EventPrefix = "EVENT";
        public const string EventRefreshView = EventPrefix + ".RefreshView";
        public const string EventDefaultAction = EventPrefix + ".DefaultAction";
        public const string EventDefaultAction2 = EventPrefix + ".DefaultAction2";

        private int m_ID;
        private int m_parentID;
        private string m_name;
        private string m_formName;
        /// <summary>
        /// Variable, ValueIfTrue, ValueIfFalse and Condition are stored as plain strings; nothing
        /// in this class evaluates them.
        /// </summary>
        private string m_variable;
        private string m_valueIfTrue;
        private string m_valueIfFalse;
        private string m_condition;
        private bool m_visible;
        /// <summary>
        /// Key uses the Windows Forms Keys enum, so modifier flags such as Keys.Control can be
        /// combined with a key by bitwise OR.
        /// </summary>
        private Keys m_key;
        private MenuShortcutTypes m_shortcutType;

        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public int ParentID
        {
            get
            {
                return m_parentID;
            }
            set
            {
                m_parentID = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string FormName
        {
            get
            {
                return m_formName;
            }
            set
            {
                m_formName = value;
            }
        }

        public string Variable
        {
            get
            {
                return m_variable;
            }
            set
            {
                m_variable = value;
            }
        }

        public string ValueIfTrue
        {
            get
            {
                return m_valueIfTrue;
            }
            set
            {
                m_valueIfTrue = value;
            }
        }

        public string ValueIfFalse
        {
            get
            {
                return m_valueIfFalse;
            }
            set
            {
                m_valueIfFalse = value;
            }
        }

        public string Condition
        {
            get
            {
                return m_condition;
            }
            set
            {
                m_condition = value;
            }
        }

        public bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                m_visible = value;
            }
        }

        public Keys Key
        {
            get
            {
                return m_key;
            }
            set
            {
                m_key = value;
            }
        }

        public MenuShortcutTypes ShortcutType
        {
            get
            {
                return m_shortcutType;
            }
            set
            {
                m_shortcutType = value;
            }
        }

        /// <summary>
        /// Auto-property that starts false.
        /// </summary>
        public bool DedicatedFormPermissions { get; set; }

        /// <summary>
        /// Returns Name, so an entry without a name converts to null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
