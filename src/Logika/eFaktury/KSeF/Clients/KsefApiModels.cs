/*
 * Shapes the JSON bodies exchanged with KSeF: the authorisation challenge request and its answer,
 * the session-opening answer with its token, the invoice send request and its answer, the
 * per-invoice and per-session status answers, the termination and final status answers, and the
 * error body. Newtonsoft.Json attributes enforce the contract. Required.Always makes
 * deserialization throw JsonSerializationException when a member is missing or null, and makes
 * serialization throw when such a member is null. NullValueHandling.Ignore drops null members from
 * written JSON and skips null values when reading, which leaves the property's initial value in
 * place. Members with neither setting fall back to the type's default, such as 0 for numbers, when
 * the field is absent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    // Request and response bodies of the KSeF API (version 1, "online" and "common" parts) that the
    // program sends and reads; JSON names as in the API's specification.

    /// <summary>
    /// Context of an authorisation: the company by its NIP ("onip").
    /// </summary>
    public class SubjectIdentifierByCompanyType
    {
        /// <summary>
        /// Defaults to "onip", so a caller only has to set Identifier; a null Identifier makes
        /// serialization of the whole request fail.
        /// </summary>
        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; } = "onip";

        [JsonProperty("identifier", Required = Required.Always)]
        public string Identifier { get; set; }
    }

    public class AuthorisationChallengeRequest
    {
        /// <summary>
        /// Required.Always, so a request without a context cannot be written.
        /// </summary>
        [JsonProperty("contextIdentifier", Required = Required.Always)]
        public SubjectIdentifierByCompanyType ContextIdentifier { get; set; }
    }

    public class AuthorisationChallengeResponse
    {
        [JsonProperty("timestamp", Required = Required.Always)]
        public DateTimeOffset Timestamp { get; set; }

        /// <summary>
        /// Challenge text issued by the service. Together with Timestamp it is all this answer
        /// carries, and reading fails unless both are present.
        /// </summary>
        [JsonProperty("challenge", Required = Required.Always)]
        public string Challenge { get; set; }
    }

    public class SessionTokenType
    {
        [JsonProperty("token", Required = Required.Always)]
        public string Token { get; set; }
    }

    /// <summary>
    /// Answer to the session opening (InitToken): the session's reference number and its token.
    /// </summary>
    public class InitSessionResponse
    {
        [JsonProperty("timestamp", Required = Required.Always)]
        public DateTimeOffset Timestamp { get; set; }

        [JsonProperty("referenceNumber", Required = Required.Always)]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Nested object holding only Token; a missing or null sessionToken aborts deserialization
        /// of the whole answer.
        /// </summary>
        [JsonProperty("sessionToken", Required = Required.Always)]
        public SessionTokenType SessionToken { get; set; }
    }

    public class HashSHAType
    {
        [JsonProperty("algorithm", Required = Required.Always)]
        public string Algorithm { get; set; }

        /// <summary>
        /// Algorithm and Encoding are plain strings, written exactly as given.
        /// </summary>
        [JsonProperty("encoding", Required = Required.Always)]
        public string Encoding { get; set; }

        /// <summary>
        /// Written as base64 text.
        /// </summary>
        [JsonProperty("value", Required = Required.Always)]
        public byte[] Value { get; set; }
    }

    /// <summary>
    /// Hash and size of a file of at most 1 MB.
    /// </summary>
    public class File1MBHashType
    {
        /// <summary>
        /// Bundles the hash with FileSize, the length in bytes as a long.
        /// </summary>
        [JsonProperty("hashSHA", Required = Required.Always)]
        public HashSHAType HashSHA { get; set; }

        [JsonProperty("fileSize", Required = Required.Always)]
        public long FileSize { get; set; }
    }

    /// <summary>
    /// Invoice sent unencrypted ("plain"); the body is written as base64 text.
    /// </summary>
    public class InvoicePayloadPlainType
    {
        /// <summary>
        /// Preset to "plain", so InvoiceBody is the only member of this type a caller must fill.
        /// </summary>
        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; } = "plain";

        /// <summary>
        /// Newtonsoft writes a byte array as one base64 string and reads it back the same way, so
        /// no manual encoding is needed.
        /// </summary>
        [JsonProperty("invoiceBody", Required = Required.Always)]
        public byte[] InvoiceBody { get; set; }
    }

    public class SendInvoiceRequest
    {
        [JsonProperty("invoiceHash", Required = Required.Always)]
        public File1MBHashType InvoiceHash { get; set; }

        [JsonProperty("invoicePayload", Required = Required.Always)]
        public InvoicePayloadPlainType InvoicePayload { get; set; }
    }

    public class SendInvoiceResponse
    {
        [JsonProperty("timestamp", Required = Required.Always)]
        public DateTimeOffset Timestamp { get; set; }

        [JsonProperty("referenceNumber", Required = Required.Always)]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Not required here, unlike in the status answers: an absent processingCode reads as 0,
        /// and an absent description reads as null.
        /// </summary>
        [JsonProperty("processingCode")]
        public int ProcessingCode { get; set; }

        [JsonProperty("processingDescription")]
        public string ProcessingDescription { get; set; }

        /// <summary>
        /// Required, so an answer without an element reference fails to deserialize.
        /// </summary>
        [JsonProperty("elementReferenceNumber", Required = Required.Always)]
        public string ElementReferenceNumber { get; set; }
    }

    public class InvoiceStatusType
    {
        [JsonProperty("invoiceNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string InvoiceNumber { get; set; }

        [JsonProperty("ksefReferenceNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string KsefReferenceNumber { get; set; }

        /// <summary>
        /// Nullable, so a missing timestamp stays null instead of becoming DateTimeOffset's minimum
        /// value.
        /// </summary>
        [JsonProperty("acquisitionTimestamp", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? AcquisitionTimestamp { get; set; }
    }

    /// <summary>
    /// Processing state of one sent invoice; InvoiceStatus carries its KSeF number once accepted.
    /// </summary>
    public class InvoiceStatusResponse
    {
        [JsonProperty("timestamp", Required = Required.Always)]
        public DateTimeOffset Timestamp { get; set; }

        [JsonProperty("referenceNumber", Required = Required.Always)]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Required in this answer, so a missing code fails deserialization instead of reading as
        /// 0.
        /// </summary>
        [JsonProperty("processingCode", Required = Required.Always)]
        public int ProcessingCode { get; set; }

        [JsonProperty("processingDescription", Required = Required.Always)]
        public string ProcessingDescription { get; set; }

        [JsonProperty("elementReferenceNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string ElementReferenceNumber { get; set; }

        /// <summary>
        /// Must be present and non-null even when the invoice has no KSeF number yet; all of its
        /// own members may then be null.
        /// </summary>
        [JsonProperty("invoiceStatus", Required = Required.Always)]
        public InvoiceStatusType InvoiceStatus { get; set; }
    }

    /// <summary>
    /// State of one invoice on the session's invoice list.
    /// </summary>
    public class SessionInvoiceStatusType
    {
        [JsonProperty("invoiceNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string InvoiceNumber { get; set; }

        [JsonProperty("ksefReferenceNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string KsefReferenceNumber { get; set; }

        [JsonProperty("acquisitionTimestamp", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? AcquisitionTimestamp { get; set; }

        /// <summary>
        /// The only required identifier of a list entry; the invoice number and the KSeF number may
        /// both be absent.
        /// </summary>
        [JsonProperty("elementReferenceNumber", Required = Required.Always)]
        public string ElementReferenceNumber { get; set; }

        [JsonProperty("processingCode", Required = Required.Always)]
        public int ProcessingCode { get; set; }

        [JsonProperty("processingDescription", Required = Required.Always)]
        public string ProcessingDescription { get; set; }
    }

    /// <summary>
    /// State of a session with one page of its invoice list (PageOffset, PageSize of
    /// NumberOfElements).
    /// </summary>
    public class SessionStatusResponse
    {
        [JsonProperty("timestamp", Required = Required.Always)]
        public DateTimeOffset Timestamp { get; set; }

        [JsonProperty("creationTimestamp", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? CreationTimestamp { get; set; }

        [JsonProperty("referenceNumber", Required = Required.Always)]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Not required: when the field is absent the count reads as 0, the same as for a session
        /// with no invoices. Absent pageSize and pageOffset likewise read as 0.
        /// </summary>
        [JsonProperty("numberOfElements")]
        public long NumberOfElements { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        [JsonProperty("pageOffset")]
        public int PageOffset { get; set; }

        [JsonProperty("processingCode", Required = Required.Always)]
        public int ProcessingCode { get; set; }

        [JsonProperty("processingDescription", Required = Required.Always)]
        public string ProcessingDescription { get; set; }

        /// <summary>
        /// Stays null when the answer has no list, so iterating it needs a null check first.
        /// </summary>
        [JsonProperty("invoiceStatusList", NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<SessionInvoiceStatusType> InvoiceStatusList { get; set; }
    }

    public class TerminateSessionResponse
    {
        [JsonProperty("timestamp", Required = Required.Always)]
        public DateTimeOffset Timestamp { get; set; }

        [JsonProperty("referenceNumber", Required = Required.Always)]
        public string ReferenceNumber { get; set; }

        [JsonProperty("processingCode", Required = Required.Always)]
        public int ProcessingCode { get; set; }

        [JsonProperty("processingDescription", Required = Required.Always)]
        public string ProcessingDescription { get; set; }
    }

    /// <summary>
    /// State of a (closed) session from the common part of the API; Upo holds the official
    /// receipt (UPO) once it has been produced.
    /// </summary>
    public class StatusResponse
    {
        [JsonProperty("timestamp", Required = Required.Always)]
        public DateTimeOffset Timestamp { get; set; }

        [JsonProperty("referenceNumber", Required = Required.Always)]
        public string ReferenceNumber { get; set; }

        [JsonProperty("processingCode", Required = Required.Always)]
        public int ProcessingCode { get; set; }

        [JsonProperty("processingDescription", Required = Required.Always)]
        public string ProcessingDescription { get; set; }

        /// <summary>
        /// Null until the receipt exists; when present it arrives base64-encoded and the serializer
        /// decodes it to raw bytes.
        /// </summary>
        [JsonProperty("upo", NullValueHandling = NullValueHandling.Ignore)]
        public byte[] Upo { get; set; }
    }

    public class ExceptionDetailType
    {
        /// <summary>
        /// ExceptionCode is a plain int, so Ignore only matters when reading: a JSON null leaves 0,
        /// and writing always emits the number.
        /// </summary>
        [JsonProperty("exceptionCode", NullValueHandling = NullValueHandling.Ignore)]
        public int ExceptionCode { get; set; }

        [JsonProperty("exceptionDescription", NullValueHandling = NullValueHandling.Ignore)]
        public string ExceptionDescription { get; set; }
    }

    public class ExceptionType
    {
        [JsonProperty("serviceCtx", NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceCtx { get; set; }

        [JsonProperty("serviceCode", NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceCode { get; set; }

        [JsonProperty("serviceName", NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceName { get; set; }

        [JsonProperty("timestamp", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? Timestamp { get; set; }

        [JsonProperty("referenceNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Starts as an empty list. When reading, Newtonsoft fills this existing list rather than
        /// replacing it, and a missing or null field leaves it empty.
        /// </summary>
        [JsonProperty("exceptionDetailList", NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ExceptionDetailType> ExceptionDetailList { get; set; } = new List<ExceptionDetailType>();
    }

    /// <summary>
    /// Body of an error answer: the error codes and descriptions of the failed call.
    /// </summary>
    public class ExceptionResponse
    {
        /// <summary>
        /// Null when the error body has no exception object, so reading its codes needs a null
        /// check first.
        /// </summary>
        [JsonProperty("exception", NullValueHandling = NullValueHandling.Ignore)]
        public ExceptionType Exception { get; set; }
    }
}
