/*
 * Checks SMTP settings in two ways: a raw TCP probe that reads the server greeting and then the
 * reply to a NOOP command, and a full test message sent through SmtpClient with the given login
 * and password. Both return a bool and fill the out string with a readable reason on failure. The
 * probe writes ASCII commands and parses three-digit reply codes through the two private socket
 * helpers.
 */
using System;
using System.Text;

#nullable enable
using System.Net;
using System.Net.Mail;
using System.Diagnostics;
using System.Net.Sockets;
using magazyn.Commons.Utils;
using System.IO;

namespace magazyn.Logika.Mail {
    public static class SmtpHelper {
        /// <summary>
        /// Does a simple check if an SMTP server is up and running.
        /// </summary>
        /// <returns>True if the SMTP service is up, false otherwise</returns>
        public static bool TestConnection(string smtpServerAddress, int port, out string detailedMsg) {
            detailedMsg = "";
            try {
                // Resolves the host and uses only the first address returned; a DNS failure or an
                // empty address list throws, and the catch below turns that into false with the
                // exception message.
                IPEndPoint endPoint = new IPEndPoint(Dns.GetHostEntry(smtpServerAddress).AddressList[0], port);
                using (Socket tcpSocket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp)) {
                    // The 3000 ms timeout bounds each Receive in CheckResponse, so a silent server
                    // makes Receive throw instead of blocking, which also ends in false.
                    tcpSocket.ReceiveTimeout = 3000;

                    tcpSocket.Connect(endPoint);
                    // An SMTP server greets with code 220 right after connecting, so the greeting
                    // must be read before any command is sent.
                    if (!CheckResponse(tcpSocket, 220))
                        return false;

                    SendData(tcpSocket, string.Format("NOOP\r\n", Dns.GetHostName()));
                    // A server that accepts commands answers NOOP with 250.
                    if (!CheckResponse(tcpSocket, 250))
                        return false;
                }
            }
            catch (Exception ex) {
                Trace.TraceWarning(ex + "");
                detailedMsg = ex.Message;
                return false;
            }
            return true;
        }

        private static void SendData(Socket socket, string data) {
            byte[] dataArray = Encoding.ASCII.GetBytes(data);
            socket.Send(dataArray, 0, dataArray.Length, SocketFlags.None);
        }

        /// <summary>
        /// Makes one Receive call of up to 1024 bytes and parses the first three characters as the
        /// reply code, so "250 OK" gives 250. If those characters are not digits, Convert throws,
        /// and TestConnection catches it.
        /// </summary>
        private static bool CheckResponse(Socket socket, int expectedCode) {
            byte[] responseArray = new byte[1024];
            socket.Receive(responseArray, 0, 1024, SocketFlags.None);
            if (Convert.ToInt32(Encoding.ASCII.GetString(responseArray).Substring(0, 3)) == expectedCode) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Sends the test message from the sender address to itself, so success confirms the login,
        /// the transport and that this address is accepted.
        /// </summary>
        internal static bool TestSendMail(string sender, string login, string pass, string server, int port, bool ssl, out string detailedMsg) {
            detailedMsg = "";
            using (MailMessage mail = new MailMessage()) {
                try {
                    mail.To.Add(sender);
                    mail.Body = T.R("Wiadomość testowa wysłana z programu SelvaRio");
                    mail.Subject = T.R("Wiadomość testowa");
                    mail.From = new MailAddress(sender);
                    mail.Sender = new MailAddress(sender);
                    SmtpClient smtp = new SmtpClient(server, port);
                    smtp.EnableSsl = ssl;
                    smtp.Credentials = new System.Net.NetworkCredential(login, pass);
                    smtp.Send(mail);
                    return true;
                } catch (SmtpFailedRecipientsException ex) {
                    Trace.TraceError("Test SMTP: " + ex);
                    detailedMsg = ex.Message + ": ";
                    foreach (SmtpFailedRecipientException ex2 in ex.InnerExceptions) {
                        detailedMsg += "\r\n" + ex2.FailedRecipient + ": " + ex2.Message;
                    }
                    return false;
                } catch (SmtpException ex) {
                    Trace.TraceError("Test SMTP: " + ex);
                    // When StartTLS is required, the message asks the user to enable SSL/TLS; for
                    // one specific host it is replaced by a note that login/password pairs are
                    // refused there.
                    if (ex.StatusCode == SmtpStatusCode.MustIssueStartTlsFirst) {
                        detailedMsg = Str.Fmt(T.R("Serwer wymaga bezpiecznego połączenia. Proszę aktywować obsługę SSL/TLS."));
                        if (Str.EqualsNoCase(server, "smtp.gmail.com")) {
                            detailedMsg = T.R("Server GMAIL nie pozwala na logowanie za pomocą pary login/hasło.");
                        }
                    } else if (ex.StatusCode == SmtpStatusCode.MailboxNameNotAllowed) {
                        detailedMsg = T.R("Nazwa skrzynki pocztowej jest niedozwolona.");
                    } else {
                        // Any other SMTP error shows its status code with the server message.
                        detailedMsg = Str.Fmt(T.R("Status błędu: @1, komunikat: @2"), ex.StatusCode, ex.Message);
                    }
                    return false;
                } catch (Exception ex) {
                    Trace.TraceError("Test SMTP: " + ex);
                    detailedMsg = ex.Message;
                    return false;
                }
            }
        }
    }
}
