using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    /// <summary>
    /// Client of the "common" part of the KSeF API, which needs no session token.
    /// </summary>
    public class KsefCommon : KsefClientBase
    {
        public KsefCommon(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// GET common/Status/{ReferenceNumber}: state of a session, with its UPO once the session
        /// has been closed and processed.
        /// </summary>
        public Task<StatusResponse> Common_statusAsync(string referenceNumber)
        {
            return Common_statusAsync(referenceNumber, CancellationToken.None);
        }

        public Task<StatusResponse> Common_statusAsync(string referenceNumber, CancellationToken cancellationToken)
        {
            return SendAsync<StatusResponse>(HttpMethod.Get, "common/Status/" + System.Uri.EscapeDataString(referenceNumber), null, cancellationToken);
        }
    }
}
