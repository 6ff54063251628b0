using System;
using System.Collections.Generic;

namespace magazyn.Plugins
{
    /// <summary>
    /// SelvaRio plugin descriptor class.
    /// </summary>
    public class LMPluginDescriptorBase:ILMPluginDescriptor
    {
        /// <summary>
        /// Plugin name.
        /// </summary>
        private string m_name;

        /// <summary>
        /// Gets the plugin name.
        /// </summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// List of plugin's actions.
        /// </summary>
        private List<LMPluginAction> m_actions = new List<LMPluginAction>();

        /// <summary>
        /// Gets a list of plugin's action.
        /// </summary>
        public List<LMPluginAction> Actions
        {
            // The live list is returned, so callers can add to it directly and skip the duplicate
            // Id check done in AddAction.
            get { return m_actions; }
        }

        /// <summary>
        /// Constructor. Creates new plugin with the specified parameters.
        /// </summary>
        /// <param name="name">Plugin name</param>
        public LMPluginDescriptorBase(string name)
        {
            m_name = name;            
        }

        /// <summary>
        /// Add a new action to this plugin.
        /// </summary>
        /// <param name="action">Action to add</param>
        public void AddAction(LMPluginAction action)
        {
            // check if already exists
            foreach (LMPluginAction action1 in m_actions)
            {
                // Only Id is compared, so two actions may share a name. The scan is linear in the
                // number of actions.
                if (action1.Id == action.Id)
                {
                    // Thrown before Add, so on a duplicate the list is left unchanged.
                    throw new Exception("Action with ID " + action1.Id + " already exists.");
                }
            }

            // add
            m_actions.Add(action);
        }
    }
}
