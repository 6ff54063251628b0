/*
 * Talks to a SOAP search service through a generated WCF client. BIRProxy logs in with a user key
 * and keeps the returned session id. It then adds that id as a "sid" HTTP header to each later
 * call: fetching and checking a captcha, and searching firms by NIP or by REGON and report name.
 * GetCaptcha logs in on demand, while CheckCaptcha and both searches throw until a session exists,
 * so a caller goes through Login or GetCaptcha first. GUSHelper works through the IGusStub
 * abstraction instead: it shows a captcha dialog when the stub asks for one, searches by NIP and
 * lets the user choose when several contractors match.
 */
using magazyn.Forms.Utils;
using magazyn.Logika.Model;
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using magazyn.GUS.BIR;

namespace magazyn.Logika.GUS
{
    public class BIRProxy
    {
        /// <summary>
        /// Created by Login and set back to null by GetCaptcha when the session switches; null
        /// means no client has been built yet.
        /// </summary>
        private UslugaBIRzewnPublClient m_gus;

        /// <summary>
        /// Session id returned by Zaloguj; every method that checks it treats null or empty as not
        /// logged in.
        /// </summary>
        private string m_sid;
        public string Sid { get => m_sid; set => m_sid = value; }
        /// <summary>
        /// Both endpoint values come from application settings unless the two-argument constructor
        /// replaces them.
        /// </summary>
        private string m_userKey = Properties.Settings.Default.GusBirUserKey;
        private string m_url = Properties.Settings.Default.GusBirUrl;

        public BIRProxy()
        { }
        public BIRProxy(string userKey, string url)
        {
            m_userKey = userKey;
            m_url = url;
        }

        /// <summary>
        /// Builds a fresh binding and client on each call, replacing m_gus, and returns true only
        /// when the service returns a non-empty session id; exceptions from the service call reach
        /// the caller.
        /// </summary>
        public bool Login()
        {
            // HTTPS with no client credentials and MTOM message encoding (plain HTTP for an http address): the
            // messages of a WSHttpBinding (SOAP 1.2, WS-Addressing), without its transaction flow, whose client
            // under Mono leaves an ambient transaction behind that the next SQL command then joins.
            CustomBinding custBinding = new CustomBinding(new MtomMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, System.Text.Encoding.UTF8),
                m_url.StartsWith("http:") ? new HttpTransportBindingElement() : new HttpsTransportBindingElement());

            EndpointAddress epAddress = new EndpointAddress(m_url);
            m_gus = new UslugaBIRzewnPublClient(custBinding, epAddress);

            m_sid = m_gus.Zaloguj(m_userKey);
            return !String.IsNullOrEmpty(m_sid);
        }

        /// <summary>Closes the client, freeing its connection (a faulted one cannot be closed, only aborted).</summary>
        public void Close()
        {
            // With no client yet, both branches do nothing because of the null-conditional calls.
            if (m_gus?.State == CommunicationState.Faulted)
                m_gus.Abort();
            else
                m_gus?.Close();
        }

        /// <summary>
        /// Logs in first when there is no client or session. A "-1" reply is taken as a switched
        /// session: the client is closed and cleared, and the method calls itself to log in again,
        /// repeating for as long as the service answers "-1".
        /// </summary>
        public string GetCaptcha()
        {
            if (m_gus == null || string.IsNullOrEmpty(m_sid))
            {
                if (!Login())
                    throw new Exception("login failed");
            }

            // The scope makes OperationContext.Current refer to this channel, so the header
            // property set below goes with the next call made inside it and is dropped when the
            // scope ends.
            using (new OperationContextScope(m_gus.InnerChannel))
            {
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers.Add("sid", m_sid);
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                string captchaImageContent = m_gus.PobierzCaptcha();

                //Session Switched
                if (captchaImageContent == "-1")
                {
                    Close();
                    m_gus = null;
                    m_sid = null;
                    return GetCaptcha();
                }
                return captchaImageContent;
            }
        }

