using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using magazyn.Logika.eFaktury.PEF.Adapters;
using magazyn.Logika.eFaktury.PEF.Exceptions;
using magazyn.Logika.eFaktury.PEF.RestMethods;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Commons.Enums;
using System.Collections.Generic;
using magazyn.Logika.eFaktury.PEF.Model;
using magazyn.Logika.eFaktury.PEF.DAO;
using System.Threading;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using magazyn.Commons.Utils;
using magazyn.Logika.eFaktury.PEF.Model.EventArgs;

namespace magazyn.Logika.PEF
{
    /// <summary>
    /// Wraps all calls to the e-procurement platform over one shared HttpClient, keeps the access
    /// token fresh and runs the background loop that polls for messages.
    /// </summary>
    internal class PefService
    {
        // Instance PefService
        private static PefService m_instance;
		
		/// <summary>
		/// Instancja wzorca Singleton klasy PefService
		/// </summary>
		public static PefService Instance
		{
			get
			{
				// Lazy creation is not locked, so two threads reaching this first at the same time
				// could each build an instance.
				if (m_instance == null)
				{
					m_instance = new PefService();
				}

				return m_instance;
			}
		}

		private InvoiceDAO m_invDAO = new InvoiceDAO();
        private HttpClient m_httpClient = new HttpClient();
		
		// Token odbierania nowego tokena dostępu
		private string m_refreshToken;
		
		/// <summary>
		/// Wartość kodu autoryzacji używana dla metod z autoryzacją
		/// </summary>
        private string m_token;

		/// <summary>
		/// Timeout czasu zalogowania w sekundach
		/// </summary>
		private int m_tokenExpiresIn;

        private DateTime m_tokenTime = DateTime.MinValue;
        
		private SemaphoreSlim m_semaphoreSlim = new SemaphoreSlim(1, 1);

