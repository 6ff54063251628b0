using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace magazyn.GUS.BIR
{
    // Client of the public BIR service of the statistics office (REGON register), written after
    // the service's WSDL (namespaces http://CIS/BIR/2014/07 and http://CIS/BIR/PUBL/2014/07) with
    // the operations the program calls.

    /// <summary>
    /// Search criteria of DaneSzukaj; one of them is filled.
    /// </summary>
    [DataContract(Name = "ParametryWyszukiwania", Namespace = "http://CIS/BIR/PUBL/2014/07/DataContract")]
    public class ParametryWyszukiwania
    {
        [DataMember(EmitDefaultValue = false)]
        public string Nip { get; set; }
    }

    /// <summary>
    /// Operations common to the BIR services (captcha).
    /// </summary>
    [ServiceContract(Namespace = "http://CIS/BIR/2014/07", ConfigurationName = "IUslugaBIR")]
    public interface IUslugaBIR
    {
        [OperationContract(Action = "http://CIS/BIR/2014/07/IUslugaBIR/PobierzCaptcha", ReplyAction = "http://CIS/BIR/2014/07/IUslugaBIR/PobierzCaptchaResponse")]
        string PobierzCaptcha();

        [OperationContract(Action = "http://CIS/BIR/2014/07/IUslugaBIR/SprawdzCaptcha", ReplyAction = "http://CIS/BIR/2014/07/IUslugaBIR/SprawdzCaptchaResponse")]
        bool SprawdzCaptcha(string pCaptcha);
    }

    /// <summary>
    /// Operations of the public BIR service: session (Zaloguj) and register data.
    /// </summary>
    [ServiceContract(Namespace = "http://CIS/BIR/PUBL/2014/07", ConfigurationName = "IUslugaBIRzewnPubl")]
    public interface IUslugaBIRzewnPubl : IUslugaBIR
    {
        /// <summary>
        /// Opens a session for the user key; returns the session id (empty when refused).
        /// </summary>
        [OperationContract(Action = "http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/Zaloguj", ReplyAction = "http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/ZalogujResponse")]
        string Zaloguj(string pKluczUzytkownika);

        /// <summary>
        /// Finds entities; returns the result list as XML text.
        /// </summary>
        [OperationContract(Action = "http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/DaneSzukaj", ReplyAction = "http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/DaneSzukajResponse")]
        string DaneSzukaj(ParametryWyszukiwania pParametryWyszukiwania);

        /// <summary>
        /// Full report of the given name for a REGON, as XML text.
        /// </summary>
        [OperationContract(Action = "http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/DanePobierzPelnyRaport", ReplyAction = "http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/DanePobierzPelnyRaportResponse")]
        string DanePobierzPelnyRaport(string pRegon, string pNazwaRaportu);
    }

    /// <summary>
    /// WCF client of the service; the binding and address are given by the caller.
    /// </summary>
    public class UslugaBIRzewnPublClient : ClientBase<IUslugaBIRzewnPubl>, IUslugaBIRzewnPubl
    {
        public UslugaBIRzewnPublClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Makes a call without the caller's synchronisation context. Under Mono the channel's HTTP request
        /// may go on with the response on the context of the thread that made the call; on the UI thread,
        /// blocked in the call, that never comes and the call waited out its one-minute timeout.
        /// </summary>
        static T Call<T>(Func<T> call)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        public string PobierzCaptcha()
        {
            return Call(() => Channel.PobierzCaptcha());
        }

        public bool SprawdzCaptcha(string pCaptcha)
        {
            return Call(() => Channel.SprawdzCaptcha(pCaptcha));
        }

        public string Zaloguj(string pKluczUzytkownika)
        {
            return Call(() => Channel.Zaloguj(pKluczUzytkownika));
        }

        public string DaneSzukaj(ParametryWyszukiwania pParametryWyszukiwania)
        {
            return Call(() => Channel.DaneSzukaj(pParametryWyszukiwania));
        }

        public string DanePobierzPelnyRaport(string pRegon, string pNazwaRaportu)
        {
            return Call(() => Channel.DanePobierzPelnyRaport(pRegon, pNazwaRaportu));
        }
    }
}
