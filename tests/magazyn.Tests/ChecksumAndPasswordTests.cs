/*
 * Checks two fixed encodings against known outputs: the CRC-16 that Posnet frames carry, over a
 * standard check string and over no bytes, and the Base64 MD5 form in which KodowanieHasla.Zakoduj
 * stores passwords.
 */
using System.Text;
using magazyn;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;
using Xunit;

namespace magazyn.Tests
{
    public class ChecksumAndPasswordTests
    {
        [Fact]
        public void PosnetFrameChecksumIsCrc16CcittWithZeroStart()
        {
            // the check value of CRC-16/XMODEM (poly 0x1021, init 0) for "123456789"
            Assert.Equal(0x31C3, Crc16Ccitt.ComputeChecksum(Encoding.ASCII.GetBytes("123456789")));
            // With a zero start value and no bytes folded in, the checksum has to stay 0.
            Assert.Equal(0, Crc16Ccitt.ComputeChecksum(new byte[0]));
        }

        [Fact]
        public void PasswordIsStoredAsBase64OfMd5()
        {
            Assert.Equal("1B2M2Y8AsgTpgAmY7PhCfg==", KodowanieHasla.Zakoduj(""));
            Assert.Equal("ICy5YqxZB1uWSwcVLSNLcA==", KodowanieHasla.Zakoduj("123"));
        }
    }
}