        private PefService()
        {
        }
        /// <summary>
        /// Wyczyszczenie autoryzacji - logouta
        /// </summary>
        public void ClearAuthorization()
        {
            m_refreshToken = null;
            m_token = null;
            m_tokenExpiresIn = 0;
            m_tokenTime = DateTime.MinValue;
            // A new client drops the Authorization header set by Authorize; requests made before
            // the next Authorize go out without it.
            m_httpClient = new HttpClient();
        }
		/// <summary>
		/// Zapewnia aktualną autoryzację
		/// </summary>
        private async Task EnsureAuthorized()
        {
            // Renews once 90% of the token lifetime has passed, e.g. with Expires_in 3600 the
            // token is renewed after 3240 seconds. With m_tokenExpiresIn at 0 any elapsed time
            // triggers renewal.
            if (m_token == null || DateTime.Now.Subtract(m_tokenTime).TotalSeconds > 0.9 * m_tokenExpiresIn)
                await Authorize(Ustawienia.PefLogin, Ustawienia.PefPass);
        }
        /// <summary>
        /// Logowanie na PEF
        /// </summary>
        /// <param name="clientID">PEF login</param>
        /// <param name="clientSecret">PEF password</param>
        /// <returns></returns>
        public async Task Authorize(string clientID, string clientSecret)
        {
            RestAuthorize auth = new RestAuthorize(m_httpClient, clientID, clientSecret);
            // With a stored refresh token the request carries it as well as the login and
            // password.
            if (m_refreshToken != null)
                auth.RefreshToken = m_refreshToken;

            // The semaphore keeps two concurrent logins from interleaving writes to the token
            // fields and the default header.
            await m_semaphoreSlim.WaitAsync();
            try
            {
                var response = await auth.Execute();
                RestAuthorize.RestAuthorizeData data = (RestAuthorize.RestAuthorizeData)response;
                m_refreshToken = data.Refresh_token;
                m_token = data.Access_token;
                m_tokenExpiresIn = data.Expires_in;
                
				// The renewal check in EnsureAuthorized measures elapsed time from this moment, so
				// it is taken after the response arrives.
				m_tokenTime = DateTime.Now;
                // Pass token to REST client
                m_httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(data.Token_type, data.Access_token);
            }
            finally
            {
                m_semaphoreSlim.Release();
            }
        }
        /// <summary>
        /// Pobieranie komunikatów z PEF.
        /// </summary>
        /// <exception cref="PefLoginException">
        /// Nieudana autoryzacji
        /// </exception>
        /// <exception cref="PefSyntaxException">
        /// Zwrócony komunikat nie odpowiada zaimplementowanej specyfikacji
        /// </exception>
        /// <exception cref="PefNetworkException">
        /// Błąd połączenia sieciowego podczas komunikacji z PEF
        /// </exception>
        /// <returns>Lista komunikatów</returns>
        public async Task<List<PefMessage>> GetPendingMessages()
        {
            // Each pass fetches one message; the loop goes on while the server reports more
            // waiting, so one call drains the whole queue.
            await EnsureAuthorized();

            List<PefMessage> messages = new List<PefMessage>();
            RestGetMessage getMsg;
            do
            {
                getMsg = new RestGetMessage(m_httpClient);
                var response = await getMsg.Execute();
                RestGetMessage.RestGetMessageData data = (RestGetMessage.RestGetMessageData)response;
                if (data != null)
                {
                    PefMessage message = PefMessageAdapter.FromRestGetMessageData(data);

                    // Send-error messages are only raised as an event and deleted; they are
                    // neither stored nor returned. With no subscriber the event is skipped.
                    if (message.MessageType == PefMessageTypes.ErrorSendingDocument)
                    {
                        if (PefSentDocumentError != null)
                            PefSentDocumentError(this, new PefSentDocumentErrorEventArgs(message.Message, message.PefDocumentId));
                        await DeleteMessage(message.PefMessageId);
                        // In a do-while, continue still evaluates the MessagesCount condition.
                        continue;
                    }

                    // The message is saved locally before it is deleted on the server, so a failed
                    // delete leaves it to be fetched again rather than lost.
                    PefMessagesDAO.Instance.SaveMessage(message);
                    messages.Add(message);

                    await DeleteMessage(message.PefMessageId);
					
                    // Status changes are written after the delete; if they throw, the message is
                    // already gone from the server.
                    if (data.ReceivedDocumentStatusChangedMessage != null)
                        m_invDAO.UpdatePefStatus(data.ReceivedDocumentStatusChangedMessage.DocumentId, EnumHelper.GetEnumDescription(typeof(RestGetMessage.ReceivedDocumentStatus), data.ReceivedDocumentStatusChangedMessage.Status));
                    if (data.SentDocumentStatusChangedMessage != null)
                        m_invDAO.UpdatePefStatus(data.SentDocumentStatusChangedMessage.DocumentId, EnumHelper.GetEnumDescription(typeof(RestGetMessage.SentDocumentStatus), data.SentDocumentStatusChangedMessage.Status));
                }
            } while (getMsg.MessagesCount > 0);

            return messages;
        }
        /// <summary>
        /// Usuwanie z serwera komunikatu, wcześniej odebranego metodą GetPendingMessages
        /// </summary>
        /// <param name="pefMessageID">Identyfikator komunikatu</param>
        /// <exception cref="PefLoginException">
        /// Nieudana autoryzacji
        /// </exception>
        /// <exception cref="PefSyntaxException">
        /// Zwrócony komunikat nie odpowiada zaimplementowanej specyfikacji
        /// </exception>
        /// <exception cref="PefNetworkException">
        /// Błąd połączenia sieciowego podczas komunikacji z PEF
        /// </exception>
        public async Task DeleteMessage(string pefMessageID)
        {
            await EnsureAuthorized();

            RestDeleteMessage delMsg = new RestDeleteMessage(m_httpClient, pefMessageID);
            await delMsg.Execute();
        }
        /// <summary>
        /// Wysyłanie faktury do PEF
        /// </summary>
        /// <param name="invoiceID">Identyfikator faktury</param>
        /// <exception cref="PefLoginException">
        /// Nieudana autoryzacji
        /// </exception>
        /// <exception cref="PefException">
        /// Dokument nie istnieje w bazie danych
        /// </exception>
        /// <exception cref="PefSyntaxException">
        /// Serwer nie zwrócił danych
        /// </exception>
        /// <exception cref="PefNetworkException">
        /// Błąd połączenia sieciowego podczas komunikacji z PEF
        /// </exception>
        /// <exception cref="PefLogicException">
        /// Dokument został już wysłany.
        /// </exception>
        /// <returns>ID dokumentu w PEFe</returns>
        public async Task<string> PostInvoice(int invoiceID)
        {
            await EnsureAuthorized();

            Model.Documents.Invoices.Invoice invoice = (Model.Documents.Invoices.Invoice)m_invDAO.GetDocument(invoiceID);

            if (invoice == null)
                throw new PefException("Invoice does not exists");

            // The UBL document is built before the send date is set, so a conversion failure
            // leaves the database untouched.
            InvoiceAdapter selvario_invoice = new InvoiceAdapter(invoice);
            RestPostDocument restPostDocument = new RestPostDocument(m_httpClient, selvario_invoice.ToUblInvoice());

            // The date works as a claim: a false result means it was already set and the invoice
            // counts as sent or being sent, so two callers cannot post the same invoice.
            bool selvario_was_set = m_invDAO.UpdatePefDate(invoice.ID, DateTime.Now);
            if (!selvario_was_set)
                throw new PefLogicException(T.R("Dokument został już wysłany."));

            bool sent = false;
            try
            {
                var response = await restPostDocument.Execute();
                RestPostDocument.RestPostDocumentData data = (RestPostDocument.RestPostDocumentData)response;
                if (data == null)
                    throw new PefSyntaxException("no data returned for Post Document method");
                sent = true;

                m_invDAO.UpdatePefData(invoice.ID, data.DocumentId, Trilean.False, DateTime.Now, Ustawienia.IdUzytkownika);

                return data.DocumentId;
            }
            catch
            {
                // A failure before the server accepts the invoice releases the claim, so the invoice can be posted again.
                if (!sent)
                    m_invDAO.ClearPefDate(invoice.ID);
                throw;
            }
        }

