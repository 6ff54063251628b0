/*
 * Turns one message polled from the PEF REST service into a PefMessage holding the remote message
 * id, document id, message type and a translated text for the user. FromRestGetMessageData checks
 * the payload's optional sub-messages in a fixed order and builds the result from the first one
 * that is not null. The error and sent-status branches call LocalizeDocID, which asks InvoiceDAO
 * for the matching local invoice so the text shows its number rather than the remote id.
 */
using System;
using magazyn.Logika.eFaktury.PEF.Model;
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using static magazyn.Logika.eFaktury.PEF.RestMethods.RestGetMessage;
using magazyn.Logika.eFaktury.PEF.Exceptions;
using magazyn.Logika.DAO.Documents;

namespace magazyn.Logika.eFaktury.PEF.Adapters
{
    class PefMessageAdapter
    {
        /// <summary>
        /// Three different sub-messages all map to DocumentStatusChanged, so callers can tell them
        /// apart only by the text. If a payload carried several sub-messages, the later ones would
        /// be ignored.
        /// </summary>
        public static PefMessage FromRestGetMessageData(RestGetMessageData data)
        {
            PefMessage message = new PefMessage();

            if (data.DocumentReceivedMessage != null)
            {
                message.PefMessageId = data.DocumentReceivedMessage.MessageId;
                message.PefDocumentId = data.DocumentReceivedMessage.DocumentId;
                message.MessageType = PefMessageTypes.DocumentReceived;
                message.Message = Str.FormatMessage(T.R("Masz nowy dokument @1: @2"), EnumHelper.GetEnumDescription(typeof(DocumentTypes), data.DocumentReceivedMessage.DocumentType), message.PefDocumentId);
            }
            else if (data.DocumentSentFromOtherSourceMessage != null)
            {
                message.MessageType = PefMessageTypes.DocumentStatusChanged;
                message.PefMessageId = data.DocumentSentFromOtherSourceMessage.MessageId;
                message.PefDocumentId = data.DocumentSentFromOtherSourceMessage.DocumentId;
                message.Message = Str.FormatMessage(T.R("Wysłano dokument @1 z innego źródła."), EnumHelper.GetEnumDescription(typeof(DocumentTypes), data.DocumentSentFromOtherSourceMessage.DocumentType));
            }
            else if (data.ReceivedDocumentStatusChangedMessage != null)
            {
                message.MessageType = PefMessageTypes.DocumentStatusChanged;
                message.PefMessageId = data.ReceivedDocumentStatusChangedMessage.MessageId;
                message.PefDocumentId = data.ReceivedDocumentStatusChangedMessage.DocumentId;
                // Here the remote document id goes into the text as it is, while the two
                // sent-document branches below pass it through LocalizeDocID.
                message.Message = Str.FormatMessage(T.R("Zmiana statusu wysłanego dokumentu @1: @2"), message.PefDocumentId, EnumHelper.GetEnumDescription(typeof(ReceivedDocumentStatus), data.ReceivedDocumentStatusChangedMessage.Status));
            }
            else if (data.SentDocumentErrorMessage != null)
            {
                message.MessageType = PefMessageTypes.ErrorSendingDocument;
                message.PefMessageId = data.SentDocumentErrorMessage.MessageId;
                message.PefDocumentId = data.SentDocumentErrorMessage.DocumentId;

                // Each error becomes one line holding the code description, a translated label and
                // the error text. An empty Errors collection leaves this empty, so the message
                // ends after the colon.
                string errorsText = "";
                foreach (Error err in data.SentDocumentErrorMessage.Errors)
                {
                    errorsText += EnumHelper.GetEnumDescription(typeof(ErrorCodes), err.ErrorCode) + " " + T.R("Szczegóły błędu:") + " " + err.ErrorMessage + Environment.NewLine;
                }
                // Removes only the trailing line break added after the last error. With two errors
                // the text keeps the break between them but ends on the second error.
                errorsText = errorsText.TrimEnd(new char[] { '\n', '\r' });

                message.Message = Str.FormatMessage(T.R("Nie udało się wysłać dokumentu @1: @2"), LocalizeDocID(message.PefDocumentId), errorsText);
            }
            else if (data.SentDocumentStatusChangedMessage != null)
            {
                message.MessageType = PefMessageTypes.DocumentStatusChanged;
                message.PefMessageId = data.SentDocumentStatusChangedMessage.MessageId;
                message.PefDocumentId = data.SentDocumentStatusChangedMessage.DocumentId;
                message.Message = Str.FormatMessage(T.R("Wysłany dokument @1 zmienił swój status na: @2"), LocalizeDocID(message.PefDocumentId), EnumHelper.GetEnumDescription(typeof(SentDocumentStatus), data.SentDocumentStatusChangedMessage.Status));
            }
            else
            {
                // This throw happens when every sub-message is null, so no PefMessage without a
                // type or ids is returned.
                throw new PefException("Received empty message");
            }

            return message;
        }

        /// <summary>
        /// Returns object because the result is either the invoice number from GetNumber or, when
        /// GetDocWithPefID returns -1 (no local invoice), the unchanged remote id string. A new
        /// InvoiceDAO is created on each call.
        /// </summary>
        private static object LocalizeDocID(string pefDocumentId)
        {
            InvoiceDAO invoiceDAO = new InvoiceDAO();
            int id = invoiceDAO.GetDocWithPefID(pefDocumentId);
            if (id != -1)
                return invoiceDAO.GetNumber(id);
            else
                return pefDocumentId;
        }
    }
}
