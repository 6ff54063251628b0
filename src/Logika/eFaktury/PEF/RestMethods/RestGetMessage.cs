/*
 * Polls the PEF events queue for its next message with a GET and records how many messages the
 * queue holds. ParseResponse treats 204 as an empty queue, setting MessagesCount to 0 and
 * returning null. For other replies it requires the X-PEF-QueueLength header to fill MessagesCount
 * before passing the JSON body to the base parser as RestGetMessageData. That data has one
 * property per message kind, all built on MessageBase. The nested enums supply the document types,
 * statuses, warnings and error codes those messages carry, with LocalizedDescription texts for
 * display.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using magazyn.Logika;
using magazyn.Logika.eFaktury.PEF.Exceptions;
using Newtonsoft.Json;

using magazyn.Commons.Attributes;
using magazyn.Logika.REST.Exceptions;

namespace magazyn.Logika.eFaktury.PEF.RestMethods
{
    internal class RestGetMessage : RestPefService
    {
        #region RestGetMessageData

        /// <summary>
        /// Each property maps one message kind in the JSON body. Properties for kinds missing from
        /// the body stay null after deserialization.
        /// </summary>
        public class RestGetMessageData : RestServiceData
        {
            #region Properties

            public ReceivedDocumentStatusChangedMessage ReceivedDocumentStatusChangedMessage { get; set; }
            public SentDocumentStatusChangedMessage SentDocumentStatusChangedMessage { get; set; }
            public SentDocumentErrorMessage SentDocumentErrorMessage { get; set; }
            public DocumentReceivedMessage DocumentReceivedMessage { get; set; }
            public DocumentSentFromOtherSourceMessage DocumentSentFromOtherSourceMessage { get; set; }

            #endregion Properties

            #region C-tor

            public RestGetMessageData() {}

            #endregion C-tor
        }

        #endregion RestGetMessageData

        /// <summary>
        /// Queue length taken from the last parsed reply: ParseResponse writes it, and it is 0
        /// after a 204.
        /// </summary>
        public int MessagesCount { get; set; }

        #region C-tor

        public RestGetMessage(HttpClient _httpClient) : base(_httpClient, "/events-queue/messages", HttpMethod.Get) {}

        #endregion C-tor

        #region Overrides

        protected override Type GetResponseType()
        {
            return typeof(RestGetMessageData);
        }

        protected override async Task<object> ParseResponse(HttpResponseMessage response)
        {
            // A 204 means the queue is empty, so there is no body to parse. Null is returned and
            // the header check below is skipped.
            if(response.StatusCode == HttpStatusCode.NoContent)
            {
                MessagesCount = 0;
                return null;
            }

            // The header must be present on every non-204 reply that gets here, and only its first
            // value is used. For example, "5" sets MessagesCount to 5, while "abc" or a missing
            // header throws PefSyntaxException before the body is parsed, leaving MessagesCount at
            // its previous value.
            if(response.Headers.Contains("X-PEF-QueueLength"))
            {
                string queueLength = response.Headers.GetValues("X-PEF-QueueLength").First();
                int count = 0;
                if(int.TryParse(queueLength, out count))
                {
                    MessagesCount = count;
                }
                else
                {
                    throw new PefSyntaxException("X-PEF-QueueLength not integer");
                }
            }
            else
            {
                throw new PefSyntaxException("No X-PEF-QueueLength header");
            }

            return await base.ParseResponse(response);
        }

        /// <summary>
        /// A 401, 403 or 500 throws PefLogicException with the body's description. If the body
        /// deserializes to null (for example an empty body), it throws RestException with the
        /// reason phrase instead. Other codes return without throwing.
        /// </summary>
        protected override void ParseError(HttpResponseMessage response)
        {
            switch(response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.InternalServerError:
                    RestGetMessageData data = (RestGetMessageData)JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result, GetResponseType());
                    if(data != null)
                        throw new PefLogicException(data.Description);
                    throw new RestException(response.ReasonPhrase, response.StatusCode);
            }
        }

        #region MessageBase

        /// <summary>
        /// Fields shared by all five message kinds: the queue message id and the document id.
        /// </summary>
        public class MessageBase
        {
            #region Properties

            public string MessageId { get; set; }
            public string DocumentId { get; set; }

            #endregion Properties

            #region C-tor

            public MessageBase() {}

            #endregion C-tor
        }

        #endregion MessageBase

        #region ReceivedDocumentStatusChangedMessage

        public class ReceivedDocumentStatusChangedMessage : MessageBase
        {
            #region Properties

            public ReceivedDocumentStatus Status { get; set; }

            #endregion Properties

            #region C-tor

            public ReceivedDocumentStatusChangedMessage() {}

            #endregion C-tor
        }

        #endregion ReceivedDocumentStatusChangedMessage

        #region SentDocumentStatusChangedMessage

        public class SentDocumentStatusChangedMessage : MessageBase
        {
            #region Properties

            public SentDocumentStatus Status { get; set; }

            #endregion Properties

            #region C-tor

            public SentDocumentStatusChangedMessage() {}

            #endregion C-tor
        }

        #endregion SentDocumentStatusChangedMessage

        #region SentDocumentErrorMessage

        /// <summary>
        /// One reason a sent document failed; ErrorCode takes its value from the ErrorCodes enum
        /// below.
        /// </summary>
        public class Error
        {
            #region Properties

            public ErrorCodes ErrorCode { get; set; }
            public string ErrorMessage { get; set; }

            #endregion Properties

            #region C-tor

            public Error() {}

            #endregion C-tor
        }

        /// <summary>
        /// Holds all errors reported for one sent document, so one message may list several
        /// reasons.
        /// </summary>
        public class SentDocumentErrorMessage : MessageBase
        {
            #region Properties

            public Error[] Errors { get; set; }

            #endregion Properties

            #region C-tor

            public SentDocumentErrorMessage() {}

            #endregion C-tor
        }

        #endregion SentDocumentErrorMessage

        #region DocumentReceivedMessage

        /// <summary>
        /// Document kinds used in received and other-source messages. Newtonsoft maps JSON enum
        /// values by member name or by number, so renaming or reordering members changes what
        /// incoming messages deserialize to.
        /// </summary>
        public enum DocumentTypes
        {
            [LocalizedDescription("Nota kredytowa")]
            CREDIT_NOTE,
            [LocalizedDescription("Awizo wysyłki")]
            DESPATCH_ADVICE,
            [LocalizedDescription("Faktura")]
            INVOICE,
            [LocalizedDescription("Korekta faktury")]
            INVOICE_CORRECTION,
            [LocalizedDescription("Zamówienie")]
            ORDER,
            [LocalizedDescription("Potwierdzenie odbioru")]
            RECEIPT_ADVICE
        }

        /// <summary>
        /// Warnings that business validation may attach to a received document. Their values are
        /// implicit, 0 to 8 in declaration order, so a member inserted mid-list would shift the
        /// numbers of those after it.
        /// </summary>
        public enum BusinessValidationReportWarning
        {
            [LocalizedDescription("Brak danych kontrahenta")]
            EMPTY_CONTRACT_ID,
            [LocalizedDescription("Nie powiązano z zamówieniem")]
            EMPTY_ORDER_REFERENCE,
            [LocalizedDescription("Nie powiązano z dokumentem wysyłkowym")]
            EMPTY_DESPATCH_DOCUMENT_REFERENCE,
            [LocalizedDescription("Nie powiązano z paragonem")]
            EMPTY_RECEIPT_DOCUMENT_REFERENCE,
            [LocalizedDescription("Nie powiązano z fakturą")]
            EMPTY_INVOICE_DOCUMENT_REFERENCE,
            [LocalizedDescription("Brak powiązanego zamówienia")]
            REFERENCED_ORDER_NOT_FOUND,
            [LocalizedDescription("Brak powiązanego dokumentu wysyłkowego")]
            REFERENCED_DESPATCH_NOT_FOUND,
            [LocalizedDescription("Brak powiązanego paragonu")]
            REFERENCED_RECEIPT_NOT_FOUND,
            [LocalizedDescription("Brak powiązanej faktury")]
            REFERENCED_INVOICE_NOT_FOUND
        }

        /// <summary>
        /// Business validation result for a received document: when the report was made and which
        /// warnings it found.
        /// </summary>
        public class BusinessValidationReport
        {
            #region Properties

            public DateTime ReportDate { get; set; }
            public BusinessValidationReportWarning[] Warnings { get; set; }

            #endregion Properties

            #region C-tor

            public BusinessValidationReport() {}

            #endregion C-tor
        }

        /// <summary>
        /// Signals a received document and carries its type and its business validation report.
        /// </summary>
        public class DocumentReceivedMessage : MessageBase
        {
            #region Properties

            public DocumentTypes DocumentType { get; set; }
            public BusinessValidationReport BusinessValidationReport { get; set; }

            #endregion Properties

            #region C-tor

            public DocumentReceivedMessage() {}

            #endregion C-tor
        }

        #endregion DocumentReceivedMessage

        #region DocumentSentFromOtherSourceMessage

        /// <summary>
        /// Same as DocumentReceivedMessage but without a validation report.
        /// </summary>
        public class DocumentSentFromOtherSourceMessage : MessageBase
        {
            #region Properties

            public DocumentTypes DocumentType { get; set; }

            #endregion Properties

            #region C-tor

            public DocumentSentFromOtherSourceMessage() {}

            #endregion C-tor
        }

        #endregion DocumentSentFromOtherSourceMessage

        #region Enums

        /// <summary>
        /// Delivery stages of a document sent from this side. The explicit values 0 to 3 keep the
        /// numbers fixed even if members are reordered.
        /// </summary>
        public enum SentDocumentStatus
        {
            [LocalizedDescription("Przetwarzanie")]
            PENDING = 0,
            [LocalizedDescription("Wysłany")]
            SENT = 1,
            [LocalizedDescription("Dostarczony")]
            RECEIVED = 2,
            [LocalizedDescription("Odczytany")]
            READ = 3
        }

        /// <summary>
        /// Stages of a received document. Its values 0 and 1 differ from SentDocumentStatus, where
        /// RECEIVED is 2 and READ is 3, so the two enums cannot be cast into each other.
        /// </summary>
        public enum ReceivedDocumentStatus
        {
            [LocalizedDescription("Dostarczony")]
            RECEIVED = 0,
            [LocalizedDescription("Odczytany")]
            READ = 1
        }

        /// <summary>
        /// The explicit numbers let a numeric ErrorCode map to the member with the same value, e.g.
        /// 403 to ENDPOINT_NOT_REGISTERED.
        /// </summary>
        public enum ErrorCodes
        {
            [LocalizedDescription("Błędne żądanie.")]
            BAD_REQUEST = 401,  // nieprawidłowe wypełnienie pola X-PEF-DocumentType w nagłówku zapytania.
            [LocalizedDescription("Błąd walidacji treści dokumentu.")]  // dokument niezgodny z aktualną wersją struktur
            VALIDATION_ERROR = 402,
            [LocalizedDescription("Endpoint odbiorcy dokumentu nie jest zarejestrowany w sieci PEPPOL.")]
            ENDPOINT_NOT_REGISTERED = 403,  // dokument o polu ParticipantID niezarejestrowanym w sieci PEPPOL
            [LocalizedDescription("Odbiorca nie obsługuje danego typu dokumentu.")]
            DOCUMENT_TYPE_NOT_SUPPORTED = 404,  // odbiorca nie obsługuje danego typu dokumentu
            [LocalizedDescription("Błąd dostarczenia dokumentu. Mimo prób ponowienia transmisji dostarczenie dokumentu nie było możliwe.")]
            DELIVERY_FAILED = 501   // wyczerpanie ponawiania wysyłki, nie udalo sie wysłac dok. - nie ma takiego endpointa w internecie
        }
        #endregion Enums
        #endregion Overrides
    }
}
