/*
 * Looks up companies by tax number through the BIR registry proxy and turns its XML replies into
 * Contractor objects. The constructor logs in, turning endpoint-not-found and protocol errors into
 * LMServiceUnavailableException. SearchByNIP reads the basic record list, then for each entry
 * picks a detailed report name from its type and silo fields. It merges that report's XML into the
 * same object, filling in phone, email and address parts. Captcha calls go straight to the proxy,
 * and IsCaptchaNeeded returns false.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.ServiceModel;
using magazyn.Commons.Utils;
using magazyn.Logika.Model;
using System.Net.Security;
using System.Security.Authentication;
using System.IO;
using System.Xml;
using magazyn.Logika.Helpers;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.GUS
{
	class GUSDllStub : IGusStub
	{
		private string m_latestCaptchaImageString;
		private BIRProxy m_proxy = new BIRProxy();


		public GUSDllStub()
		{

			try
			{
				Trace.TraceInformation("Logowanie do BIR...");
				m_proxy.Login();
				Trace.TraceInformation("Klucz sesji BIR: " + m_proxy.Sid);
			}
			catch (EndpointNotFoundException ex)
			{
				throw new LMServiceUnavailableException(Str.FormatMessage(T.R("Usługa tymczasowo niedostępna: @1"), ex.Message), ex);
			}
			catch (Exception ex)
			{
				// The type is matched by name, so any exception whose full name contains
				// ProtocolException counts as the service being down; every other exception is
				// rethrown unchanged.
				Type t = ex.GetType();
				Trace.TraceInformation("Rozpoznawanie typu wyjątku: " + t.FullName + Environment.NewLine + t.ToString());
				if (t.FullName != null && t.FullName.Contains("ProtocolException"))
				{
					throw new LMServiceUnavailableException(Str.FormatMessage(T.R("Usługa tymczasowo niedostępna: @1"), ex.Message), ex);
				}
				throw;
			}

        }

		/// <summary>Ends the BIR session: closes the client and its connection.</summary>
		public void Dispose()
		{
			m_proxy.Close();
		}

		public bool IsCaptchaNeeded()
		{
			return false;
		}

		public Image GetCaptcha()
		{
			// A stored image string is used once and then cleared; without one, a fresh captcha is
			// fetched from the proxy.
			if (!String.IsNullOrEmpty(m_latestCaptchaImageString))
			{
				Image img = ImageUtils.FromBase64String(m_latestCaptchaImageString);
				m_latestCaptchaImageString = null;
				return img;
			}

			return ImageUtils.FromBase64String(m_proxy.GetCaptcha());
		}

		public bool CheckCaptcha(string str)
		{
            return m_proxy.CheckCaptcha(str);
		}

			
		public Contractor[] SearchByNIP(string nip)
		{

			string basicXml = m_proxy.FindFirm(nip);
			if (String.IsNullOrEmpty(basicXml))
				return null; //nie znaleziono

			// An empty list also gives null, so callers see a single not-found value.
			Contractor[] ret = ParseBasicDataXML(basicXml);
			if (ret.Length == 0)
				return null;

			foreach (var c in ret)
			{
				//musimy ręcznie dopisać NIP, ponieważ GUS nie zwraca go w odpowiedzi
				c.Nip = nip;

				string reportType = GetReportName(c);

				// Makes one more registry call per matched entry, keyed by its Regon.
				string finalReport = m_proxy.FindFirmDetailed(c.Regon, reportType);

				ParseDetailedXML(finalReport, c);

			}


			return ret;

		}

		private string GetReportName(Contractor c)
		{
			string reportType;
			// CeidgType holds the Typ field of the basic XML. For 'F', SilosID picks one of four
			// reports, and an unknown silo falls back to the first.
			if (c.CeidgType == "F")
			{ //osoba fizyczna
				if (c.SilosID == "1")
				{
					reportType = "PublDaneRaportDzialalnoscFizycznejCeidg"; //ceidg
				}
				else if (c.SilosID == "2")
				{
					reportType = "PublDaneRaportDzialalnoscFizycznejRolnicza";//rolnicza
				}
				else if (c.SilosID == "3")
				{
					reportType = "PublDaneRaportDzialalnoscFizycznejPozostala";//poza ceidg i rolnictwem
				}
				else if (c.SilosID == "4")
				{
					reportType = "PublDaneRaportDzialalnoscFizycznejWKrupgn";//we wspolnosci majątkowej
				}
				else
				{
					reportType = "PublDaneRaportDzialalnoscFizycznejCeidg";//Domyślna (wg. instrukcji z rejestr inwestorów)
				}
			}
			else if (c.CeidgType == "LF")
			{//działalność lokalna osoby fizycznej
				reportType = "PublDaneRaportDzialalnosciLokalnejFizycznej";
			}
			else if (c.CeidgType == "P")
			{//osoba prawna
				reportType = "PublDaneRaportPrawna";
			}
			else if (c.CeidgType == "LP")
			{//lokalna osoby prawnej
				reportType = "PublDaneRaportDzialalnosciLokalnejPrawnej";
			}
			else
			{
				//bez harmonogramu
				reportType = "PublDaneRaportTypJednostki";
			}
			return reportType;
		}

		private void ParseDetailedXML(string xml, Contractor c)
		{
			if (String.IsNullOrEmpty(xml))
				return;


			string house = null;
			string flat = null;
			string mail = null;

			using (XmlReader r = XmlReader.Create(new StringReader(xml)))
			{
				while (r.Read())
				{
					// Element names carry the fiz_ or praw_ prefix by entity type; entries of
					// unknown type read nothing here.
					if (c.Type == ContractorTypes.NaturalEntity)
					{
						if (r.Name == "fiz_adSiedzNumerNieruchomosci")
							house = r.ReadString();
						if (r.Name == "fiz_adSiedzNumerLokalu")
							flat = r.ReadString();
						if (r.Name == "fiz_numerTelefonu")
							c.Phone = r.ReadString();
						if (r.Name == "fiz_numerFaksu")
							c.Fax = r.ReadString();
						if (r.Name == "fiz_adresEmail")
							c.Email = r.ReadString();
						if (r.Name == "fiz_adresStronyinternetowej")
							c.Www = r.ReadString();
						if (r.Name == "fiz_adSiedzKodPocztowy")
						{
							string code = r.ReadString();
							// A five-digit postal code gets a dash after two digits: '12345'
							// becomes '12-345'.
							if (code.Length == 5)
								code = code.Insert(2, "-");
							c.Code = code;
						}
						if (r.Name == "fiz_adSiedzMiejscowoscPoczty_Nazwa")
							mail = r.ReadString();
						// The city is taken from the detailed report only when the basic data left
						// it empty.
						if (Str.IsEmpty(c.City))
						{
							if (r.Name == "fiz_adSiedzMiejscowosc_Nazwa")
							{
								c.City = r.ReadString();
							}
						}

					}
					else if (c.Type == ContractorTypes.LegalEntity)
					{
						if (r.Name == "praw_adSiedzNumerNieruchomosci")
							house = r.ReadString();
						if (r.Name == "praw_adSiedzNumerLokalu")
							flat = r.ReadString();
						if (r.Name == "praw_numerTelefonu")
							c.Phone = r.ReadString();
						if (r.Name == "praw_numerFaksu")
							c.Fax = r.ReadString();
						if (r.Name == "praw_adresEmail")
							c.Email = r.ReadString();
						if (r.Name == "praw_adresStronyinternetowej")
							c.Www = r.ReadString();
						if (r.Name == "praw_adSiedzKodPocztowy")
						{
							string code = r.ReadString();
							if (code.Length == 5)
								code = code.Insert(2, "-");
							c.Code = code;
						}
						if (r.Name == "praw_adSiedzMiejscowoscPoczty_Nazwa")
							mail = r.ReadString();
					}

				}
			}

			// Builds 'house/flat' from the collected parts; a flat without a house gives '/flat'.
			string final = "";
			if (!String.IsNullOrEmpty(house))
			{
				final = house.Trim();
			}
			if (!String.IsNullOrEmpty(flat))
			{
				final = final + "/" + flat;
			}
			// With a street, the house part is appended. Without a street but with a city, the
			// locality becomes the street line and the postal locality, if any, replaces the city:
			// locality 'X', house '12' and post town 'Y' give street 'X 12' and city 'Y'.
			if (!String.IsNullOrEmpty(c.StreetAddr))
			{
				c.StreetAddr = c.StreetAddr + " " + final;
			}
			else if(String.IsNullOrEmpty(c.StreetAddr) && !String.IsNullOrEmpty(c.City))
			{
				c.StreetAddr = c.City;
				if (!String.IsNullOrEmpty(final))
					c.StreetAddr = c.StreetAddr + " " + final;
				if (!Str.IsEmpty(mail))
					c.City = mail;
			}

		}

		private Contractor[] ParseBasicDataXML(string xml)
		{
			if (String.IsNullOrEmpty(xml))
				return null;

			var lst = new List<Contractor>();
			using (XmlReader r = XmlReader.Create(new StringReader(xml)))
			{
				Contractor c = null;
				while (r.Read())
				{
					// Each 'dane' element starts a new Contractor, which is added to the list at
					// its end tag; the field checks below write into the current one.
					if (r.Name == "dane")
					{
						if (r.NodeType == XmlNodeType.Element)
						{
							c = new Contractor();
						}
						else if (r.NodeType == XmlNodeType.EndElement)
						{
							lst.Add(c);
							c = null;
						}
					}

					if (r.Name == "Regon")
						c.Regon = ContractorsHelper.Instance.TrimRegon(r.ReadString());
					if (r.Name == "Nazwa")
						c.Name = r.ReadString();
					if (r.Name == "Miejscowosc")
						c.City = r.ReadString();
					if (r.Name == "KodPocztowy")
						c.Code = r.ReadString();
					if (r.Name == "Ulica")
						c.StreetAddr = r.ReadString();
					if (r.Name == "SilosID")
						c.SilosID = r.ReadString();
					
				  
					if (r.Name == "Typ")
					{
						string type = r.ReadString();
						c.CeidgType = type;

						// Local units (LF, LP) get the same Type as their parent kind, while
						// CeidgType keeps the exact code for report selection.
						if (type == "F" || type == "LF")
						{ //osoba fizyczna
							c.Type = ContractorTypes.NaturalEntity;
						}
						else if (type == "P" || type == "LP")
						{ //osoba prawna
							c.Type = ContractorTypes.LegalEntity;
						}
						else
						{
							c.Type = ContractorTypes.Unknown;
						}
					}


				}
			}

			return lst.ToArray();
		}

	}
}
