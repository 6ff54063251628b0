using System;
using System.Collections.Generic;

namespace magazyn.Plugins
{
    /// <summary>
    /// SelvaRio plugin descriptor: what the plugin manager reads from a plugin assembly.
    /// </summary>
    public interface ILMPluginDescriptor
    {
        /// <summary>
        /// Gets the plugin name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a list of plugin's actions.
        /// </summary>
        List<LMPluginAction> Actions { get; }
    }
}
