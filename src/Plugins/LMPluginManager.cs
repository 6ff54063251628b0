using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Security.Policy;
using System.Security;
using System.Security.Permissions;
using System.Data.SqlClient;
using magazyn.Logika;
using magazyn.Logika.Exceptions;
using magazyn.Commons.Utils;
using magazyn.Logika.DbUtils;

namespace magazyn.Plugins
{
    /// <summary>
    /// Provides access to plugins.
    /// </summary>
    internal class LMPluginManager
    {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static LMPluginManager m_instance;

        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static LMPluginManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new LMPluginManager();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Private constructor, nobody is allowed to create an instance of this here singleton.
        /// </summary>
        private LMPluginManager()
        { }

        /// <summary>
        /// Add new plugin to the current catalogue.
        /// </summary>
        /// <param name="path">Path of the plugin to add</param>
        internal void AddPlugin(string path)
        {
            // The whole assembly file is stored as @Data. The name and version come from loading
            // the same path in a temporary domain below.
            byte[] bytes = FileUtils.ToBinary(path);
            LMPlugin plugin = LoadPlugin(path);

            SqlParameter[] parameters = 
            {
                new SqlParameter("@Name", plugin.Name),
                new SqlParameter("@Ver", plugin.Version),
                new SqlParameter("@Data", bytes)
            };

            // -1 from SqlInt signals failure, and the reason is taken from db.LastError.
            int id = db.SqlInt("Plugins.Insert.sql", parameters);
            if (id == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Delete existing plugin from the current catalogue.
        /// </summary>
        /// <param name="pluginID">Plugin ID</param>
        internal void DeletePlugin(int pluginID)
        {
            SqlParameter[] parameters = { new SqlParameter("@ID", pluginID) };
            // A false result means the delete failed. Deleting an ID that has no row is not
            // distinguished here.
            bool ret = db.SqlNonQuery("Plugins.Delete.sql", parameters);
            if (!ret)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Load an assembly and retrieves basic information about it's plugin.
        /// </summary>
        /// <param name="path">Path of the plugin</param>
        /// <returns>Plugin</returns>
        internal LMPlugin LoadPlugin(string path)
        {
            AppDomain appDomain = null;
            try
            {
                PermissionSet pSet = new PermissionSet(PermissionState.Unrestricted);
                AppDomainSetup appSetup = new AppDomainSetup();
                appSetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
                // A separate domain is used so the assembly can be unloaded again in the finally
                // block. The base directory is the host's own, so the host's assemblies can be
                // resolved there.
                appDomain = AppDomain.CreateDomain("tmp", AppDomain.CurrentDomain.Evidence, appSetup, pSet);

                PluginNameReader reader = (PluginNameReader)appDomain.CreateInstanceAndUnwrap(
                    typeof(PluginNameReader).Assembly.FullName, typeof(PluginNameReader).FullName);
                string pluginName = reader.ReadName(path);
                if (pluginName != null)
                {
                    LMPlugin resultPlugin = new LMPlugin() { Name = pluginName };
                    resultPlugin.Version = "1.0.0.0";
                    resultPlugin.Path = path;
                    return resultPlugin;
                }
            }
            finally
            {
                // Runs on every exit, including the early return and exceptions, so the temporary
                // domain is always unloaded.
                if (appDomain != null)
                {
                    AppDomain.Unload(appDomain);
                }
            }

            // Null means the assembly contains no descriptor type.
            return null;
        }

        /// <summary>
        /// Loads a plugin assembly inside the domain it is created in and reads the descriptor name.
        /// </summary>
        private class PluginNameReader : MarshalByRefObject
        {
            public string ReadName(string path)
            {
                AssemblyName assemblyName = new AssemblyName();
                // With CodeBase set, the load goes by file path rather than by display name.
                assemblyName.CodeBase = path;

                Assembly assembly = Assembly.Load(assemblyName);
                foreach (Type type in assembly.GetTypes())
                {
                    // Only strict subclasses match, so LMPluginDescriptorBase itself is skipped.
                    // The first matching type wins and any others are ignored.
                    if (type.IsSubclassOf(typeof(LMPluginDescriptorBase)))
                    {
                        // The descriptor type needs a public parameterless constructor, otherwise
                        // CreateInstance throws.
                        ILMPluginDescriptor plDesc = (ILMPluginDescriptor)Activator.CreateInstance(type);
                        object[] attr = assembly.GetCustomAttributes(typeof(AssemblyVersionAttribute), true);
                        return plDesc.Name;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Find the first plugin that has a specified plugin name.
        /// </summary>
        /// <param name="name">Plugin name</param>
        /// <returns>Plugin</returns>
        internal LMPlugin FindPlugin(string name)
        {
            // Only the first row is used when several plugins share the name.
            using (dbReader dr = new dbReader("Plugins.SelectForName.sql", new SqlParameter[] { new SqlParameter("@Name", name) }))
            {
                if (dr.Read())
                {
                    return new LMPlugin() { Name = dr.Column("Name"), Version = dr.Column("Version") };
                }
            }

            return null;
        }
    }
}
