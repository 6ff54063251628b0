using System;
using System.Text;
using System.Net;
using magazyn.Logika.DbUtils;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using magazyn.Logika.DAO;
using System.Security.Policy;
using System.Security.Permissions;
using System.IO;

namespace magazyn.Logika
{
    /// <summary>
    /// Contains everything regarding activation logic.
    /// </summary>
    public class ActivatorStub
    {
        /// <summary>
        /// Private key.
        /// </summary>
        private static String PrivateKey = "YOUR_RSA_PRIVATE_KEY_XML";

        /// <summary>
        /// Activator public key.
        /// </summary>
        private static String ActivatorPublicKey = "<RSAKeyValue><Modulus>w9uLJ/+g/KQFo78D92dHwhsxCz/eNFDRX018cDvnIhHe08wqCk82OrENEVWxSxQ3rgJh1C6DiMWxxNOBq6uh0O2FJAQpcPoHMHpctd9Odf8ZkCj/j+OW2eYpyU33iGPUocAjrJ123ZysukVemRQ2hRwH+CXltXp3zQ73C4OfudUAfuZ3LLbgyfIsN/41feYp79s2XmyvRp5keyVG+3m+Jz6e5YkpooL0XQHJlDR4ACaPIloHr9kf0YSXYgtOMabI7Ju/klCsQoie8Lxneqqo19/PujqStk+dy/CFZkkmfl0HCH89ZUQl+qnQK49R0R4VjTwaNgwZl/IaWxQqnj7aSw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Activator signature key.
        /// </summary>
        private static String ActivatorSignaturePublicKey = "<DSAKeyValue><P>qgm4fhrrNLON/LxEYoIMHoIYCd+xh6SMh2NAJXBO7dxo7mada8qRHZKIl8R7NLqlkJDzRAPhNbYxF4FaRLdt/OFkfyIxyxtn5SlFKI6/bqqCqk7z+MMZhk9fUPnTHG5IQWhI5PAk07/hKF5MK6MVmCxqLJTSBh47+3yq+kNNi1U=</P><Q>rPRAcZkUwHNRSHgkLndO+HgkHmE=</Q><G>Z9Xnr+Sr6a6PDbaq/I+NjqMbjzcntbo9KIfRaNvDcr385HHErsuKElOCVriq65BvhgW9W2lyIxiFq+M51hLLuqHm3vPfJUO27bZKg1XH4iruSviHZYaT6FruejZMPlr9KmtIi1AD7HBpNcvP0koaNWg4w5NEbGEbJ8/5K/yqwjc=</G><Y>DIDV0/Nw54BnhvSJD+ouzEtaIwlmBHmbR3+pvNWn0OrYQOuHSsA4KrgrDM0zwx3VlYfPUHMpr2u3XvNlGjX7kEz2oZ2/RHOLbW1JTxsXaYGaBy8NXgm4kjuQt6aCt3KVf/XIdEc0kRhr8CYgvOTSuzB34mTQxuuaoRlCOuyUGuQ=</Y><J>+68DdiHLzr6ypC8MrkCrDLWuvXF5tfI/tRf3O/hNNidMEGYr0H6Vd2UMEbsmYCHoDCaIWxDNBbKTfCn8yVelP4YvF1pRMRLKWxwr17J7EuxZed7GOOf0DEGUspXo7N5GHKdZ+w1GmHBtEUPU</J><Seed>nd8Cw45PETf/LaroybI4SA+Ysg4=</Seed><PgenCounter>Alc=</PgenCounter></DSAKeyValue>";

        /// <summary>
        /// Licence number.
        /// </summary>
        private string m_licence;

        /// <summary>
        /// Current hardware ID.
        /// </summary>
        private string m_hardwareID;

        /// <summary>
        /// Background checking thread (I mean networking)
        /// </summary>
        private System.Threading.Thread m_thread;

        /// <summary>
        /// Last exception caught during activation.
        /// </summary>
        private Exception m_lastException;

        /// <summary>
        /// Version of the activation protocol.
        /// </summary>
        private const int ProtocolVersion = 1;

        /// <summary>
        /// Activation done.
        /// </summary>
        public event EventHandler<ActivatorEventArgs> ActivationDoneEvent;

