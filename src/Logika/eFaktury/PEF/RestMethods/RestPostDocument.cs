/*
 * Sends one UblInvoice to PEF as an XML document by POSTing to /documents. PrepareRequest tags the
 * request with the INVOICE type and Ubl format headers, serializes the invoice into a UTF-8 XML
 * body and traces the whole request. ParseError turns 400, 401, 403 and 500 replies into
 * RestException. A successful reply is read as RestPostDocumentData with the new document id and
 * its status.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Xml.Serialization;

using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.Helpers;
using magazyn.Logika.eFaktury.PEF.Exceptions;
using magazyn.Logika.eFaktury.PEF.Model.Ubl;

using magazyn.Logika.REST.Exceptions;
using Newtonsoft.Json;

namespace magazyn.Logika.eFaktury.PEF.RestMethods
{
    internal class RestPostDocument : RestPefService
    {
        #region RestPostDocumentData

        public class RestPostDocumentData : RestServiceData
        {
            public string DocumentId { get; set; }
            public string Status { get; set; }

            #region C-tor

            public RestPostDocumentData() {}

            #endregion C-tor
        }

        #endregion RestPostDocumentData

        /// <summary>
        /// Serialized in PrepareRequest, not in the constructor.
        /// </summary>
        private UblInvoice m_ublInvoice;

        #region C-tor

        public RestPostDocument(HttpClient _httpClient, UblInvoice invoice) : base(_httpClient, "/documents", HttpMethod.Post)
        {
            m_ublInvoice = invoice;
        }

        #endregion C-tor

        #region Overrides

        protected override Type GetResponseType()
        {
            return typeof(RestPostDocumentData);
        }

        protected override void PrepareRequest(HttpRequestMessage request)
        {
            // The type header is fixed to INVOICE, so this class only ever sends invoices.
            request.Headers.Add("X-PEF-DocumentType", "INVOICE");
            request.Headers.Add("X-PEF-DocumentFormat", "Ubl");

            // Materiały do budowania UBL: http://docs.oasis-open.org/ubl/os-UBL-2.1/xsd/maindoc/UBL-Invoice-2.1.xsd

            XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(UblInvoice));

            StringBuilder sb = new StringBuilder();
            using(StringWriterUtf8 w = new StringWriterUtf8(sb))
            {
                serializer.Serialize(w, m_ublInvoice);
                // The text is taken from sb while the writer is still open, and StringContent
                // encodes it as UTF-8 with media type application/xml.
                request.Content = new StringContent(sb.ToString(), Encoding.UTF8, "application/xml");
            }

            System.Diagnostics.Trace.TraceInformation("Wysyłam dokument: " + request);
            // Logs the full XML body on every send.
            System.Diagnostics.Trace.TraceInformation("Wysyłam dokument - content: " + request.Content.ReadAsStringAsync().Result);
        }

        protected override void ParseError(HttpResponseMessage response)
        {
            switch(response.StatusCode)
            {
                // For these codes the JSON body decides the message. A null result (e.g. an empty
                // body) gives the reason phrase, 400 gives the validation errors joined by
                // ErrorsToString, and the others give Description. Other codes return without
                // throwing.
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.InternalServerError:
                    RestPostDocumentData data = (RestPostDocumentData) JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result, GetResponseType());

                    if(data == null)
                        throw new RestException(response.ReasonPhrase, response.StatusCode);

                    if(response.StatusCode == HttpStatusCode.BadRequest)
                        throw new RestException(data.ErrorsToString(), response.StatusCode);

                    throw new RestException(data.Description, response.StatusCode);
            }
        }

        #endregion Overrides
    }
}
