/*
 * Holds one printer message: raw bytes, command ID, named parameters, text encoding and a token.
 * Subclasses fill these fields or read them. GenerateToken supplies a random token, and
 * GetReadableBytesFormat renders the raw bytes through PosUtils for logging.
 */
using System;
using System.Collections.Generic;
using System.Text;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;

namespace magazyn.Logika.FiscalPrinters.Commons.Messages
{
    public class FPMessage
    {
        Byte[] m_rawBytes;
        String m_commandID;
        Encoding m_encoding;
        /// <summary>
        /// Starts as an empty dictionary, so callers can add parameters without creating it first.
        /// </summary>
        Dictionary<string, string> m_parameters = new Dictionary<string, string>();
        String m_token;

        public byte[] RawBytes
        {
            get { return m_rawBytes; }
            set { m_rawBytes = value; }
        }
       
        public String CommandID
        {
            get { return m_commandID; }
            set { m_commandID = value; }
        }
		
        public Dictionary<string, string> Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }
	
        public Encoding Encoding
        {
            get { return m_encoding; }
            set { m_encoding = value; }
        }
		
        public String Token
        {
            get { return m_token; }
            set { m_token = value; }
        }

        public FPMessage()
        {
            
        }

        public FPMessage(byte[] data)
        {
            m_rawBytes = data;
        }

        public string GetReadableBytesFormat()
        {
            return PosUtils.PosMessageToReadableString(m_rawBytes);
        }

        protected String GenerateToken()
        {
            String s = "@";
            Random r = new Random();
            s += (r.Next(9) + 1);
            s += r.Next(10);
            s += r.Next(10);
            s += r.Next(10);
            return s;
        }
    }
}
