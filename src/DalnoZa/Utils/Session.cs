using magazyn.DalnoZa.Utils;

namespace magazyn.DalnoZa.Utils
{
	/// <summary>
	/// Dane sesji użytkownika: identyfikator, klucz i tryb klucza.
	/// </summary>
	public class Session
	{
		#region Public fields/properties

		public int UserID
		{
			get { return m_userID; }
			set { m_userID = value; }
		}

		public string Key
		{
			get { return m_key; }
			set { m_key = value; }
		}

		public SessionKeyModes KeyMode
		{
			get { return m_keyMode; }
			set { m_keyMode = value; }
		}

		#endregion Public fields/properties

		#region Private fields

		/// <summary>
		/// Captured from Ustawienia when the instance is created, not when UserID is read.
		/// </summary>
		private int m_userID = Ustawienia.IdUzytkownika;
		private string m_key = "key";
		/// <summary>
		/// Strong is the default mode unless the mode is passed to the constructor.
		/// </summary>
		private SessionKeyModes m_keyMode = SessionKeyModes.Strong;

		#endregion Private fields

		#region Constructor

		/// <summary>
		/// Domyślny konstruktor
		/// </summary>
		public Session() : base()
		{
		}

		/// <summary>
		/// Konstruktor domyślny ustawiający jedynie tryb klucza
		/// </summary>
		/// <param name="mode">Tryb klucza gwarantujący bezpieczeństwo ustalony w SessionKeyModes</param>
		public Session(SessionKeyModes mode) : base()
		{
			m_keyMode = mode;
		}

		#endregion Constructor
	}
}
