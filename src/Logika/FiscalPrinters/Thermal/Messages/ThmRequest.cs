/*
 * Builds a thermal-protocol request frame as bytes: ESC and P, the optional header, the command
 * ID, the optional body, an optional two-hex-digit control code, then ESC and backslash. The
 * constructor assigns the command ID, a fresh token and Mazovia encoding. Subclasses can fill
 * Header and Body, and Prepare must run after them to produce RawBytes.
 */
using System;
using System.Collections.Generic;
using System.Text;

using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Thermal.Messages
{
    public class ThmRequest : FPRequest
    {
        private WaitForAnswerModes m_waitForAnswer;
        private bool m_calculateCC;
        private string m_header;
        private string m_body;

        public WaitForAnswerModes WaitForAnswer
        {
            get { return m_waitForAnswer; }
            set { m_waitForAnswer = value; }
        }

        /// <summary>
        /// Decides whether to calculate checksum code or not
        /// </summary>
        public bool CalculateCC
        {
            get { return m_calculateCC; }
            set { m_calculateCC = value; }
        }

        /// <summary>
        /// Header of the command: Session and advanced sequence number
        /// </summary>
        protected string Header
        {
            get { return m_header; }
            set { m_header = value; }
        }

        /// <summary>
        /// Payload data
        /// </summary>
        protected string Body
        {
            get { return m_body; }
            set { m_body = value;}
        }

        public ThmRequest(string cmdID, string header, string body)
        {
            CommandID = cmdID;
            Token = GenerateToken();
            
            m_body = body;
            m_header = header;
            Encoding = new magazyn.Commons.Encodings.MazoviaEncoding();
        }


        /// <summary>
        /// Every text part goes through Encoding, so replacing Encoding after construction changes
        /// the bytes produced. An empty header or body adds nothing.
        /// </summary>
        public override void Prepare()
        {
            List<byte> bytesList = new List<byte>();

            bytesList.Add(ThmCommons.ESC);
            bytesList.Add(ThmCommons.P);

            if (!string.IsNullOrEmpty(m_header))
            {
                bytesList.AddRange(this.Encoding.GetBytes(m_header));
            }
            bytesList.AddRange(this.Encoding.GetBytes(this.CommandID));

            if (!string.IsNullOrEmpty(m_body))
            {
                bytesList.AddRange(this.Encoding.GetBytes(m_body));
            }

            if (m_calculateCC)
            {
                // The control code covers everything appended so far, but not the closing ESC and
                // backslash.
                bytesList.AddRange(this.Encoding.GetBytes(this.DoCalculateCC(bytesList.ToArray())));
            }

            bytesList.Add(ThmCommons.ESC);
            bytesList.Add(ThmCommons.BACKSLASH);

            this.RawBytes = new byte[bytesList.Count];
            Buffer.BlockCopy(bytesList.ToArray(), 0, this.RawBytes, 0, bytesList.Count);
        }

        /// <summary>
        /// Calculate Control Code: XOR of 0xFF with all bytes from the third byte on,
        /// returned as two hexadecimal digits.
        /// </summary>
        /// <param name="data">data for which calculate CC</param>
        /// <returns>CC code</returns>
        private string DoCalculateCC(byte[] data)
        {
            // Starts at 0xFF and XORs every byte from index 2 on, which skips the leading ESC and
            // P. Example: ESC, P, 0x41 gives 0xFF ^ 0x41 = 0xBE, returned as "BE". With no bytes
            // past index 1, the result is "FF".
            byte resByte = 0xff;
            for (int i = 2; i < data.Length; ++i)
            {
                resByte ^= data[i];
            }

            return string.Format("{0:X2}", resByte);
        }
    }
}