        /// <summary>
        /// Needs an existing session and a non-empty captcha text; the service's boolean answer is
        /// returned as is.
        /// </summary>
        public bool CheckCaptcha(string captcha)
        {
            if (m_gus == null || string.IsNullOrEmpty(m_sid))
                throw new Exception("not logged in");
            if (string.IsNullOrEmpty(captcha))
                throw new ArgumentNullException(nameof(captcha));
            using (new OperationContextScope(m_gus.InnerChannel))
            {
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers.Add("sid", m_sid);
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                return m_gus.SprawdzCaptcha(captcha);
            }
        }

        /// <summary>
        /// Searches by NIP only and returns the service's result string unparsed.
        /// </summary>
        public string FindFirm(string nip)
        {
            if (m_gus == null || string.IsNullOrEmpty(m_sid))
                throw new Exception("not logged in");
            if (string.IsNullOrEmpty(nip))
                throw new ArgumentNullException(nameof(nip));

            using (new OperationContextScope(m_gus.InnerChannel))
            {
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers.Add("sid", m_sid);
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                ParametryWyszukiwania parametry = new ParametryWyszukiwania();
                parametry.Nip = nip;
                return m_gus.DaneSzukaj(parametry);
            }
        }

        /// <summary>
        /// Both the REGON and the report name must be non-empty; the full report comes back as the
        /// raw string from DanePobierzPelnyRaport.
        /// </summary>
        public string FindFirmDetailed(string regon, string raport)
        {
            if (m_gus == null || string.IsNullOrEmpty(m_sid))
                throw new Exception("not logged in");
            if (string.IsNullOrEmpty(regon))
                throw new ArgumentNullException(nameof(regon));
            if (string.IsNullOrEmpty(raport))
                throw new ArgumentNullException(nameof(raport));
            using (new OperationContextScope(m_gus.InnerChannel))
            {
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers.Add("sid", m_sid);
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                return m_gus.DanePobierzPelnyRaport(regon, raport);
            }
        }
    }

    /// <summary>
    /// Shared instance, created on the first read of Instance; the getter takes no lock.
    /// </summary>
    class GUSHelper
    {
        static GUSHelper m_instance = null;

        public static GUSHelper Instance 
        { 
            get
            {
                if (m_instance == null)
                    m_instance = new GUSHelper();
                return m_instance;
            }
        }

        /// <summary>
        /// Returns false with contractor null when the captcha dialog is not confirmed or nothing
        /// matches. Otherwise it sets contractor to the single match or to the one the user picks.
        /// </summary>
        public bool FetchFromGUS(IGusStub gus, string nip, out Contractor contractor)
        {
            contractor = null;
            if (gus.IsCaptchaNeeded())
            {
                var captchaForm = new frmCaptcha(gus);
                if (captchaForm.ShowDialog() != DialogResult.OK)
                    return false;
            }

            var matchedContractors = gus.SearchByNIP(nip);
            // A null result and an empty array are both treated as no match.
            if (matchedContractors == null || matchedContractors.Length == 0)
            {
                Trace.TraceInformation("Nie znaleziono danych.");
                return false;
            }
            var itemToFill = matchedContractors[0];
            if (matchedContractors.Length > 1)
            {
                // Each option's value is its array index, so picker.Result maps straight back into
                // matchedContractors; -1 counts as no choice.
                var picker = new frmChoice(T.R("Proszę wybrać kontrahenta"));
                for (int i = 0; i < matchedContractors.Length; i++)
                    picker.AddOption(matchedContractors[i].Name, i, false);
                picker.Pack();
                if (picker.ShowDialog() != DialogResult.OK || picker.Result == -1)
                    return false;
                itemToFill = matchedContractors[picker.Result];
            }
            contractor = itemToFill;
            Trace.TraceInformation("Dane pobrane poprawnie.");
            return true;
        }
    }
}
