/*
 * Holds a named parameter together with a list of its values.
 */
using System.Collections.Generic;

namespace magazyn.MIRALIO.Model.DAO
{
    /// <summary>
    /// Klasa do wymienienia zdefiniowanych nazw parametrów
    /// </summary>
    public class MIRALIOParameter
    {
        #region Private Fields

        private string m_name;
        private List<object> m_values;
        #endregion

        #region Public Properties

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

        public List<object> Values
        {
            get { return m_values; }
            set { m_values = value; }
        }
        #endregion
        /// <summary>
        /// The values are copied into a new List, so later changes to the source sequence don't
        /// reach this object, and a null sequence throws in the List constructor; the Values
        /// setter, by contrast, keeps whatever list it is given.
        /// </summary>
        public MIRALIOParameter(string name, IEnumerable<object> values)
        {
            m_name = name;
            m_values = new List<object>(values);
        }
    }
}