        /// <summary>
        /// Create new instance of this class.
        /// </summary>
        /// <param name="licence">Licence number (empty value causes exception).</param>
        /// <param name="doneEvent">Activation done event.</param>
        public ActivatorStub(string licence, EventHandler<ActivatorEventArgs> doneEvent)
        {
            // Null and empty are both rejected, so every reply is compared against a non-empty
            // licence in ReadData.
            if (String.IsNullOrEmpty(licence))
            {
                throw new ArgumentNullException("licence"); // no licence no chance
            }

            m_licence = licence;
            m_hardwareID = HardwareFingerPrint.Value();
            if (String.IsNullOrEmpty(m_hardwareID))
            {
                // A fixed placeholder replaces a missing fingerprint, so the request line and the
                // comparison in ReadData use the same text.
                m_hardwareID = "<empty>";
            }
            // Activate requires this handler to be non-null. ActivateSynchronous never calls it.
            this.ActivationDoneEvent = doneEvent;
        }

        /// <summary>
        /// Activate synchronously.
        /// </summary>
        /// <returns>Activation status</returns>
        public ActivationStatuses ActivateSynchronous()
        {
            // With activation off, nothing is sent and the licence status is left as it was.
            if(Ustawienia.UseActivation == false)
            {
                return ActivationStatuses.None;
            }

            try
            {
                // check online and read and decode the response byte array
                byte[] responseData = null;
                // Runs on the calling thread and blocks on the network. Unlike Activate, it does
                // not skip non-full versions.
                ActivationStatuses status = DoActivate(out responseData);
                // Status and stored data are updated before returning, so callers see the new
                // LicenceStatus at once.
                UpdateLicenceStatus(status, responseData);
                return status;
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                // Every error sets NotActive, even over a previous Active, and keeps the
                // exception. The specific catches must precede the general one or the compiler
                // rejects them.
                m_lastException = ex;
                ActivationManager.Instance.LicenceStatus = LicenceStatuses.NotActive;
                return ActivationStatuses.EncryptionError;
            }
            catch (System.Net.WebException ex)
            {
                ex.Response?.Close();
                m_lastException = ex;
                ActivationManager.Instance.LicenceStatus = LicenceStatuses.NotActive;
                return ActivationStatuses.ConnectionError;
            }
            catch (Exception ex)
            {
                m_lastException = ex;
                ActivationManager.Instance.LicenceStatus = LicenceStatuses.NotActive;
                return ActivationStatuses.OtherError;
            }
        }

        /// <summary>
        /// Check for activation, this is asynchronous operation.
        /// </summary>
        public void Activate()
        {
            if (Ustawienia.UseActivation == false)
            {
                return;
            }

            // Checked before the version test because the basic version also reports through this
            // handler.
            if (this.ActivationDoneEvent == null)
            {
                throw new Exception("No handler ActivationDoneEvent!");
            }

            if (KA.CzyPelnaWersja() == false)
            {
                // Raised directly on the caller's thread. It skips the UI marshalling and
                // UpdateLicenceStatus that the thread path goes through.
                this.ActivationDoneEvent(this, new ActivatorEventArgs(ActivationStatuses.None, this.m_licence));
                return; // basic version requires no activation
            }

            // create a thread and let it do all the networking for us...
            m_thread = new System.Threading.Thread(ActivationThread);
            // The thread is not a background thread, so a request in progress keeps the process
            // alive until it ends.
            m_thread.Start();
        }

        /// <summary>
        /// Sends the activation request and reads the server response.
        /// </summary>
        /// <returns>Status</returns>
        private ActivationStatuses DoActivate(out byte[] responseData)
        {
            // prepare data to send
            string data = PrepareData();

            // encrypt
            byte[] dataEncoded = CodeData(data);

            // send request
            responseData = null;
            // The body is the RSA-encrypted text from PrepareData. ProtocolVersion travels in a
            // plain header, outside the encrypted body.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Ustawienia.ActivatorUrl);
            request.ContentType = "application/octet-stream";
            request.UserAgent = "SelvaRio " + SelvaRioDAO.Instance.GetVersion();
            request.Method = "POST";
            request.Headers.Add("ProtocolVersion", ProtocolVersion.ToString());
            // Must equal the number of bytes written below, otherwise the request stream throws.
            request.ContentLength = dataEncoded.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(dataEncoded, 0, dataEncoded.Length);
            }

