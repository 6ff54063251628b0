using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    /// <summary>
    /// Client of the interactive ("online") part of the KSeF API: authorisation, session, sending
    /// invoices and reading their state. Calls after the session opening need SessionToken.
    /// </summary>
    public class KsefOnline : KsefClientBase
    {
        public KsefOnline(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// Token of the open session; sent with every call.
        /// </summary>
        public string SessionToken
        {
            get { return SessionTokenHeader; }
            set { SessionTokenHeader = value; }
        }

        /// <summary>
        /// POST online/Session/AuthorisationChallenge: a challenge and its time, to be used in the
        /// session opening request.
        /// </summary>
        public Task<AuthorisationChallengeResponse> Online_session_authorisation_challengeAsync(AuthorisationChallengeRequest body, CancellationToken cancellationToken)
        {
            return SendAsync<AuthorisationChallengeResponse>(HttpMethod.Post, "online/Session/AuthorisationChallenge", JsonContent(body), cancellationToken);
        }

        /// <summary>
        /// POST online/Session/InitToken: opens a session with the InitSessionTokenRequest XML.
        /// </summary>
        public Task<InitSessionResponse> Online_session_session_token_initAsync(Stream body, CancellationToken cancellationToken)
        {
            var content = new StreamContent(body);
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            return SendAsync<InitSessionResponse>(HttpMethod.Post, "online/Session/InitToken", content, cancellationToken);
        }

        /// <summary>
        /// PUT online/Invoice/Send: queues one invoice in the open session.
        /// </summary>
        public Task<SendInvoiceResponse> Online_invoice_invoice_sendAsync(SendInvoiceRequest body, CancellationToken cancellationToken)
        {
            return SendAsync<SendInvoiceResponse>(HttpMethod.Put, "online/Invoice/Send", JsonContent(body), cancellationToken);
        }

        /// <summary>
        /// GET online/Invoice/Status/{InvoiceElementReferenceNumber}.
        /// </summary>
        public Task<InvoiceStatusResponse> Online_invoice_invoice_statusAsync(string invoiceElementReferenceNumber, CancellationToken cancellationToken)
        {
            return SendAsync<InvoiceStatusResponse>(HttpMethod.Get,
                "online/Invoice/Status/" + System.Uri.EscapeDataString(invoiceElementReferenceNumber), null, cancellationToken);
        }

        /// <summary>
        /// GET online/Session/Status/{ReferenceNumber}: state of a session of this context with a
        /// page of its invoice list.
        /// </summary>
        public Task<SessionStatusResponse> Online_session_session_status_reference_numberAsync(string referenceNumber, int? page_size, int? page_offset, bool? include_details, CancellationToken cancellationToken)
        {
            return SendAsync<SessionStatusResponse>(HttpMethod.Get,
                WithQuery("online/Session/Status/" + System.Uri.EscapeDataString(referenceNumber),
                    new KeyValuePair<string, object>("PageSize", page_size),
                    new KeyValuePair<string, object>("PageOffset", page_offset),
                    new KeyValuePair<string, object>("IncludeDetails", include_details)),
                null, cancellationToken);
        }

        /// <summary>
        /// GET online/Session/Status: state of the open session.
        /// </summary>
        public Task<SessionStatusResponse> Online_session_session_status_plainAsync(int? page_size, int? page_offset, bool? include_details, CancellationToken cancellationToken)
        {
            return SendAsync<SessionStatusResponse>(HttpMethod.Get,
                WithQuery("online/Session/Status",
                    new KeyValuePair<string, object>("PageSize", page_size),
                    new KeyValuePair<string, object>("PageOffset", page_offset),
                    new KeyValuePair<string, object>("IncludeDetails", include_details)),
                null, cancellationToken);
        }

        /// <summary>
        /// GET online/Session/Terminate: closes the open session; its UPO is produced afterwards.
        /// </summary>
        public Task<TerminateSessionResponse> Online_session_session_terminate_plainAsync(CancellationToken cancellationToken)
        {
            return SendAsync<TerminateSessionResponse>(HttpMethod.Get, "online/Session/Terminate", null, cancellationToken);
        }
    }
}
