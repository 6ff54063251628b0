/*
 * Deletes one message from the PEF events queue by its id with an HTTP DELETE that sends no body.
 * It turns 404, 403, 500 and 401 replies into PefLogicException carrying the server's description
 * and the numeric status.
 */
using System.Net;
using System.Net.Http;
using magazyn.Logika.eFaktury.PEF.Exceptions;
using Newtonsoft.Json;

using magazyn.Logika.REST.Exceptions;
using magazyn.Logika;

namespace magazyn.Logika.eFaktury.PEF.RestMethods
{
    internal class RestDeleteMessage : RestPefService
    {
        #region C-tor

        public RestDeleteMessage(HttpClient _httpClient, string pefMessageID)
            : base(_httpClient, "/events-queue/messages/" + pefMessageID, HttpMethod.Delete) {}

        #endregion C-tor

        #region RestDeleteMessageData

        public class RestDeleteMessageData : RestServiceData
        {
            #region C-tor

            public RestDeleteMessageData() {}

            #endregion C-tor
        }

        #endregion RestDeleteMessageData

        #region Overrides

        protected override System.Type GetResponseType()
        {
            return typeof(RestDeleteMessageData);
        }

        /// <summary>
        /// Leaves the request without content, because the message id travels only in the URL.
        /// </summary>
        protected override void PrepareRequest(HttpRequestMessage request) {}

        protected override void ParseError(HttpResponseMessage response)
        {
            // For example, a 404 reply yields PefLogicException(description, 404). Any status not
            // listed falls through without throwing.
            switch(response.StatusCode)
            {
                case HttpStatusCode.NotFound:
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.Unauthorized:
                    RestDeleteMessageData data = (RestDeleteMessageData)JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result, GetResponseType());
                    throw new PefLogicException(data.Description, (int)response.StatusCode);
            }
        }

        #endregion Overrides
    }
}
