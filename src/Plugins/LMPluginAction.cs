using System;

namespace magazyn.Plugins
{
    /// <summary>
    /// SelvaRio plugin action class. Some plugins might define more than a single action.
    /// </summary>
    public class LMPluginAction
    {
        /// <summary>
        /// Internal action ID. Every action has to have a unique ID.
        /// </summary>
        private int m_id;

        /// <summary>
        /// Gets or sets the internal action ID. Every action has to have a unique ID.
        /// </summary>
        public int Id
        {
            // The duplicate Id check exists only in LMPluginDescriptorBase.AddAction and covers
            // one descriptor's actions. This setter can change an Id after the action was added.
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Action name.
        /// </summary>
        private string m_name;

        /// <summary>
        /// Gets or sets the action name.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Action ID</param>
        /// <param name="name">Action name</param>
        public LMPluginAction(int id, string name)
        {
            // Both values are stored as given. Neither is validated, so a null name is accepted.
            m_id = id;
            m_name = name;
        }

        /// <summary>
        /// Perform the action.
        /// </summary>
        public virtual void Perform()
        {
        }
    }
}
