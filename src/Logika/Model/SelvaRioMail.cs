/*
 * Holds one record of an automatically sent mail: when it was sent, for which warehouse, user and
 * document, and its recipients, topic, message text and attachment. There is no logic; every
 * property reads and writes its private field directly. Nothing is initialised, so the ints start
 * at 0 and the strings and DocID at their defaults until a caller assigns them.
 */
using System;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.Model
{
    /// <summary>
    /// Mail wyslany automatycznie z aplikacji jako powiadomienie lub raport.
    /// </summary>
    public class SelvaRioMail
    {
        /// <summary>
        /// Starts at 0, not at -1 as the ID fields of Contractor and Delivery do.
        /// </summary>
        private int m_ID; //ID Bazy
        DateTime m_date;
        int m_warehouseID;
        string m_recipents;
        string m_message;
        string m_topic;
        string m_attachment;
        int m_userID;
        DocumentID m_docID;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }
        public int WarehouseID
        {
            get { return m_warehouseID; }
            set { m_warehouseID = value; }
        }
        public string Recipents
        {
            get { return m_recipents; }
            set { m_recipents = value; }
        }
        public string Message
        {
            get { return m_message; }
            set { m_message = value; }
        }
        public string Topic
        {
            get { return m_topic; }
            set { m_topic = value; }
        }
        public string Attachment
        {
            get { return m_attachment; }
            set { m_attachment = value; }
        }
        public int UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }
        public DocumentID DocID
        {
            get { return m_docID; }
            set { m_docID = value; }
        }
    }
}