            // read server response
            using (WebResponse response = request.GetResponse())
            {
                // check that the response fits into a single buffer
                if (response.ContentLength > Int32.MaxValue)
                {
                    // A length above Int32.MaxValue cannot be used as an array size.
                    throw new Exception("Response content length is too big: " + response.ContentLength);
                }

                // read response
                int respLength = (int)response.ContentLength;
                responseData = new byte[respLength];
                using (Stream stream = response.GetResponseStream())
                {
                    int offset = 0;
                    while (offset < respLength)
                    {
                        // Read may return fewer bytes than asked, so it loops. A stream that ends
                        // early stops the loop and leaves the remaining bytes zero for ReadData to
                        // check.
                        int read = stream.Read(responseData, offset, respLength - offset);
                        if (read <= 0)
                        {
                            break;
                        }
                        offset += read;
                    }
                }
            }

            // decode response
            return ReadData(responseData, false);
        }

        /// <summary>
        /// Dedicated activator thread.
        /// </summary>
        private void ActivationThread()
        {
            try
            {
                byte[] responseData = null;
                ActivationStatuses status = DoActivate(out responseData);
                // Every error becomes a status here, because an unhandled exception on this thread
                // would end the process.
                RaiseActivationDoneEvent(new ActivatorEventArgs(status, m_licence, responseData));                
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                // These carry the message but no data. UpdateLicenceStatus ignores statuses other
                // than OK and Failure, so the licence status is unchanged, unlike in
                // ActivateSynchronous.
                RaiseActivationDoneEvent(new ActivatorEventArgs(ActivationStatuses.EncryptionError, m_licence, ex.Message));
            }            
            catch (System.Net.WebException ex)
            {
                ex.Response?.Close();
                RaiseActivationDoneEvent(new ActivatorEventArgs(ActivationStatuses.ConnectionError, m_licence, ex.Message));
            }            
            catch (Exception ex)
            {
                RaiseActivationDoneEvent(new ActivatorEventArgs(ActivationStatuses.OtherError, m_licence, ex.Message));
            }
        }

        /// <summary>
        /// Delagate declaration.
        /// </summary>
        /// <param name="args"></param>
        private delegate void RaiseActivationDoneEventDelegate(ActivatorEventArgs args);

        /// <summary>
        /// Raise the ActivationDoneEvent. Must be called on the same thread, we must deal with user interface.
        /// </summary>
        /// <param name="args">Event arguments</param>
        private void RaiseActivationDoneEvent(ActivatorEventArgs args)
        {
            // Without a window handle Invoke cannot marshal. The result is then dropped: no status
            // update, no save and no handler call.
            if (!Program.g_FormaGlowna.IsHandleCreated)
            {
                return;
            }

            if (Program.g_FormaGlowna.InvokeRequired)
            {
                RaiseActivationDoneEventDelegate del = new RaiseActivationDoneEventDelegate(RaiseActivationDoneEvent);
                // Invoke blocks this worker thread until the UI thread has re-entered this method
                // and run the update and the handler.
                Program.g_FormaGlowna.Invoke(del, new object[] { args });
            }
            else
            {
                // The status is updated before the handler runs, so the handler already sees the
                // new LicenceStatus.
                UpdateLicenceStatus(args.Status, args.Data);
                if (this.ActivationDoneEvent != null)
                {
                    this.ActivationDoneEvent(this, args);
                }                
            }
        }
        /// <summary>
        /// Updates the Licence status property if was set.
        /// Save activation data and set the flag if not in demo mode to true.
        /// Erase the activation key if failure flag is set.
        /// </summary>
        /// <param name="status">Activation status</param>
        private void UpdateLicenceStatus(ActivationStatuses status, byte[] data)
        {
            if (status == ActivationStatuses.OK)
            {
                // Active is set before saving, and a failed save is only traced. The status can
                // therefore be Active with nothing stored for the next start.
                ActivationManager.Instance.LicenceStatus = LicenceStatuses.Active;
                ActivationManager.Instance.SaveActivationData(data, m_licence);
            }
            else if (status == ActivationStatuses.Failure)
            {
                ActivationManager.Instance.LicenceStatus = LicenceStatuses.Unauthorized;
                ActivationManager.Instance.SaveActivationData(data, m_licence);
                // The rejected code is replaced with the demo code, so later reads of the licence
                // return the demo code.
                KA.ZapisKoduAktywacyjnego(KA.LatestDemoCode);
            }
        }

