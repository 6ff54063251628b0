/*
 * Tells PEF that a received document has been read by POSTing to its read-confirmation path, and
 * maps failure statuses to exceptions. ParseError reads the body first so it can use the server
 * description. It falls back to "n/a" when the body is empty or deserializes to null.
 */
using System;
using System.Net;
using System.Net.Http;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.eFaktury.PEF.Exceptions;

using magazyn.Logika.REST.Exceptions;
using Newtonsoft.Json;

namespace magazyn.Logika.eFaktury.PEF.RestMethods
{
    internal class RestPostReadConfirmation : RestPefService
    {
        #region RestPostReadConfirmationData

        public class RestPostReadConfirmationData : RestServiceData
        {
            #region C-tor

            public RestPostReadConfirmationData() {}

            #endregion C-tor
        }

        #endregion RestPostReadConfirmationData

        #region C-tor

        public RestPostReadConfirmation(HttpClient _httpClient, string pefDocumentId)
            : base(_httpClient, "/documents/" + pefDocumentId + "/read-confirmation", HttpMethod.Post) { }

        #endregion C-tor

        #region Overrides

        protected override Type GetResponseType()
        {
            return typeof(RestPostReadConfirmationData);
        }

        protected override void ParseError(HttpResponseMessage response)
        {
            // The body is read up front for every status, though only 401, 403 and 500 use the
            // description; 400 and 404 throw fixed localized messages.
            string json = response.Content.ReadAsStringAsync().Result;
            string description = "n/a";
            RestPostReadConfirmationData data = null;
            if (Str.IsEmpty(json) == false)
            {
                data = (RestPostReadConfirmationData) JsonConvert.DeserializeObject(json, GetResponseType());
                if (data != null)
                {
                    description = data.Description;
                }
            }
            // For example, a 403 with an empty body throws RestException("n/a", Forbidden), and a
            // 500 throws PefInternalServerException with the description. Any status not listed
            // returns without throwing.
            switch(response.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                    throw new PefLogicException(T.R("Dokument nie może zostać oznaczony jako odczytany (nie został jeszcze odebrany)"));
                case HttpStatusCode.NotFound:
                    throw new PefLogicException(T.R("Brak dokumentu o podanym identyfikatorze"));
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                    throw new RestException(description, response.StatusCode);
                case HttpStatusCode.InternalServerError:
                    throw new PefInternalServerException(description);
            }
        }

        #endregion Overrides
    }
}
