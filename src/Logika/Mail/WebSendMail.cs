/*
 * Declares one static method that takes recipients, subject, content, attachment paths, document
 * identifiers and a logo path and returns a bool.
 */
using magazyn.Logika.DAO;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace magazyn.Logika.Mail {
    class WebSendMail {
        public static bool SendMessage(string recipients, string dw, string udw,
           string messageSubject, string messageContent, string[] attachments, int docID, int docTypeID, string logoPath) {
            throw new Exception("not implemented");
        }
    }
}
