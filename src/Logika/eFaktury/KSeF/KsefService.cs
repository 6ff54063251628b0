/*
 * Sends invoices to KSeF and tracks their processing, keeping one service object per company
 * account in a shared static cache. Callers get an instance through GetInstance or one of its
 * helpers, then call SendInvoice, CheckInvoiceStatus, CheckSessionStatus or
 * CheckActiveSessionStatus. Each of these first runs EnsureAuthorized, which opens a session
 * through Authorize (challenge, then RSA-encrypted token, then session token) when none is held or
 * the held one has expired. The session is kept in Session and its token is copied onto the online
 * client, so later calls reuse it until TerminateCurrentSession or FetchUPO ends it. Failures
 * caught in the request blocks are not rethrown: ParseException turns them into KSeF, timeout or
 * original exceptions and hands them to the caller's onException, and the method returns null,
 * false or -1.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.eFaktury.KSeF.Adapters.v_2;
using magazyn.Logika.eFaktury.KSeF.Clients;
using magazyn.Logika.eFaktury.KSeF.Exceptions;
using magazyn.Logika.eFaktury.KSeF.Mapping;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents.Invoices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Schema;
using static magazyn.Commons.Utils.Str;
using magazyn.Logika.eFaktury.KSeF.Model;
using magazyn.Logika.eFaktury.KSeF.Session;

namespace magazyn.Logika.eFaktury.KSeF
{
    /// <summary>
    /// Each instance holds the session and HTTP clients of one company account, so sessions for
    /// different NIPs are kept apart.
    /// </summary>
    internal class KsefService
    {
        /// <summary>
        /// Shared by all instances and used only to look up an invoice's company ID in
        /// GetInstanceForInvoice.
        /// </summary>
        static InvoiceDAO m_invDAO = new InvoiceDAO();
        /// <summary>
        /// Each instance owns two HttpClient objects, one behind the session-bound online client
        /// and one behind the common client.
        /// </summary>
        HttpClient m_httpOnlineClient = new HttpClient();
        KsefOnline m_ksefOnlineClient;
        HttpClient m_httpCommonClient = new HttpClient();
        KsefCommon m_ksefCommonClient;
        /// <summary>
        /// Cache of services keyed by company account ID. Every access in this class locks on the
        /// dictionary itself, and ClearInstances empties it when the user changes.
        /// </summary>
        public static Dictionary<int, KsefService> Instances = new Dictionary<int, KsefService>();
        /// <summary>
        /// Has a capacity of one, so reauthorization in EnsureAuthorized and session termination
        /// never run at the same time on one instance.
        /// </summary>
        private SemaphoreSlim m_semaphore = new SemaphoreSlim(1);
        public KsefSession Session { get; set; }
        public string SessionReferenceNr => Session?.ReferenceNr;
        public string Nip { get; internal set; }
        /// <summary>
        /// Read from settings once, when the instance is built. A later change to the setting
        /// reaches only instances created after the cache is cleared.
        /// </summary>
        public string KsefToken { get; internal set; } = Ustawienia.KsefToken;
        /// <summary>
        /// Setting the URL writes it to both clients, while reading returns only the online
        /// client's value.
        /// </summary>
        public string ApiUrl
        {
            get => m_ksefOnlineClient.BaseUrl;
            set
            {
                m_ksefOnlineClient.BaseUrl = value;
                m_ksefCommonClient.BaseUrl = value;
            }
        }
        public KsefEnvironments KsefEnvironment { get; internal set; }
        private int m_companyID = -1;

        /// <summary>
        /// Runs once before the class is first used and subscribes to the user-change event, so
        /// cached services and their sessions are dropped when the user changes.
        /// </summary>
        static KsefService()
        {
            Ustawienia.ZmienionoUzytkownikaEvent += Ustawienia_ZmienionoUzytkownikaEvent;
        }

        private static void Ustawienia_ZmienionoUzytkownikaEvent(object sender, EventArgs e)
        {
            ClearInstances();
        }

        /// <summary>
        /// Resolves and trims the company's NIP and picks the environment. An empty NIP throws
        /// here, before the instance is cached, so GetInstance propagates the exception and the
        /// next call tries again.
        /// </summary>
        private KsefService(int companyID)
        {
            m_ksefOnlineClient = new KsefOnline(m_httpOnlineClient);
            m_ksefCommonClient = new KsefCommon(m_httpCommonClient);
            m_companyID = companyID;
            Nip = ContractorsHelper.Instance.TrimNip(ContractorDAO.Instance.GetNip(m_companyID));
            if (IsEmpty(Nip))
                throw new Exception("Brak NIP dla konta firmowego " + ContractorDAO.Instance.GetContractorName(m_companyID));

            // The test flag wins over the demo flag; with neither set, the production environment
            // and its key are used.
            if (Ustawienia.KsefUseTestServer) KsefEnvironment = KsefEnvironments.Test;
            else if (Ustawienia.KsefUseDemoServer) KsefEnvironment = KsefEnvironments.Demo;
            else KsefEnvironment = KsefEnvironments.Prod;
        }

        /// <summary>
        /// Lazily creates at most one service per company ID under the cache lock; if the
        /// constructor throws, nothing is cached.
        /// </summary>
        public static KsefService GetInstance(int companyID)
        {
            lock (Instances)
            {
                if (!Instances.ContainsKey(companyID)) Instances[companyID] = new KsefService(companyID);
                return Instances[companyID];
            }
        }
        /// <summary>
        /// Uses the main company account, whereas GetInstanceForInvoice picks the account the
        /// invoice belongs to.
        /// </summary>
        public static KsefService GetMCAInstance() => GetInstance(ContractorDAO.Instance.GetMainCompanyAccountID(false));

        public static KsefService GetInstanceForInvoice(int invoiceID) => KsefService.GetInstance(m_invDAO.GetCompanyID(invoiceID));

        public static void ClearInstances()
        {
            lock (Instances)
            {
                try
                {
                    Trace.TraceInformation("Czyszczę instancje Ksef Service.");
                    // Termination calls are started without being awaited and their failures go to
                    // the trace callback. The empty catch makes sure the cache is cleared right
                    // afterwards in every case.
                    foreach (var inst in Instances.Values)
                    {
                        inst.TerminateCurrentSession(e => Trace.TraceWarning("Nie udało się przerwać sesji. Pomijam: " + e));
                    }
                }
                catch { }
                Instances.Clear();
            }
        }
        /// <summary>
        /// Opens a new KSeF session for the given NIP and returns it. On failure it returns null
        /// after reporting the error through onException.
        /// </summary>
        private async Task<KsefSession> Authorize(string nip, Action<Exception> onException)
        {
            Trace.TraceInformation("Autoryzuję się w KSEF...");
            var cancellationTokenSource = new CancellationTokenSource();
            try
            {
                var auth_challenge = await m_ksefOnlineClient.Online_session_authorisation_challengeAsync(new AuthorisationChallengeRequest
                {
                    ContextIdentifier = new SubjectIdentifierByCompanyType()
                    {
                        Identifier = nip
                    }
                }, cancellationTokenSource.Token);
                Trace.TraceInformation($"Authorization challenge: ...{auth_challenge.Challenge.Substring(10)} {auth_challenge.Timestamp}");

                // The init request is built from an XML template loaded through db.RBase. The
                // challenge, the encrypted token and the NIP are written into matching elements,
                // found by local name so that namespaces do not matter.
                var initSessionMemoryStream = new MemoryStream();
                var initSession = XDocument.Parse(db.RBase("InitSessionTokenRequest.xml", "XML"));
                initSession.Descendants().Where(p => p.Name.LocalName == "Challenge").First().SetValue(auth_challenge.Challenge);
                initSession.Descendants().Where(p => p.Name.LocalName == "Token").First().SetValue(EncryptToken(auth_challenge.Timestamp));
                // The template must hold at least two Identifier elements. The second one receives
                // the instance's Nip property, not the nip parameter.
                initSession.Descendants().Where(p => p.Name.LocalName == "Identifier").ToArray()[1].SetValue(Nip);
                initSession.Save(initSessionMemoryStream);
                // The stream must be rewound after saving, or the client would start reading at
                // the end of the written data.
                initSessionMemoryStream.Position = 0;

                var authToken = await m_ksefOnlineClient.Online_session_session_token_initAsync(initSessionMemoryStream, cancellationTokenSource.Token);
                var sessionToken = authToken.SessionToken.Token;
                // Only the last four characters of the session token are logged; Math.Max keeps a
                // shorter token from producing a negative start index.
                Trace.TraceInformation($"Token sesyjny: ...{sessionToken.Substring(Math.Max(0, sessionToken.Length - 4))}");
                return new KsefSession(authToken);
            }
            catch (Exception ex)
            {
                // A KSeF error carrying BRAK_AUTORYZACJI is reported as KsefWrongTokenException,
                // so callers can tell a rejected token from other errors; any other exception is
                // passed on unchanged.
                ParseException(ex, e => onException(e is KsefException ke && ke.ErrorCodes.Contains(KsefErrorCodes.BRAK_AUTORYZACJI) ? new KsefWrongTokenException() : e), cancellationTokenSource);
            }
            return null;
        }
        /// <summary>
        /// Make sure we are authorized with KSEF. Refresh token if neccessary
        /// </summary>
        public async Task<bool> EnsureAuthorized(Action<Exception> onException)
        {
            // allow only single thread to check or reauthorize
            // no need to do this in multiple threads at once, so we use a singlethread semaphore to serialize potential access from different threads
            await m_semaphore.WaitAsync();
            // The check and the reauthorization both run inside the semaphore, so concurrent
            // callers that find no session wait and then reuse the session the first caller
            // opened, instead of authorizing again.
            try
            {
                // if session has expired, clear the session object so it can be reauthorized
                if (Session != null && Session.IsExpired())
                    Session = null;
                // if no session or it has expired
                if (Session == null)
                    Session = await Authorize(Nip, onException);

                // On success the token is written to the online client on every call, so requests
                // carry the current session's token even after a reauthorization.
                if (Session == null)
                    return false; // cannot authorize, return
                else
                    m_ksefOnlineClient.SessionToken = Session.SessionToken;
                // else we are authorized and have a valid token - continue with the call
            }
            finally
            {
                m_semaphore.Release();
            }
            return true;
        }
        /// <summary>
        /// Map and send invoice to KSEF. Update Invoice object with status.
        /// Sets KsefSessionReferenceNumber, KsefElementReferenceNumber, KsefTimestamp, KsefStatus on success.
        /// </summary>        
        /// <returns>Updated Invoice or null</returns>
        internal async Task<Invoice> SendInvoice(Invoice invoice, Action<Exception> onException)
        {
            // The adapter is built from the invoice ID and a fresh mapping. Validation errors are
            // forwarded to onException, and a null XML makes this method return null without
            // contacting KSeF.
            var m = new KsefMapping();
            var invAdapter = new InvoiceAdapter(invoice.ID, m);
            string ksefInvoiceXML = invAdapter.ToKsefInvoiceXML(validationError: (msg, ex) => onException(ex));
            return ksefInvoiceXML != null ?
                await SendInvoice(ksefInvoiceXML, invoice, onException) :
                null;
        }
        /// <summary>
        /// Send KSEF invoice XML.
        /// Sets KsefSessionReferenceNumber, KsefElementReferenceNumber, KsefTimestamp, KsefStatus on success.
        /// </summary>        
        /// <returns>Updated Invoice or null</returns>
        internal async Task<Invoice> SendInvoice(string ksefInvoiceXml, Invoice invoice, Action<Exception> onException)
        {
            // Authorization runs before the try block; an authorization failure is already
            // reported by Authorize, and this method then just returns null.
            if (!await EnsureAuthorized(onException)) return null;

            var cancellationTokenSource = new CancellationTokenSource();
            try
            {
                // Thrown inside the try, so an invoice that was already sent is reported through
                // onException like any other error.
                if (!invoice.CanSendToKsef)
                    throw new Exception("Faktura " + invoice.Number + " już została wysłana do KSEF");
                // The hash and the size must describe exactly the bytes sent in the body, so both
                // are computed from the same UTF-8 encoding of the XML.
                var invoiceContent = Encoding.UTF8.GetBytes(ksefInvoiceXml);
                Trace.TraceInformation("Wysyłam fakturę: " + invoice.Number);
                byte[] hash;
                using (var sha256 = SHA256.Create())
                {
                    hash = sha256.ComputeHash(invoiceContent);
                }
                var initSessionResponse = await m_ksefOnlineClient.Online_invoice_invoice_sendAsync(new SendInvoiceRequest
                {
                    InvoiceHash = new File1MBHashType()
                    {
                        FileSize = invoiceContent.Length,
                        HashSHA = new HashSHAType()
                        {
                            Algorithm = "SHA-256",
                            Encoding = "Base64",
                            Value = hash
                        }
                    },
                    InvoicePayload = new InvoicePayloadPlainType()
                    {
                        InvoiceBody = invoiceContent
                    }
                }, cancellationTokenSource.Token);
                Trace.TraceInformation("Wysłano fakturę. Reference nr:  " + initSessionResponse.ReferenceNumber + ", invoice ref nr" + initSessionResponse.ElementReferenceNumber);
                // The invoice object is updated in place and returned; nothing in this method
                // saves it.
                invoice.KsefSessionReferenceNumber = initSessionResponse.ReferenceNumber;
                invoice.KsefElementReferenceNumber = initSessionResponse.ElementReferenceNumber;
                invoice.KsefTimestamp = initSessionResponse.Timestamp.DateTime;
                // Processing is the only status that CheckInvoiceStatus acts on, and the status
                // checks later move the invoice to Accepted or Rejected.
                invoice.KsefStatus = InvoiceKsefStatuses.Processing;
                return invoice;
            }
            catch (Exception ex)
            {
                // The full XML is traced on failure so the rejected content can be inspected.
                if (ksefInvoiceXml != null)
                {
                    Trace.TraceError("Nie udało się wysłać faktury: " + ksefInvoiceXml);
                }
                ParseException(ex, onException, cancellationTokenSource);
            }
            return null;
        }

        /// <summary>
        /// Check invoice ksef status.
        /// Sets KsefNumber and KsefStatus when processed.
        /// Can set KsefError if there are errors.
        /// </summary>        
        /// <returns>Updated Invoice or null</returns>
        internal async Task<Invoice> CheckInvoiceStatus(Invoice invoice, Action<Exception> onException)
        {
            // Both guards below return null without making a request. For an invoice from an older
            // session, CheckSessionStatus takes an explicit session key instead.
            if (!await EnsureAuthorized(onException)) return null;

            if (invoice.KsefSessionReferenceNumber != Session.ReferenceNr) return null; // only check status of invoices in the current session
            if (invoice.KsefStatus != InvoiceKsefStatuses.Processing) return null; // only check for Processing status

            var cancellationTokenSource = new CancellationTokenSource();
            Trace.TraceInformation("Sprawdzam status faktury " + invoice.Number);
            try
            {
                var response = await m_ksefOnlineClient.Online_invoice_invoice_statusAsync(invoice.KsefElementReferenceNumber, cancellationTokenSource.Token);
                // A code above 400 rejects the invoice and exactly 200 accepts it. Any other code,
                // including 400 itself, leaves the invoice untouched and the method returns null,
                // so null also means no change.
                if (response.ProcessingCode > 400)
                {
                    invoice.KsefStatus = InvoiceKsefStatuses.Rejected;
                    invoice.KsefError = response.ProcessingDescription;
                    return invoice;
                }
                else if (response.ProcessingCode == 200)
                {
                    invoice.KsefStatus = InvoiceKsefStatuses.Accepted;
                    invoice.KsefNumber = response.InvoiceStatus.KsefReferenceNumber;
                    return invoice;
                }
            }
            catch (Exception ex)
            {
                ParseException(ex, onException, cancellationTokenSource);
            }
            return null;
        }
        /// <summary>
        /// Update invoice status for active session.
        /// Invoice Ksef Status and error set on success.
        /// </summary>
        /// <param name="invoices">Invoice set on active session with proper session ref number.</param>
        /// <returns>List of updated Invoices.</returns>
        internal async Task<List<Invoice>> CheckSessionStatus(string sessionKey, List<Invoice> invoices, Action<Exception> onException)
        {
            // Returns only the invoices whose status changed, matched by element reference number.
            // Invoices that KSeF reports with other codes are left out.
            if (!await EnsureAuthorized(onException)) return null;

            var cancellationTokenSource = new CancellationTokenSource();
            Trace.TraceInformation("Sprawdzam status sesji " + sessionKey);
            try
            {
                var updatedInvoices = new List<Invoice>();
                // ToDictionary throws on a duplicate or null element reference number. Because
                // this is inside the try, that error is reported through onException and the
                // method returns null.
                var map = invoices.ToDictionary(x=>x.KsefElementReferenceNumber, x=>x);
                List<SessionInvoiceStatusType> invStatusList = new List<SessionInvoiceStatusType>();
                SessionStatusResponse response = null;
                // Pages of 100 are requested until the offset plus the page size reaches the
                // element count. For 250 elements the offsets are 0, 100 and 200, and the loop
                // stops because 200 + 100 is not below 250.
                var page_offset = 0;
                do
                {
                    // The offset advances by the page size the server reports, not by the
                    // requested 100.
                    if (response != null) page_offset += response.PageSize;
                    response = await m_ksefOnlineClient.Online_session_session_status_reference_numberAsync(sessionKey,
                        page_size: 100,
                        page_offset: page_offset,
                        include_details: true,
                        cancellationTokenSource.Token);

                    // A page without a status list adds nothing but still counts toward the loop
                    // condition.
                    if (response.InvoiceStatusList != null)
                        invStatusList.AddRange(response.InvoiceStatusList);
                } while (response.PageOffset + response.PageSize < response.NumberOfElements);

                foreach (var invStatus in invStatusList)
                {
                    // Statuses for element numbers that are not in the passed list are ignored.
                    if (map.ContainsKey(invStatus.ElementReferenceNumber))
                    {
                        var invoice = map[invStatus.ElementReferenceNumber];
                        if (invStatus.ProcessingCode > 400)
                        {
                            invoice.KsefStatus = InvoiceKsefStatuses.Rejected;
                            invoice.KsefError = invStatus.ProcessingDescription;
                            updatedInvoices.Add(invoice);
                        }
                        else if (invStatus.ProcessingCode == 200)
                        {
                            invoice.KsefStatus = InvoiceKsefStatuses.Accepted;
                            invoice.KsefNumber = invStatus.KsefReferenceNumber;
                            updatedInvoices.Add(invoice);
                        }
                    }
                }
                return updatedInvoices;
            }
            catch (Exception ex)
            {
                ParseException(ex, onException, cancellationTokenSource);
            }
            return null;
        }
        /// <summary>
        /// Returns true when no session remains. It returns false after a failed termination and
        /// leaves Session set, so another attempt can be made.
        /// </summary>
        public async Task<bool> TerminateCurrentSession(Action<Exception> onException)
        {
            // The early check avoids waiting on the semaphore when there is nothing to end; the
            // repeated check inside covers a session ended in the meantime.
            if (Session == null) return true;
            var cancellationTokenSource = new CancellationTokenSource();
            await m_semaphore.WaitAsync();
            try
            {
                if (Session == null) return true; // ktoś wczesniej zakończył sesje - zakładamy że wszystko w porządku i wychodzimy
                Trace.TraceInformation("Przerywam sesję" + Session.ReferenceNr);
                await m_ksefOnlineClient.Online_session_session_terminate_plainAsync(cancellationTokenSource.Token);
                // Session is cleared only after the terminate call completed without an exception.
                Session = null;
                return true;
            }
            catch (Exception ex)
            {
                ParseException(ex, onException, cancellationTokenSource);
            }
            finally
            {
                m_semaphore.Release();
            }
            return false;
        }
        /// <summary>
        /// Returns a session's UPO as text, or null when none is available or fetching failed.
        /// </summary>
        public async Task<string> FetchUPO(string ksefSessionRefNr, Action<Exception> onException)
        {
            // If the requested session is the current one, it is terminated first; if that fails,
            // no fetch is made and null is returned.
            if (Session != null && ksefSessionRefNr == Session.ReferenceNr)
            {
                if (!await TerminateCurrentSession(onException)) return null;
            }
            Trace.TraceInformation("Pobieram UPO dla sesji " + ksefSessionRefNr);
            var cancellationTokenSource = new CancellationTokenSource();
            try
            {
                // The common client is used here; this class never sets a session token on it.
                var statusResponse = await m_ksefCommonClient.Common_statusAsync(ksefSessionRefNr);
                // A missing or empty UPO is traced with its processing code and description, and
                // null is returned without reporting an exception.
                if (statusResponse.Upo == null || statusResponse.Upo.Length == 0)
                {
                    Trace.TraceWarning($"Brak UPO. Response - {statusResponse.ProcessingCode}: {statusResponse.ProcessingDescription}");
                    return null;
                }
                // The UPO bytes are decoded as UTF-8.
                return Encoding.UTF8.GetString(statusResponse.Upo);
            }
            catch (Exception ex)
            {
                ParseException(ex, onException, cancellationTokenSource);
            }
            return null;
        }
        /// <summary>
        /// Check the status of the session - active invoices, errors, etc.
        /// </summary>        
        /// <returns>NumberOfElements</returns>
        public async Task<long> CheckActiveSessionStatus(Action<Exception> onException)
        {
            if (!await EnsureAuthorized(onException)) return -1;

            var cancellationTokenSource = new CancellationTokenSource();
            Trace.TraceInformation("Sprawdzam status aktywnej sesji");
            try
            {
                // Only the first page of 10, without details, is requested, because just the
                // reference number, creation time and element count are used.
                var sessionStatus = await m_ksefOnlineClient.Online_session_session_status_plainAsync(
                    page_size: 10, page_offset: 0, include_details: false, cancellationToken: cancellationTokenSource.Token);
                Trace.TraceInformation($"Sesja {sessionStatus.ReferenceNumber} utworzona {sessionStatus.CreationTimestamp}. Wysłano faktur: {sessionStatus.NumberOfElements}");
                // -1 marks failure, because a real count is never negative.
                return sessionStatus.NumberOfElements;
            }
            catch (Exception ex)
            {
                ParseException(ex, onException, cancellationTokenSource);
            }
            return -1;
        }

        /// <summary>
        /// Overload for the typed API exception, whose Result already holds the parsed error body.
        /// </summary>
        private string ExtractApiExceptionDetails(ApiException<ExceptionResponse> ex, out List<int> errorCodes)
        {
            return ExtractApiExceptionDetails(ex, ex.Result, out errorCodes);
        }

        /// <summary>
        /// Builds a message and an error code list from the KSeF error body. With no body or no
        /// detail entries, the message stays ex.Message and the code list is empty, never null.
        /// </summary>
        private string ExtractApiExceptionDetails(ApiException ex, ExceptionResponse exResponse, out List<int> errorCodes)
        {
            errorCodes = new List<int>();
            var message = ex.Message;
            if (exResponse?.Exception != null && exResponse.Exception.ExceptionDetailList.Count > 0)
            {
                // Each detail becomes one line built through Fmt and T.R from its description and
                // code, so two details give two lines joined by Environment.NewLine.
                message = string.Join(Environment.NewLine,
                    exResponse.Exception.ExceptionDetailList.Select(t => Fmt(T.R("@1 (kod błędu: @2)"), t.ExceptionDescription, t.ExceptionCode)));

                // Codes keep the detail order and may repeat; Authorize searches them for
                // BRAK_AUTORYZACJI.
                errorCodes = exResponse.Exception.ExceptionDetailList.Select(t => t.ExceptionCode).ToList();
            }
            return message;
        }

        /// <summary>
        /// Parse exception and serve user friendly exception.
        /// </summary>
        private void ParseException(Exception exception, Action<Exception> onException, CancellationTokenSource tokenSource)
        {
            // Branch order matters: the typed ApiException<ExceptionResponse> is also accepted
            // where an ApiException is expected, so it must be tested before the plain branch or
            // it would be parsed by hand.
            if (exception is XmlSchemaValidationException sve)
            {
                Trace.TraceWarning("Błąd walidacji schemy faktury " + sve.Message);
                onException(sve);
            }
            else if (exception is ApiException<ExceptionResponse> ex)
            {
                var message = ExtractApiExceptionDetails(ex, out List<int> errorCodes);
                Trace.TraceError("Exception: " + message);
                onException(new KsefException(message, ex, errorCodes));
            }
            else if (exception is ApiException te)
            {
                // Duża wada ksef. Nie mogą uzyskać faktury błedne, bo nie zawiera formatu Json z nullami. 
                // Parsujemy na własna rękę.
                var message = te.Message;
                List<int> errorCodes = new List<int>();
                try
                {
                    // If the response is not JSON of this shape, the empty catch keeps the
                    // original message and an empty code list.
                    var response = JsonConvert.DeserializeObject<ExceptionResponse>(te.Response);
                    message = ExtractApiExceptionDetails(te, response, out errorCodes);
                }
                catch { }
                Trace.TraceError("Exception: " + message);
                onException(new KsefException(message, te, errorCodes));
            }
            else if (exception is TaskCanceledException && !tokenSource.Token.IsCancellationRequested)
            {
                // The token sources created in this class are never cancelled, so a
                // TaskCanceledException reaching this branch is reported as a request timeout.
                Trace.TraceError(exception + "");
                onException(
                    new TimeoutException("Przekroczono czas okrekiwania na odpowiedź", exception));
            }
            else
            {
                // Any other exception is traced and passed on unchanged.
                Trace.TraceError(exception + "");
                onException(exception);
            }
        }

        /// <summary>
        /// Encrypts the KSeF token, tied to the challenge time, with the public key of the current
        /// environment and returns it as Base64.
        /// </summary>
        private string EncryptToken(DateTimeOffset challengeTimestamp)
        {
            // The plaintext is the token, a pipe and the challenge time in Unix milliseconds; a
            // timestamp of 1700000000000 ms gives "<token>|1700000000000".
            var tokenWithTimeStamp = KsefToken + "|" + challengeTimestamp.ToUnixTimeMilliseconds();

            DateUtils.FromDateTimeOffset(challengeTimestamp);

            var strData = Encoding.UTF8.GetBytes(tokenWithTimeStamp);
            string publicKey;
            // The key file follows the environment chosen in the constructor, matching the server
            // that ApiUrl points to only if both were set consistently.
            if (KsefEnvironment == KsefEnvironments.Test)
                publicKey = db.RBase("publicKey_test.xml", "Keys.KSeF");
            else if (KsefEnvironment == KsefEnvironments.Demo)
                publicKey = db.RBase("publicKey_demo.xml", "Keys.KSeF");
            else publicKey = db.RBase("publicKey_prod.xml", "Keys.KSeF");

            using (var provider = new RSACryptoServiceProvider())
            {
                // The key is loaded from its XML form, the false argument selects PKCS#1 v1.5
                // padding instead of OAEP, and the ciphertext is Base64-encoded.
                provider.FromXmlString(publicKey);
                return Convert.ToBase64String(provider.Encrypt(strData, false));
            }
        }
    }
}
