/*
 * Holds the settings of one notification (type, subject, recipients, body text and filters) as
 * get/set properties, and handles the comma-separated list of extra message-body fields kept in
 * MessageBodyFields. NotifyCustomFields lists the field keys and display names that may appear in
 * that list. MessageBodyContainsColumn and GetMessageBodyColumns both read the same
 * MessageBodyFields text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using magazyn.Logika.DAO;
using magazyn.Logika.Model.Notifications;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Managers;
using magazyn.Logika.Helpers;

using magazyn.Commons.Utils;

namespace magazyn.Logika.Notifications
{
	internal class Notification
	{
		private int m_ID;
		private NotifyTypes m_type;
		private string m_subject;
		private string m_recipients;
		private int m_warehouseID = -1;
        private string m_messageBody = "";
        private int m_docTypeInt = -1;
        private string m_itemGroup = "";

		private decimal m_decParam1 = decimal.MinusOne;

		private string m_name = "";
		private string m_limitItemColumn;
		private bool m_sendOnce = false;
		private string m_messageBodyFields = "";

		public int ID { get { return m_ID; } set { m_ID = value; } }

		public NotifyTypes Type { get { return m_type; } set { m_type = value; } }
		public string Subject { get { return m_subject; } set { m_subject = value; } }
		public string Recipients { get { return m_recipients; } set { m_recipients = value; } }
		public int WarehouseID { get { return m_warehouseID; } set { m_warehouseID = value; } }
		public string MessageBody { get { return m_messageBody; } set { m_messageBody = value; } }
		public int DocTypeInt { get { return m_docTypeInt; } set { m_docTypeInt = value; } }
		public string ItemGroup { get { return m_itemGroup; } set { m_itemGroup = value; } }

        public decimal DecParam1 { get { return m_decParam1; } set { m_decParam1 = value; } }

		public string Name { get { return m_name; } set { m_name = value; } }
		/// <summary>
		/// Wykorzystywane w przypadku powiadomienia, ktore powinno sprawdzac przekroczenia jakiejs 
		/// wartosci dla towarow z dodatkowych pol. Wport - nazwa kolumny dodatkowej. Czyli dla towarow
		/// gdzie col = val wyslij powiadomienie.
		/// </summary>
		public string LimitItemColumn { get { return m_limitItemColumn; } set { m_limitItemColumn = value; } }
		public bool SendOnce { get { return m_sendOnce; } set { m_sendOnce = value; } }

		public string MessageBodyFields { get { return m_messageBodyFields; } set { m_messageBodyFields = value; } }
		/// <summary>
		/// Each read builds a new dictionary and queries DedicatedColumnsDAO again. A dedicated
		/// column whose Column equals one of the fixed keys overwrites that entry's display name,
		/// because the indexer assigns rather than adds.
		/// </summary>
		public static Dictionary<string, string> NotifyCustomFields
		{
			get
			{
				Dictionary<string, string> res = new Dictionary<string, string>();
				res["KodKreskowy"] = T.R("Kod kreskowy");
				res["StanMinimalny"] = T.R("Stan minimalny");
				res["StanMaksymalny"] = T.R("Stan maksymalny");
				res["DefaultSupplier"] = T.R("Domyślny dostawca");
				res["ItemGroup"] = T.R("Grupa towarów");
				res["Planowane dostawy"] = T.R("Planowane dostawy");
				res["Dostępne - Kompletacje"] = T.R("Dostępne - Kompletacje");
				
				foreach (DedicatedColumn dc in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true))
				{
					res[dc.Column] = dc.Name;
				}
				return res;
			}
		}

		/// <summary>
		/// Sprawdza czy dla powiadomienia wskazano dodatkowa kolumne do wykorzystania w tresci maila
		/// </summary>
		public bool MessageBodyContainsColumn(string str)
		{
			// When Str.IsEmpty reports the list as empty, no column counts as selected.
			if (Str.IsEmpty(m_messageBodyFields))
				return false;
			// This is a substring test on the raw text, so a name that is only part of a longer
			// entry also counts, e.g. "Stan" within "StanMinimalny,ItemGroup".
			// GetMessageBodyColumns gives the exact entries.
			return m_messageBodyFields.Contains(str);
		}

		/// <summary>
		/// Przerabia string z tablicami dodatkowymi na kolekcje stringow
		/// </summary>
		/// <returns></returns>
		public List<string> GetMessageBodyColumns()
		{
			List<string> lista = new List<string>();
			if (!Str.IsEmpty(m_messageBodyFields))
			{
				// Empty pieces are dropped and each kept piece is trimmed, so "
				// KodKreskowy,,ItemGroup " yields KodKreskowy and ItemGroup.
				string[] tmp = m_messageBodyFields.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string t in tmp)
					lista.Add(t.Trim());
			}
			return lista;
		}
	}
}
