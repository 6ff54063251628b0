/*
 * Disposable lookup contract with captcha check methods and a NIP search that returns an array of
 * Contractor.
 */
using magazyn.Logika.Model;
using System.Drawing;

namespace magazyn.Logika.GUS
{
    public interface IGusStub : System.IDisposable
    {
        bool IsCaptchaNeeded();
        Image GetCaptcha();
        bool CheckCaptcha(string captcha);
        Contractor[] SearchByNIP(string nip);
    }
}
