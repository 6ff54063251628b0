/*
 * Fills the declaration variant 21 JPK model from the rows, sums and map collected by the base
 * builder. PrepareEwidencja copies both row lists into arrays and adds control counts and tax
 * sums. PrepareDeclaration writes the rounded map sums as P_ fields and derives P_37, P_38 and
 * P_48 from them. PrepareNaglowek sets the period, form variant 1 and the tax office.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using magazyn.Logika.JPK.Model.Vat.v1_2;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.JPK.Utils;
using magazyn.Logika.Model.Documents.Invoices;

using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;
using magazyn.Logika.JPK.Model.Vat.Base;

namespace magazyn.Logika.JPK.Builders.Vat
{ 
	class JPKVatBuilder_v1_2 : JPKVatBuilderBase
	{
		/// <summary>
		/// With the "as" cast, a document of another model type gives null, and the first member
		/// access then throws NullReferenceException.
		/// </summary>
		protected new magazyn.Logika.JPK.Model.Vat.v1_2.JPK Jpk
		{
			get { return base.Jpk as magazyn.Logika.JPK.Model.Vat.v1_2.JPK; }
		}

		public JPKVatBuilder_v1_2(IJPK jpk, IEnumerable<MappingItem> mapping, DateTime date)
			: base(jpk, mapping, date)
		{
		}

		protected override void PrepareEwidencja()
		{
			Jpk.Ewidencja = new JPKEwidencja();
			Jpk.Ewidencja.SprzedazWiersz = new JPKEwidencjaSprzedazWiersz[m_sellRows.Count];
			// The row counts and tax sums are copied as they stand when this runs, so invoices
			// added afterwards are missing from this snapshot.
			Array.Copy(m_sellRows.ToArray(), Jpk.Ewidencja.SprzedazWiersz, m_sellRows.Count);
			Jpk.Ewidencja.SprzedazCtrl = new JPKEwidencjaSprzedazCtrl();
			Jpk.Ewidencja.SprzedazCtrl.LiczbaWierszySprzedazy = m_sellRows.Count.ToString();
			Jpk.Ewidencja.SprzedazCtrl.PodatekNalezny = m_sellTaxSum;
			Jpk.Ewidencja.ZakupWiersz = new JPKEwidencjaZakupWiersz[m_buyRows.Count];
			Array.Copy(m_buyRows.ToArray(), Jpk.Ewidencja.ZakupWiersz, m_buyRows.Count);
			Jpk.Ewidencja.ZakupCtrl = new JPKEwidencjaZakupCtrl();
			Jpk.Ewidencja.ZakupCtrl.LiczbaWierszyZakupow = m_buyRows.Count.ToString();
			Jpk.Ewidencja.ZakupCtrl.PodatekNaliczony = m_buyTaxSum;
		}

		internal override void PrepareDeclaration()
		{
			Jpk.Deklaracja = new JPKDeklaracja();
			Jpk.Deklaracja.Naglowek = new JPKDeklaracjaNaglowek();
			Jpk.Deklaracja.Naglowek.KodFormularzaDekl = new JPKDeklaracjaNaglowekKodFormularzaDekl();
			Jpk.Deklaracja.Naglowek.WariantFormularzaDekl = 21;
			Jpk.Deklaracja.Pouczenia = 1;

			Jpk.Deklaracja.PozycjeSzczegolowe = new JPKDeklaracjaPozycjeSzczegolowe();

			// Only positive sums are written; each key becomes "P_" plus the same number, and a
			// key with no matching P_ property throws.
			foreach (int x in m_declFieldsMap.Keys)
				if (m_declFieldsMap[x] > 0)
					SetPropertyValueDec(Jpk.Deklaracja.PozycjeSzczegolowe, "P_" + x.ToString(), Round(m_declFieldsMap[x]));
			// The totals are read back from the object just filled, so they must come after the
			// loop above; P_ fields left unset count as 0.
			decimal sum = 0;
			foreach (int i in new int[] { 10, 11, 13, 15, 17, 19, 21, 22, 23, 25, 27, 29, 31 })
				sum += GetPropertyValueDec(Jpk.Deklaracja.PozycjeSzczegolowe, "P_" + i.ToString());
			Jpk.Deklaracja.PozycjeSzczegolowe.P_37 = JPKHelper.DecToStr0(sum);

			sum = 0;
			// The tax total adds the tax fields and then subtracts P_35 and P_36; for example, 100
			// + 50 − 20 gives 130.
			foreach (int i in new int[] { 16, 18, 20, 24, 26, 28, 30, 32, 33, 34 })
				sum += GetPropertyValueDec(Jpk.Deklaracja.PozycjeSzczegolowe, "P_" + i.ToString());
			sum -= GetPropertyValueDec(Jpk.Deklaracja.PozycjeSzczegolowe, "P_35");
			sum -= GetPropertyValueDec(Jpk.Deklaracja.PozycjeSzczegolowe, "P_36");
			Jpk.Deklaracja.PozycjeSzczegolowe.P_38 = JPKHelper.DecToStr0(sum);

			sum = 0;
			foreach (int i in new int[] { 39, 41, 43, 44, 45, 46, 47 })
				sum += GetPropertyValueDec(Jpk.Deklaracja.PozycjeSzczegolowe, "P_" + i.ToString());
			Jpk.Deklaracja.PozycjeSzczegolowe.P_48 = JPKHelper.DecToStr0(sum);

			Jpk.Deklaracja.PozycjeSzczegolowe.P_51 = "0";
			Jpk.Deklaracja.PozycjeSzczegolowe.ItemSpecified = false;
            Jpk.Deklaracja.PozycjeSzczegolowe.P_59Specified = false;
        }

		internal override void PrepareNaglowek(string usCode)
		{
			Jpk.Naglowek = new JPKNaglowek();
			Jpk.Naglowek.Miesiac = (sbyte)m_date.Month;
			Jpk.Naglowek.Rok = m_date.Year.ToString();
			Jpk.Naglowek.CelZlozenia = new TNaglowekCelZlozenia();
			Jpk.Naglowek.CelZlozenia.Value = 1;
			Jpk.Naglowek.DataWytworzeniaJPK = DateTime.Now;
			Jpk.Naglowek.KodFormularza = new TNaglowekKodFormularza();
			Jpk.Naglowek.NazwaSystemu = "Program Magazynowy SelvaRio";
			Jpk.Naglowek.WariantFormularza = 1;
			// usCode must match a TKodUS member named "Item" plus the code; otherwise JPKHelper
			// reports the given message.
			Jpk.Naglowek.KodUrzedu = JPKHelper.EnumValueFromName<TKodUS>("Item" + usCode, "Brak Urzędu Skarbowego o kodzie: " + usCode);
		}
	}
}