        /// <summary>
        /// Pobieranie dokumentu z PEF i potwierdzanie odczytu dokumentu na serwerze PEF.
        /// </summary>
        /// <param name="pefDocumentId">Identyfikator dokumentu z PEF.</param>
        /// <returns>Pobrana faktura</returns>
        internal async Task<Invoice> GetDocument(string pefDocumentId, int warehouseID)
        {
            await EnsureAuthorized();

            RestGetDocument getDoc = new RestGetDocument(m_httpClient, pefDocumentId);

            Invoice imported = null;
            var response = await getDoc.Execute();
            RestGetDocument.RestGetDocumentData data = (RestGetDocument.RestGetDocumentData)response;
            InvoiceAdapter selvario_invoice = new InvoiceAdapter(data.UblInvoice);

            try
            {
                imported = selvario_invoice.ToSelvaRioInvoice(warehouseID);
                // A false result means this PEF document is already linked to an invoice; the copy
                // just imported is then deleted by the catch below.
                bool selvario_was_set = m_invDAO.UpdatePefData(imported.ID, pefDocumentId, Trilean.True, DateTime.Now, Ustawienia.IdUzytkownika);
                if (!selvario_was_set)
                    throw new PefLogicException(Commons.Utils.Str.FormatMessage(T.R("Dokument już jest w bazie danych."), pefDocumentId));
            }
            catch
            {
                if (imported != null)
                    m_invDAO.DeleteDocument(imported.ID);
                throw;
            }
            // Zdejmowanie komunikatu z listy komunikatów oczekujących na PEF
            PefMessagesDAO.Instance.SetMessageAsConsumed(pefDocumentId, PefMessageTypes.DocumentReceived);

            // Not awaited, since the method is async void; failures of the read confirmation never
            // reach this caller.
            ConfirmDocumentRead(pefDocumentId);
            return imported;
        }

        /// <summary>
        /// Potwierdzenie odczytu dokumentu do PEF. Odczyt w trybie asynchronicznym - bezpośredni post
        /// </summary>
        /// <param name="pefDocumentId">Identyfikator dokumentu z PEF do potwierdzenia</param>
        internal async void ConfirmDocumentRead(string pefDocumentId)
        {
            await EnsureAuthorized();

            RestPostReadConfirmation confirmRead = new RestPostReadConfirmation(m_httpClient, pefDocumentId);
            // Execute is not awaited, so its result and any exception are dropped.
            confirmRead.Execute();
        }

        // Zdarzenie dla ostatnio pobranych komunikatów
        public event EventHandler<PefMessagesReceivedEventArgs> PefMessagesReceived;

        // Zdarzenie w przypadku wyjątków które nie przerywają działania wątku
        public event EventHandler<PefMessagesLoopErrorEventArgs> PefMessagesLoopError;

