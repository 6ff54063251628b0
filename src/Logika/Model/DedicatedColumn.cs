using System;
using System.Data.Sql;
using System.Data.SqlClient;

namespace magazyn.Logika.Model
{
	/// <summary>
	/// Rodzaje dedykowanych kolumn; pasuje do czwartej kolumny tabeli
	/// </summary>
	public sealed class DedicatedColumnTypes
	{
		/// <summary>
		/// Tekst
		/// </summary>
		public const string String = "String";
		/// <summary>
		/// Odnośnik
		/// </summary>
		public const string Link = "Link";
		/// <summary>
		/// Liczba
		/// </summary>
		public const string Decimal = "Decimal";
		/// <summary>
		/// Lista wartości
		/// </summary>
		public const string Combo = "Combo";
		/// <summary>
		/// Data
		/// </summary>
		public const string Date = "Date";
		/// <summary>
		/// Czy tak czy nie
		/// </summary>
		public const string Bool = "Bool";
	}

	/// <summary>
	/// Kolumny łączące tabelę dedykowanych kolumn (DedicatedColumns) z tabelami, do których te kolumny dedykowane się
	/// odnoszą. Jeżeli kolumna dedykowana może odnosić się do wielu tabel, będzie ich miała wiele.
	/// </summary>
	public sealed class DedicatedColumnTables
	{
		/// <summary>
		/// Towar
		/// </summary>
		public const string Towar = "Towar";
		/// <summary>
		/// RuchMagazynowy
		/// </summary>
		public const string RuchMagazynowy = "RuchMagazynowy";
		/// <summary>
		/// Orders
		/// </summary>
		public const string Orders = "Orders";
		/// <summary>
		/// OrderLines
		/// </summary>
		public const string OrderLines = "OrderLines";
		/// <summary>
		/// Invoices
		/// </summary>
		public const string Invoices = "Invoices";
		/// <summary>
		/// InvoiceLines
		/// </summary>
		public const string InvoiceLines = "InvoiceLines";
		/// <summary>
		/// Kontrahent
		/// </summary>
		public const string Kontrahent = "Kontrahent";
	}

	/// <summary>
	/// Abstrakcja dedykowanej kolumny. Kolumna dedykowana umożliwia przechowanie wybranej wartości przy
	/// dowolnym rekordzie w magazynie, jak dowolnie zdefiniowana wcześniej.
	/// </summary>
	public class DedicatedColumn
	{
		/// <summary>
		/// Maksymalna długość nazwy kolumny
		/// </summary>
		public const int MaxNameLength=20;
		/// <summary>
		/// Name is not checked against MaxNameLength here; nothing in this class enforces that
		/// limit.
		/// </summary>
		private string m_name;
		private string m_table;
		private string m_column;
		private bool m_visible;
		private string m_type;
		private bool m_mandatory;
		private int m_sequence;
		/// <summary>
		/// Id dedykowanej kolumny, w bazie danych
		/// </summary>
		public int Id
		{
			get
			{
				return m_id;
			}
			set
			{
				m_id = value;
			}
		}
		/// <summary>
		/// Nazwa dedykowanej kolumny
		/// </summary>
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
		/// <summary>
		/// Nazwa tabeli w bazie danych magazyn, do której odnosi się kolumna dedykowana
		/// </summary>
		public string Table
		{
			get
			{
				return m_table;
			}
			set
			{
				m_table = value;
			}
		}
		/// <summary>
		/// Nazwa kolumny w bazie danych magazyn, do której odnosi się kolumna dedykowana
		/// </summary>
		public string Column
		{
			get
			{
				return m_column;
			}
			set
			{
				m_column = value;
			}
		}
		/// <summary>
		/// Czy dedykowana kolumna ma być widoczna w odpowiednim ekranie
		/// </summary>
		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				m_visible = value;
			}
		}
		/// <summary>
		/// Typ dedykowanej kolumny
		/// </summary>
		public string Type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}
		/// <summary>
		/// Typ dedykowanej kolumny - słownie
		/// </summary>
		public string TypeDescription
		{
			get
			{
				// Comparisons are exact and case-sensitive, so "bool" or "String " with a trailing
				// space are not recognised.
				if(m_type==DedicatedColumnTypes.Bool)
					return(T.R("Wartość Tak/Nie"));
				if(m_type==DedicatedColumnTypes.Combo)
					return(T.R("Pole rozwijane"));
				if(m_type==DedicatedColumnTypes.Date)
					return(T.R("Data"));
				if(m_type==DedicatedColumnTypes.Decimal)
					return(T.R("Liczba"));
				if(m_type==DedicatedColumnTypes.Link)
					return(T.R("Odnośnik"));
				if(m_type==DedicatedColumnTypes.String)
					return(T.R("Tekst"));
				// Any Type outside DedicatedColumnTypes, including null from the default
				// constructor, makes reading TypeDescription throw instead of returning a
				// fallback.
				throw(new Exception("nieznany typ kolumny dedykowanej: "+m_type));
			}
		}
		/// <summary>
		/// Czy dedykowana kolumna musi mieć wartość
		/// </summary>
		public bool Mandatory
		{
			get
			{
				return m_mandatory;
			}
			set
			{
				m_mandatory = value;
			}
		}
		/// <summary>
		/// Kolejność na ekranie.
		/// </summary>
		public int Sequence
		{
			get
			{
				return m_sequence;
			}
			set
			{
				m_sequence = value;
			}
		}
		/// <summary>
		/// -1 means the column has no database row yet; both constructors leave it at -1 until Id
		/// is assigned.
		/// </summary>
		int m_id=-1;
		/// <summary>
		/// Konstruktor domyślny
		/// </summary>
		public DedicatedColumn()
		{
		}
		/// <summary>
		/// Konstruktor dedykowanej kolumny
		/// </summary>
		/// <param name="name">Nazwa kolumny</param>
		/// <param name="column">Nazwa wewnętrzna kolumny, w tabeli w bazie danych</param>
		/// <param name="type">Typ dedykowanej kolumy; patrz DedicatedColumnTypes</param>
		public DedicatedColumn(string name, string column, string type)
		{
			// The type is stored as given without validation; a wrong value only surfaces later in
			// TypeDescription.
			m_type=type;
			m_column=column;
			m_name=name;
			// Set again so a column built from a name and type always counts as new, whatever the
			// field initialiser says.
			m_id=-1;
			// Only this constructor sets Visible to true; the parameterless one leaves it false,
			// along with Mandatory false and Sequence 0.
			m_visible=true;
		}
		/// <summary>
		/// Udostępnia ciąg ze stanem obiektu
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			// Concatenating with an empty string turns a null m_column into "" rather than null,
			// so ToString never returns null.
			return("")+m_column;
		}
	}
}