        /// <summary>
        /// Reads and decodes data sent by the activator server.
        /// </summary>
        /// <param name="data">Message</param>
        /// <param name="ignoreHardwareID">If this flag hardware ID check is disabled (used when reading stored activation data)</param>
        /// <returns></returns>
        public ActivationStatuses ReadData(byte[] data, bool ignoreHardwareID)
        {
            // Layout: 5-byte control sequence, 4-byte data length at offset 5 (machine byte
            // order), data, 4-byte signature length, signature. With 256 data bytes and 40
            // signature bytes the message needs 5+4+256+4+40 = 309 bytes.
            if (CheckControlSeq(data) == false)
            {
                throw new Exception("Wrong control sequence.");
            }

            // read data length
            int dataLength = BitConverter.ToInt32(data, 1 + 4);
            // A negative length passes this test but makes the array allocation below throw.
            if (5 + 4 + dataLength > data.Length)
            {
                throw new Exception("Message length exceeds buffer size: " + dataLength);
            }

            // read data
            byte[] dataEncoded = new byte[dataLength];
            Buffer.BlockCopy(data, 5 + 4, dataEncoded, 0, dataLength);

            // read signature length
            if (dataLength + 5 + 4 + 4 > data.Length)
            {
                throw new Exception("No signature in message.");
            }
            // The signature length follows the data at offset 9 + dataLength. With 256 data bytes
            // that is offset 265.
            int signLength = BitConverter.ToInt32(data, 5 + 4 + dataLength);
            if (5 + 4 + dataLength + 4 + signLength > data.Length)
            {
                throw new Exception("Signature length exceeds buffer size: " + signLength);
            }

            // read signature byte array
            byte[] signatureEncoded = new byte[signLength];
            // Any bytes after the signature are ignored.
            Buffer.BlockCopy(data, 5 + 4 + dataLength + 4, signatureEncoded, 0, signLength);

            // decode message string
            string responseString = DecodeData(dataEncoded, signatureEncoded);
            // Split on '\n' only, so lines keep any '\r'. A trailing newline yields five parts and
            // fails the count below.
            string[] messageLines = responseString.Split('\n');

            // check message lines count, result is: licence number, computer ID, database version, OK/Failure
            if (messageLines.Length != 4)
            {
                throw new Exception("Protocol error: not enough lines: " + messageLines.Length);
            }

            // check if licences numbers are the same
            if (messageLines[0] != m_licence)
            {
                // Exact comparison with the constructor's licence, without trimming.
                throw new Exception("Answer licence does not match the request licence");
            }

            // compare DB versions
            if (messageLines[2] != DatabaseManager.GetDbVersion())
            {
                // Not skipped for stored data, so stored activation stops matching once the
                // database version changes.
                throw new Exception("Answer version does not match the request database ID");
            }

            // check if hardware IDs are the same
            if (ignoreHardwareID == false && messageLines[1].Trim() != m_hardwareID)
            {
                // Only the hardware line is trimmed; the licence, version and status lines must
                // match exactly.
                throw new Exception("Answer version does not match the request hardware ID: " + m_hardwareID + " <> " + messageLines[1].Trim());
            }

            // read licence status
            string activationStatus = messageLines[3];
            // Only "0" and "1" are accepted. Anything else, including "0\r", throws.
            if (activationStatus == "0") // OK
            {
                return ActivationStatuses.OK;
            }
            else if (activationStatus == "1") // failure
            {
                return ActivationStatuses.Failure;
            }
            else // Unknown status
            {
                throw new Exception("Unknown licence status: " + activationStatus);
            }
        }