        // Zdarzenie w przypadku wyjątków które przerywają działanie wątku
        public event EventHandler<PefMessagesLoopErrorEventArgs> PefMessagesLoopFatalError;

        // Zdarzenie w przypadku błędu wysyłania dokumentu
        public event EventHandler<PefSentDocumentErrorEventArgs> PefSentDocumentError;

        public DateTime LastCheckForNewPefMessagesTime { get; set; }

        #region Wątek sprawdzający nowe komunikaty z PEF

        //Zmienna określajaca czy wątek sprawdzający ma zostać zabity
        private bool m_stopPefMessageListener;

        //Zmienna określająca czy wątek ten już działa, jeśli tak, to nie tworzmy nowego
        private bool m_isPefListenerRunning = false;

        /// <summary>
        /// Odświeżenie stanu wątku sprawdzającego PEF
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RefreshPefMessageListener()
        {
            // Synchronized keeps two callers from starting two listener threads at once.
            if (Ustawienia.UsePEF)
            {
                if (!m_isPefListenerRunning)
                {
                    m_stopPefMessageListener = false;
                    ThreadStart ts = new ThreadStart(PefMessageListenerThread);
                    new Thread(ts).Start();
                    m_isPefListenerRunning = true;
                }
            }
            else
                if (m_isPefListenerRunning)
                    KillPefMessageThread();
        }

        public void PefMessageListenerThread()
        {
            try
            {
                while (true)
                {
                    //Jeżeli chcemy wyłączyć glowną pętlę, np przy wyłaczeniu programu
                    if (m_stopPefMessageListener)
                        break;
                    //Zmienna określająca czas oczekiwania, na sygnał o sprawdzeniu wiadomości w PEF 
                    int timeForWaitOrUpdate;


                    try
                    {
                        // Set before the fetch, so it records when the last attempt started,
                        // whether or not it succeeded.
                        LastCheckForNewPefMessagesTime = DateTime.Now;
                        // Blocking on Result runs the async chain on this dedicated thread; errors
                        // come wrapped in AggregateException.
                        List<PefMessage> pm = GetPendingMessages().Result;

                        // No null check: with no subscriber this throws and is caught as an
                        // ordinary loop error below.
                        PefMessagesReceived(this, new PefMessagesReceivedEventArgs(pm));
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("Błąd podczas pobierania komunikatu z PEF: " + ex.Message);
                        if (PefMessagesLoopError != null)
                            PefMessagesLoopError(this, new PefMessagesLoopErrorEventArgs(ex));
                    }

                    //mnożone przez 60 (minuta) * 1000 (Timeout oczekuje w milisekundach).
                    //Pobierane jest co X minut (pole PefMsgCheckTimeSpan)
                    timeForWaitOrUpdate = (Ustawienia.PefMsgCheckTimeSpan == 0 ? 1 : Ustawienia.PefMsgCheckTimeSpan) * 60 * 1000;

                    //Czekanie do upływu czasu lub do sygnału 
                    lock (this)
                    {
                        // Wait returns early when KillPefMessageThread or
                        // InterruptPefMessageThread pulses, so a stop or forced check does not sit
                        // out the full interval.
                        Monitor.Wait(this, timeForWaitOrUpdate);
                    }
                }
                return;
            }
            catch (Exception msg)
            {
                Trace.TraceError("Błąd w wątku pobierającym komunikaty z PEF: " + msg.Message);
                if (PefMessagesLoopFatalError != null)
                    PefMessagesLoopFatalError(this, new PefMessagesLoopErrorEventArgs(msg));
            }
            finally
            {
                // Cleared on any exit so RefreshPefMessageListener can start a new thread later.
                m_isPefListenerRunning = false;
            }
        }



        /// <summary>
        /// Zabicie wątku sprawdzającego nowe wiadomości dostarczone z PEF
        /// </summary>
        public void KillPefMessageThread()
        {
            // The flag is set before the pulse so the woken thread sees it and leaves the loop.
            m_stopPefMessageListener = true;
            lock (this)
            {
                Monitor.Pulse(this);
            }
        }

        #endregion

        /// <summary>
        /// Wymuszenie obsługi wątku w PEF, np. pobranie nowych komunikatów
        /// </summary>
        internal void InterruptPefMessageThread()
        {
            lock (this)
            {
                Monitor.Pulse(this);
            }
        }
    }
}
