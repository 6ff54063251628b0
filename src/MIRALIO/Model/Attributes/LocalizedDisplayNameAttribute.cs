/*
 * Gives a property a display name that is run through T.R and cached together with the value of
 * T.Language at that moment; each read of DisplayName compares T.Language with the cached value
 * and calls T.R again only when it differs.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace magazyn.MIRALIO.Model.Attributes
{
    /// <summary>
    /// Atrybut do oznaczenia właściwości spolszczanych (używane w property grid)
    /// </summary>
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private string m_originalName;
        private string m_translatedName;
        private string m_translationLanguage = T.Language;

        /// <summary>
        /// The name passed here is kept unchanged in m_originalName, so every later call to T.R
        /// starts from this text and never from an earlier result.
        /// </summary>
        public LocalizedDisplayNameAttribute(string name)
        {
            m_originalName = name;
            m_translatedName = T.R(m_originalName);
            m_translationLanguage = T.Language;
        }

        public override string DisplayName
        {
            get
            {
                //jesli język ulegl zmianie przetłumacz nazwę właśności jeszcze raz
                if (T.Language != m_translationLanguage)
                {
                    // The language is stored before T.R is called again, so the next read with the
                    // same language returns the cached name.
                    m_translationLanguage = T.Language;
                    m_translatedName = T.R(m_originalName);
                }

                return m_translatedName;
            }
        }
    }
}