        /// <summary>
        /// Decodes data received from the activator (if any of these checks fails, the exception is thrown)
        /// 1. decrypt message string with SelvaRio RSA private key
        /// 2. verify the received signature of the decrypted message with the DSA public key
        /// </summary>
        /// <param name="dataEncoded">Message to decode</param>
        /// <param name="signatureEncoded">Message signature</param>
        /// <returns>Data</returns>
        private static string DecodeData(byte[] dataEncoded, byte[] signatureEncoded)
        {
            byte[] dataDecoded = null;
            CspParameters cspParams = new CspParameters();
            cspParams.Flags = CspProviderFlags.UseMachineKeyStore;
            // The machine key store means the provider does not need a loaded user profile. true
            // in Decrypt selects OAEP padding, which must match how the server encrypted.
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(cspParams))
            {
                // Without this, the imported private key would persist in the key container after
                // dispose.
                rsa.PersistKeyInCsp = false;

                // load our private key
                rsa.FromXmlString(PrivateKey);

                // decrypt msg string
                dataDecoded = rsa.Decrypt(dataEncoded, true);
            }

            // decode message data
            string resultMsg = Encoding.UTF8.GetString(dataDecoded);

            // check signature
            if (CheckSignature(signatureEncoded, dataDecoded) == false)
            {
                // The signature is checked on the decrypted bytes, so decryption must succeed
                // first. A bad signature throws a plain Exception, not CryptographicException.
                throw new Exception("Wrong signeture. This message is not from client!");
            }

            return resultMsg;
        }

        /// <summary>
        /// Check singature, simple.
        /// </summary>
        /// <param name="signatureEncoded">Signature byte array</param>
        /// <param name="data">Message body</param>
        /// <returns>True if ok</returns>
        private static bool CheckSignature(byte[] signatureEncoded, byte[] data)
        {
            // Only the public key is loaded, so this provider can verify but not sign. VerifyData
            // hashes with SHA-1, as DSACryptoServiceProvider requires.
            DSACryptoServiceProvider dsa = new DSACryptoServiceProvider();
            dsa.PersistKeyInCsp = false;

            dsa.FromXmlString(ActivatorSignaturePublicKey);
            return dsa.VerifyData(data, signatureEncoded);
        }

        /// <summary>
        /// Encode data with the activator public key.
        /// </summary>
        /// <param name="data">Data to encode</param>
        private byte[] CodeData(string data)
        {
            CspParameters cspParams = new CspParameters();
            cspParams.Flags = CspProviderFlags.UseMachineKeyStore;
            // OAEP encryption takes at most the key size in bytes minus 42, so licence, hardware
            // ID and version must fit in one block.
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(cspParams))
            {
                rsa.PersistKeyInCsp = false;

                // load activator public key
                rsa.FromXmlString(ActivatorPublicKey);

                // encrypt string
                return rsa.Encrypt(Encoding.UTF8.GetBytes(data), true);
            }
        }

        /// <summary>
        /// Prepare data to send to the activator (L, C, D).
        /// </summary>
        /// <returns>Data to send to the activator.</returns>
        private string PrepareData()
        {
            // Three lines in the order licence, hardware ID, database version. ReadData expects
            // the reply to echo them as its first three of four lines.
            string dbVerString = DatabaseManager.GetDbVersion();
            // The licence sent is read from storage, but the reply is compared with m_licence, so
            // the two must agree for a reply to pass.
            string licence = KA.OdczytKoduAktywacyjnego();
            string separator = "\n";
            return licence + separator + m_hardwareID + separator + dbVerString;
        }

        /// <summary>
        /// This is the control sequence.
        /// </summary>
        /// <param name="data">Message</param>
        /// <returns>True is all is ok</returns>
        private static bool CheckControlSeq(byte[] data)
        {
            // Every message must start with these five bytes. Any difference rejects it before the
            // lengths are read.
            byte[] controlSeq = { 0x01, 0x00, Encoding.UTF8.GetBytes("M")[0], Encoding.UTF8.GetBytes("A")[0], 0x06 };

            // Expects at least five bytes. A shorter array makes the indexing throw.
            for (int i = 0; i < 5; ++i)
            {
                if (data[i] != controlSeq[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
