/*
 * A DescriptionAttribute whose text is the result of T.R applied to the constructor's description,
 * cached together with the T.Language value that was current when the text was produced.
 */
using System.ComponentModel;

namespace magazyn.Commons.Attributes
{
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private string m_originalDescription;
        private string m_translatedDescription;
        private string m_translationLanguage;

        public LocalizedDescriptionAttribute(string description)
        {
            m_originalDescription = description;
            m_translatedDescription = T.R(m_originalDescription);
            m_translationLanguage = T.Language;
        }

        public override string Description
        {
            get
            {
                // The cached text is reused until T.Language no longer matches the stored value,
                // then recomputed once and cached again with the new value.
                if (T.Language != m_translationLanguage)
                {
                    m_translationLanguage = T.Language;
                    m_translatedDescription = T.R(m_originalDescription);
                }
                return m_translatedDescription;
            }
        }
    }
}
