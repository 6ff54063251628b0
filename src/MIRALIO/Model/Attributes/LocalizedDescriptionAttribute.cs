using System.Resources;
using System.ComponentModel;

namespace magazyn.MIRALIO.Model.Attributes
{
	/// <summary>
	/// Tłumaczony opis - słownie
	/// </summary>
	public class LocalizedDescriptionAttribute:DescriptionAttribute
	{
		/// <summary>
		/// The untranslated text is kept so the description can be translated again after a
		/// language switch.
		/// </summary>
		private string m_originalDescription;
		private string m_translatedDescription;
		private string m_translationLanguage;
		/// <summary>
		/// Ustawia przetłumaczony opis
		/// </summary>
		/// <param name="description">Opis w języku podstawowym</param>
		public LocalizedDescriptionAttribute(string description)
		{
			m_originalDescription=description;
			m_translatedDescription=T.R(m_originalDescription);
			m_translationLanguage=T.Language;
		}
		/// <summary>
		/// Udostępnia właściwość Description
		/// </summary>
		public override string Description
		{
			get
			{
				// If the language has changed since the last translation, retranslate from the
				// stored original text so the description is never stale.
				if(T.Language!=m_translationLanguage)
				{
					m_translationLanguage=T.Language;
					m_translatedDescription=T.R(m_originalDescription);
				}
				return(m_translatedDescription);
			}
		}
	}
}
