/*
 * Builds a JPK VAT register and declaration from invoices and writes the result as an XML file.
 * AddInvoice sends each invoice to a purchase or sales routine by its type. That routine builds a
 * row from the factory, fills its fields mostly by property name through reflection, and appends
 * it to m_buyRows or m_sellRows. Each added row also raises the running tax sums and adds its K_
 * columns to m_declFieldsMap. Subclasses turn this shared state into the document through
 * PrepareEwidencja, PrepareDeclaration and PrepareNaglowek. SaveJPK calls only PrepareEwidencja,
 * so every AddInvoice call has to come before it.
 */
using magazyn.Commons.Utils;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Model.Vat;
using magazyn.Logika.JPK.Model.Vat.Base;
using magazyn.Logika.JPK.Model.Vat.Commons;
using magazyn.Logika.JPK.Utils;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents.Invoices;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace magazyn.Logika.JPK.Builders.Vat
{
	internal class JPKVatBuilderBase : JPKInvoicesBuilderBase
	{
		#region Types

		/// <summary>
		/// Holds two flags read from the invoice query row through SetFieldValue, and picks the
		/// DokumentZakupu value of a purchase row.
		/// </summary>
		public class PurchasePriceDocType
		{
			private bool m_VAT_RR;
			private bool m_MK;

			public bool VAT_RR
			{
				get { return m_VAT_RR; }
				set { m_VAT_RR = value; }
			}

			public bool MK
			{
				get { return m_MK; }
				set { m_MK = value; }
			}
		}

		#endregion

		#region Fields
		
		/// <summary>
		/// Target document, passed in by the constructor; derived builders read it through their
		/// own typed Jpk property.
		/// </summary>
		IJPK m_jpk;

		/// <summary>
		/// Rows stay in the order they were added, and each list's current count gives the next row
		/// its 1-based Lp number.
		/// </summary>
		protected List<IJPKEwidencjaSprzedazWiersz> m_sellRows = new List<IJPKEwidencjaSprzedazWiersz>();
		protected List<IJPKEwidencjaZakupWiersz> m_buyRows = new List<IJPKEwidencjaZakupWiersz>();

		/// <summary>
		/// The key is the number after "K_" and the value is that column's sum over all rows
		/// counted so far; purchases add keys 40–47 and sales add keys 10–36.
		/// </summary>
		protected Dictionary<int, decimal> m_declFieldsMap = new Dictionary<int, decimal>();

		protected decimal m_sellTaxSum;
		protected decimal m_buyTaxSum;

		protected DateTime m_date;

		JpkVatFactory m_factory;
		/// <summary>
		/// This column name is pasted into SQL text; GetInvoiceGTU ignores it when it is null or
		/// has characters other than word characters and spaces.
		/// </summary>
		string m_gtuColumn; 
		
		#endregion

		#region Properties

		protected IJPK Jpk
		{
			get { return m_jpk; }
		}

		public string GtuColumn 
		{ 
			get { return m_gtuColumn; } 
			set { m_gtuColumn = value; } 
		}

		#endregion

		#region Io

		public JPKVatBuilderBase(IJPK jpk, IEnumerable<MappingItem> mapping, DateTime date)
		{
			m_jpk = jpk;
			Mapping = mapping;
			m_date = date;
			// The factory is built from the report date, and every row comes from it.
			m_factory = new JpkVatFactory(m_date);
		}

		/// <summary>
		/// The order of calls sets the Lp numbering, because each routine numbers its row from the
		/// list count before appending it.
		/// </summary>
		public void AddInvoice(Invoice invoice)
		{
			if (invoice.Type.IsSalesRecord())
				AddSellInvoice(invoice);
			else
				AddPurchaseInvoice(invoice);
		}

		void AddPurchaseInvoice(Invoice invoice)
		{
			IJPKEwidencjaZakupWiersz buyRow = m_factory.CreateJPKEwidencjaZakupWiersz();

			// A missing contractor throws; when VatPayer is not -1, the row takes the name and NIP
			// of that other contractor instead.
			var Contractor = ContractorDAO.Instance.GetContractor(invoice.ContractorID);
			if (Contractor == null)
				throw new Exception("Brak kontrahenta dla faktury: " + invoice.Number);
			if (Contractor.VatPayer != -1)
			{
				Contractor = ContractorDAO.Instance.GetContractor(Contractor.VatPayer);
			}

			// The first purchase gets "1" because the list is still empty.
			buyRow.LpZakupu = (m_buyRows.Count + 1).ToString();
			buyRow.NazwaDostawcy = Contractor.Name;
			// A contractor without a NIP gets "BRAK" and no country code; otherwise a missing
			// country code becomes "PL".
			if (Str.IsEmpty(Contractor.Nip))
				SetPropertyValue(buyRow, "NrDostawcy", "BRAK");
			else
			{
				SetPropertyValue(buyRow, "NrDostawcy", Contractor.Nip);
				string countryCode = CountryDAO.Instance.GetCode(Contractor.CountryID);
				if (Str.IsEmpty(countryCode))
					countryCode = "PL";
				SetPropertyValue(buyRow, "KodKrajuNadaniaTIN", countryCode);
			}
			SetPropertyValue(buyRow, "DataZakupu", invoice.Date);
			SetPropertyValue(buyRow, "DataWplywu", invoice.IssuedDate);
			SetPropertyValue(buyRow, "DowodZakupu", invoice.Number);
			SetPropertyValue(buyRow, "DataWplywuSpecified", true);
			SetPropertyValueDec(buyRow, "K_42", Dao.GetNetValue(invoice.ID, false, true));
			SetPropertyValueDec(buyRow, "K_43", Dao.GetVatValue(invoice.ID, false, true));

            // Only the first result row is read; if the query returns nothing, IMP, MPP and the
            // document type keep their defaults.
            using (var c = new dbReader("JPK.VAT.Invoice.sql", new SqlParameter("@InvoiceID", invoice.ID)))
                if (c.Read())
				{
					SetFieldValue(buyRow, "IMP", c, true);
					SetFieldValue(buyRow, "MPP", c, true);

					PurchasePriceDocType o = new PurchasePriceDocType();
					SetFieldValue(o, "VAT_RR", c, true);
					SetFieldValue(o, "MK", c, true);
					// MK is checked first, so it wins when both flags are set; with neither flag
					// set, DokumentZakupuSpecified stays unset.
					if (o.MK)
					{
						SetPropertyValue(buyRow, "DokumentZakupu", TDowoduZakupu.MK);
						SetPropertyValue(buyRow, "DokumentZakupuSpecified", true);
					}
					else if (o.VAT_RR)
					{
						SetPropertyValue(buyRow, "DokumentZakupu", TDowoduZakupu.VAT_RR);
						SetPropertyValue(buyRow, "DokumentZakupuSpecified", true);
					}
				}

			m_buyRows.Add(buyRow);

			// Purchase columns K_40 to K_47 that the row type lacks or leaves null are skipped.
			FillDeclarationMap(buyRow, 40, 47);
			m_buyTaxSum += buyRow.K_41 + buyRow.K_43 + buyRow.K_44 + buyRow.K_45 + buyRow.K_46 + buyRow.K_47;
		}

		void AddSellInvoice(Invoice invoice)
		{
			IJPKEwidencjaSprzedazWiersz sellRow = m_factory.CreateJPKEwidencjaSprzedazWiersz();

			// This hook runs before any standard field is set, so a later assignment in this
			// method overrides anything the hook sets on the same property.
			FillJPKEwidencjaSprzedazWiersz(invoice, sellRow);
			     
			var Contractor = ContractorDAO.Instance.GetContractor(invoice.ContractorID);
			if (Contractor == null)
				throw new Exception("Brak kontrahenta dla faktury: " + invoice.Number);
			if (Contractor.VatPayer != -1)
			{
				Contractor = ContractorDAO.Instance.GetContractor(Contractor.VatPayer);
			}

			SetPropertyValue(sellRow, "LpSprzedazy", (m_sellRows.Count + 1).ToString());
			SetPropertyValue(sellRow, "DataSprzedazy", invoice.Date);
			SetPropertyValue(sellRow, "DataWystawienia", invoice.IssuedDate);
			SetPropertyValue(sellRow, "DowodSprzedazy", invoice.Number);
			SetPropertyValue(sellRow, "DataSprzedazySpecified", true);
			SetPropertyValue(sellRow, "NazwaKontrahenta", Contractor.Name);
			if (Str.IsEmpty(Contractor.Nip))
				SetPropertyValue(sellRow, "NrKontrahenta", "BRAK");
			else
			{
				SetPropertyValue(sellRow, "NrKontrahenta", Contractor.Nip);
				string countryCode = CountryDAO.Instance.GetCode(Contractor.CountryID);
				if (Str.IsEmpty(countryCode))
					countryCode = "PL";
				SetPropertyValue(sellRow, "KodKrajuNadaniaTIN", countryCode);
			}
			
			// An invoice with a related receipt becomes an FP row; it is still listed and
			// numbered, but it stays out of the tax sum and the declaration map.
			if (Dao.FindRelatedDocument(invoice.ID, invoice.Type, RRM.Paragon) != -1)
			{
				SetPropertyValue(sellRow, "TypDokumentu", TDowoduSprzedazy.FP);
				SetPropertyValue(sellRow, "TypDokumentuSpecified", true);
			}

			using (var reader = new dbReader("JPK.VAT.Invoice.sql", new SqlParameter("@InvoiceID", invoice.ID)))
				if (reader.Read())
				{
					// The names come from the virtual list, so each version reads only the
					// procedure flags its row type knows.
					foreach (string fieldName in GetInvoiceProcedureFields())
						SetFieldValue(sellRow, fieldName, reader, true);
				}

			// Each number maps to a two-digit property, for example 5 to GTU_05, which is set to 1
			// along with its Specified flag; numbers with no such property are skipped.
			foreach (int nr in GetInvoiceGTU(invoice))
			{
				Type tr = sellRow.GetType();
				PropertyInfo pi = tr.GetProperty(string.Format("GTU_{0:00}", nr));
				if (pi != null)
				{
					pi.SetValue(sellRow, Convert.ChangeType(1, pi.PropertyType), null);
					pi = tr.GetProperty(string.Format("GTU_{0:00}Specified", nr));
					if (pi != null)
						pi.SetValue(sellRow, true, null);
				}
			}

			// Outside advance invoices, all three fractions stay 1, so full values are reported.
			decimal dg = 1;
			decimal df = dg;
			decimal dt = dg;

			// For an advance, dg is the difference gross over the absolute gross, so 300 over 1000
			// gives 0.3; InvoiceHelper then derives the tax fraction dt and net fraction df, and a
			// zero absolute gross throws DivideByZeroException.
			if (DocHlpr.IsAdvance(invoice.Type))
			{
				decimal absValue = Dao.GetGrossValue(invoice.ID, InvoiceValueTypes.Absolut, false);
				dg = Dao.GetGrossValue(invoice.ID, InvoiceValueTypes.Diff, false) / absValue;
				InvoiceHelper.CalculateAdvanceFractions(invoice, dg, ref dt, ref df);
			}

			// Net values are scaled by df and VAT by dt; rates 7 and 8 share K_17 and K_18, and
			// rates 22 and 23 share K_19 and K_20.
			sellRow.K_10 = NetValueForRate(invoice.ID, 0, VatRateOptions.Exempt, false, df);
			sellRow.K_11 = NetValueForRate(invoice.ID, 0, VatRateOptions.Export, false, df);
			// The subclass test runs after the procedure fields are loaded, so it can read them;
			// either it or a positive WDT net value moves all net into K_21 and leaves K_13
			// unassigned.
			if (IsWdtInvoice(sellRow) || NetValueForRate(invoice.ID, 0, VatRateOptions.WDT, false, df) > 0)
			{
				sellRow.K_21 = NetValueForRate(invoice.ID, 0, VatRateOptions.All, false, df);
				sellRow.K_21Specified = true;
			}
			else
				sellRow.K_13 = NetValueForRate(invoice.ID, 0, VatRateOptions.None, false, df);
			sellRow.K_15 = NetValueForRate(invoice.ID, 5, VatRateOptions.None, false, df);
			sellRow.K_16 = VatValueForRate(invoice.ID, 5, false, dt);
			sellRow.K_17 = NetValueForRate(invoice.ID, 7, VatRateOptions.None, false, df) + NetValueForRate(invoice.ID, 8, VatRateOptions.None, false, df);
			sellRow.K_18 = VatValueForRate(invoice.ID, 7, false, dt) + VatValueForRate(invoice.ID, 8, false, dt);
			sellRow.K_19 = NetValueForRate(invoice.ID, 22, VatRateOptions.None, false, df) + NetValueForRate(invoice.ID, 23, VatRateOptions.None, false, df);
			sellRow.K_20 = VatValueForRate(invoice.ID, 22, false, dt) + VatValueForRate(invoice.ID, 23, false, dt);
			// All three flags are set even on the K_21 branch, where K_13 keeps the value it had
			// before.
			sellRow.K_11Specified = sellRow.K_13Specified = sellRow.K_10Specified = true;

			if (sellRow.TypDokumentu != TDowoduSprzedazy.FP)
				m_sellTaxSum += sellRow.K_20 + sellRow.K_18 + sellRow.K_16;
		

			m_sellRows.Add(sellRow);

			if (sellRow.TypDokumentu != TDowoduSprzedazy.FP)
				FillDeclarationMap(sellRow, 10, 36);
		}

		/// <summary>
		/// This default returns false, so only a positive WDT net value selects the K_21 branch.
		/// </summary>
		protected virtual bool IsWdtInvoice(IJPKEwidencjaSprzedazWiersz sellRow)
		{
			return false;
		}

		protected virtual string[] GetInvoiceProcedureFields()
		{
			return new string[]{
				"B_SPV_DOSTAWA",
				"I_42",
				"I_63",
				"TT_D",
				"TP",
				"MPP",
				"TT_WNT",
				"SW",
				"MR_UZ",
				"B_SPV",
				"MR_T",
				"B_MPV_PROWIZJA",
				"EE"
			};
		}

		protected virtual void FillJPKEwidencjaSprzedazWiersz(Invoice invoice, IJPKEwidencjaSprzedazWiersz sellRow)
		{
		}

		/// <summary>
		/// A null or empty dir throws ArgumentNullException; the register is built before the
		/// directory is created.
		/// </summary>
		public void SaveJPK(string dir)
		{
			if (String.IsNullOrEmpty(dir))
				throw new ArgumentNullException("dir");

			PrepareEwidencja();

			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);

			// The month is not zero-padded, so month 3 gives "-3" rather than "-03".
			string fileName = "JPK_V7M-" + m_date.Year.ToString() + "-" + m_date.Month.ToString() + ".xml";
			fileName = Commons.Utils.FileUtils.ToProperFileName(fileName);

			string path = dir + "/" + fileName;
			SaveJPK(m_jpk, path);
		}

		protected virtual void PrepareEwidencja()
		{

		}

		internal virtual void PrepareDeclaration()
		{

		}

		internal virtual void PrepareNaglowek(string usCode)
		{

		}

		/// <summary>
		/// The name check comes before the column is pasted into the query; the parser for format 2
		/// runs only when format 1 finds no numbers.
		/// </summary>
		List<int> GetInvoiceGTU(Invoice invoice)
		{
			if (GtuColumn == null)
				return new List<int>();

			if (!Regex.IsMatch(GtuColumn, @"^[\w ]+$"))
				return new List<int>();

			List<string> invoiceGtus = Dao.SelectStringList(db.R("JPK.VAT.SelectInvoiceGtu.sql").Replace("@GTUCol", GtuColumn), GtuColumn, new SqlParameter("@ID", invoice.ID));

			//format 1: "01" (v2.0)
			List<int> gtuList = ParseInvoiceGTU1(invoiceGtus);
			if (gtuList.Count == 0)
			{
				gtuList = ParseInvoiceGTU2(invoiceGtus);
			}
			return gtuList;
		}

		/// <summary>
		/// Takes the leading digits of each trimmed string, so " 05 x" gives 5; strings that do not
		/// start with a digit are skipped.
		/// </summary>
		List<int> ParseInvoiceGTU1(List<string> strGtuList)
		{
			List<int> gtuList = new List<int>();
			Regex regGtu = new Regex(@"^(?<gtu>\d+)");
			foreach (var strGtu in strGtuList)
			{
				Match m = regGtu.Match(strGtu.Trim());
				if (m != Match.Empty)
				{
					int gtu;
					if (Int32.TryParse(m.Groups["gtu"].Value, out gtu))
						gtuList.Add(gtu);
				}
			}
			return gtuList;
		}

		/// <summary>
		/// Looks for each number right-aligned in two characters, so 5 becomes " 5", from 13 down
		/// to 1. Going downward makes "x 10" give 10 before " 1" can match, and each string gives
		/// at most one number.
		/// </summary>
		List<int> ParseInvoiceGTU2(List<string> strGtuList)
		{
			List<int> gtuList = new List<int>();

			foreach (var strGtu in strGtuList)
			{
				for (int i = 13; i >= 1; i--)
				{
					if (strGtu.IndexOf(String.Format("{0,2}", i)) >= 0)
					{
						gtuList.Add(i);
						break;
					}
				}
			}
			return gtuList;
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Rounds to whole units, with halves going away from zero: 2.5 gives 3 and -2.5 gives -3.
		/// </summary>
		protected decimal Round(decimal d)
		{
			return Math.Round(d, 0, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Columns that the row type lacks, or that are null or DBNull, are skipped; the other
		/// values are converted to decimal and added under their number.
		/// </summary>
		protected void FillDeclarationMap(object recortRow, int startInx, int endInx)
		{
			Type tr = recortRow.GetType();
			for (int x = startInx; x <= endInx; x++)
			{
				PropertyInfo pi = tr.GetProperty("K_" + x.ToString());
				if (pi != null)
				{
					var v = pi.GetValue(recortRow, null);
					if (v != null && v != DBNull.Value)
					{
						if (m_declFieldsMap.ContainsKey(x))
							m_declFieldsMap[x] += Converter.AnyNumberTo<decimal>(v);
						else
							m_declFieldsMap[x] = Converter.AnyNumberTo<decimal>(v);
					}
				}
			}
		}

		protected void SetPropertyValueDec(object obj, string propName, decimal val)
		{
			SetPropertyValueDec(obj, propName, val, false);
		}

		/// <summary>
		/// String properties get DecToStr0 text, and other types go through Convert.ChangeType; a
		/// missing property throws unless safeMode is true.
		/// </summary>
		protected void SetPropertyValueDec(object obj, string propName, decimal val, bool safeMode)
		{
			Type t = obj.GetType();
			PropertyInfo pi = t.GetProperty(propName);
			if (pi != null)
			{
				if (pi.PropertyType == typeof(string))
					pi.SetValue(obj, JPKHelper.DecToStr0(val), null);
				else
					pi.SetValue(obj, Convert.ChangeType(val, pi.PropertyType), null);
			}
			else if (!safeMode)
				throw new Exception("W obiekcie " + t.Name + " brak pola " + propName);
		}

		protected void SetPropertyValue(object obj, string propName, object val)
		{
			magazyn.Commons.Utils.ReflUtils.SetPropertyValue(obj, propName, val);
		}

		/// <summary>
		/// A missing property throws; a decimal property is returned as it is, a string is parsed,
		/// and an unparsable string, a null string or any other type gives 0.
		/// </summary>
		protected decimal GetPropertyValueDec(object obj, string propName)
		{
			Type t = obj.GetType();
			PropertyInfo pi = t.GetProperty(propName);
			if (pi == null)
				throw new Exception("W obiekcie " + t.Name + " brak pola " + propName);

			object val = pi.GetValue(obj, null);
			if (pi.PropertyType == typeof(decimal))
				return (decimal)val;
			if (pi.PropertyType == typeof(string))
			{
				decimal d;
				if (decimal.TryParse((string)val, out d))
					return d;
			}

			return 0;
		}
		#endregion
	}
}
