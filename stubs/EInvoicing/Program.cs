// Stand-in for the two e-invoicing services the program talks to, which can't be had here: the KSeF API
// (version 1, its "online" and "common" parts) and a PEF broker's REST API. One HTTP server on 127.0.0.1; the
// program's settings (Properties/Settings.Services.cs, overridden in App.config) point their base addresses at
// it. Written from what the program's clients (Logika/eFaktury/KSeF/Clients, Logika/eFaktury/PEF/RestMethods)
// send and read. State is kept in memory while it runs.
//
// Usage: EInvoicing PORT KSEF_PRIVATE_KEY.xml SCHEMA_FA2.xsd [PARENT_PID: it ends when that process has ended]
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

int port = args.Length > 0 ? int.Parse(args[0]) : 14340;
string keyFile = args.Length > 1 ? args[1] : "stubs/EInvoicing/ksef-private-key.xml";
string schemaFile = args.Length > 2 ? args[2] : "src/XSD/schemat_fa2.xsd";

if (args.Length > 3)
{
    var parent = System.Diagnostics.Process.GetProcessById(int.Parse(args[3]));
    _ = Task.Run(async () => { await parent.WaitForExitAsync(); Environment.Exit(0); });
}
var ksef = new Ksef(File.ReadAllText(keyFile), schemaFile);
var pef = new Pef();
var builder = WebApplication.CreateSlimBuilder();
builder.Logging.ClearProviders();
builder.WebHost.UseUrls("http://127.0.0.1:" + port);
var app = builder.Build();
app.Run(async context =>
{
    var request = context.Request;
    string path = request.Path.Value ?? "";
    byte[] body;
    using (var ms = new MemoryStream())
    {
        await request.Body.CopyToAsync(ms);
        body = ms.ToArray();
    }
    Reply reply;
    try
    {
        reply = path.Contains("/api/online/") || path.Contains("/api/common/")
            ? ksef.Handle(request.Method, path.Substring(path.IndexOf("/api/") + 5), request.Query, request.Headers["SessionToken"].ToString(), body)
            : pef.Handle(request, path, body);
    }
    catch (Exception ex)
    {
        reply = new Reply(500, new JsonObject { ["Description"] = ex.Message });
    }
    Console.WriteLine(request.Method + " " + path + " -> " + reply.Status + (reply.Status >= 400 ? " " + reply.Body : ""));
    context.Response.StatusCode = reply.Status;
    foreach (var h in reply.Headers)
        context.Response.Headers[h.Key] = h.Value;
    if (reply.Body != null)
    {
        context.Response.ContentType = reply.ContentType;
        await context.Response.WriteAsync(reply.Body);
    }
});
Console.WriteLine("e-invoicing stand-in (KSeF, PEF) listening on 127.0.0.1:" + port);
app.Run();

/// <summary>An answer: status, body (JSON or XML text) and extra headers.</summary>
class Reply
{
    public int Status;
    public string Body;
    public string ContentType = "application/json";
    public Dictionary<string, string> Headers = new Dictionary<string, string>();

    public Reply(int status, JsonNode body = null)
    {
        Status = status;
        Body = body?.ToJsonString();
    }
}

/// <summary>
/// KSeF: a challenge per request, a session per InitToken (the token, decrypted with the private half of the key
/// pair whose public half the program ships in Keys/KSeF, must carry the challenge's time and stays bound to the
/// NIP it first opened a session for), invoices checked against the FA(2) schema, the session's NIP and the
/// seller's earlier numbers and given KSeF numbers, the statuses of invoices and sessions, and a UPO once a
/// session is terminated.
/// </summary>
class Ksef
{
    class Session
    {
        public string Reference, Token, Nip, AuthToken;
        public DateTimeOffset Created;
        public bool Terminated;
        public string Upo;
        public List<Element> Elements = new List<Element>();
    }

    class Element
    {
        public string Reference, InvoiceNumber, KsefNumber, Hash;
        public int Code;
        public string Description;
        public DateTimeOffset Acquired;
    }

    readonly string m_privateKey;
    readonly XmlSchemaSet m_schemas = new XmlSchemaSet();
    readonly ConcurrentDictionary<string, (string nip, DateTimeOffset time)> m_challenges = new();
    readonly ConcurrentDictionary<string, Session> m_sessions = new();
    readonly ConcurrentDictionary<string, string> m_tokenOwners = new();
    readonly HashSet<string> m_accepted = new HashSet<string>();
    readonly object m_lock = new object();

    public Ksef(string privateKey, string schemaFile)
    {
        m_privateKey = privateKey;
        m_schemas.Add(null, schemaFile);
        m_schemas.Compile();
    }

    static Reply Error(int status, int code, string description)
    {
        return new Reply(status, new JsonObject
        {
            ["exception"] = new JsonObject
            {
                ["serviceCtx"] = "srvTEMFA",
                ["timestamp"] = DateTimeOffset.UtcNow.ToString("o"),
                ["exceptionDetailList"] = new JsonArray(new JsonObject { ["exceptionCode"] = code, ["exceptionDescription"] = description })
            }
        });
    }

    static string Reference(string nip)
    {
        return DateTime.UtcNow.ToString("yyyyMMdd-") + "SE-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(5)) + "-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(5)) + "-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(1));
    }

    public Reply Handle(string method, string path, IQueryCollection query, string sessionToken, byte[] body)
    {
        lock (m_lock)
        {
            if (method == "POST" && path == "online/Session/AuthorisationChallenge")
                return Challenge(body);
            if (method == "POST" && path == "online/Session/InitToken")
                return InitToken(body);
            if (method == "GET" && path.StartsWith("common/Status/"))
                return CommonStatus(Uri.UnescapeDataString(path.Substring("common/Status/".Length)));

            var session = m_sessions.Values.FirstOrDefault(s => s.AuthToken == sessionToken && !s.Terminated);
            if (session == null)
                return Error(401, 21401, "Brak aktywnej sesji dla podanego tokena sesyjnego.");
            if (method == "PUT" && path == "online/Invoice/Send")
                return Send(session, body);
            if (method == "GET" && path.StartsWith("online/Invoice/Status/"))
                return InvoiceStatus(session, Uri.UnescapeDataString(path.Substring("online/Invoice/Status/".Length)));
            if (method == "GET" && path.StartsWith("online/Session/Status"))
            {
                string reference = path.Length > "online/Session/Status/".Length ? Uri.UnescapeDataString(path.Substring("online/Session/Status/".Length)) : session.Reference;
                if (!m_sessions.TryGetValue(reference, out var asked) || asked.Nip != session.Nip)
                    return Error(400, 21405, "Sesja o numerze " + reference + " nie istnieje w kontekście " + session.Nip + ".");
                int size = int.TryParse(query["PageSize"], out int s) ? s : 10, offset = int.TryParse(query["PageOffset"], out int o) ? o : 0;
                bool details = query["IncludeDetails"] == "true";
                var answer = new JsonObject
                {
                    ["timestamp"] = DateTimeOffset.UtcNow.ToString("o"),
                    ["creationTimestamp"] = asked.Created.ToString("o"),
                    ["referenceNumber"] = asked.Reference,
                    ["numberOfElements"] = asked.Elements.Count,
                    ["pageSize"] = size,
                    ["pageOffset"] = offset,
                    ["processingCode"] = asked.Terminated ? 200 : 315,
                    ["processingDescription"] = asked.Terminated ? "Sesja interaktywna przetworzona" : "Sesja interaktywna otwarta"
                };
                if (details)
                    answer["invoiceStatusList"] = new JsonArray(asked.Elements.Skip(offset).Take(size).Select(e => (JsonNode)new JsonObject
                    {
                        ["invoiceNumber"] = e.InvoiceNumber,
                        ["ksefReferenceNumber"] = e.KsefNumber,
                        ["acquisitionTimestamp"] = e.KsefNumber == null ? null : e.Acquired.ToString("o"),
                        ["elementReferenceNumber"] = e.Reference,
                        ["processingCode"] = e.Code,
                        ["processingDescription"] = e.Description
                    }).ToArray());
                return new Reply(200, answer);
            }
            if (method == "GET" && path == "online/Session/Terminate")
            {
                session.Terminated = true;
                // The UPO is built the moment the session is terminated, so the next common/Status
                // query already gives code 200 and the UPO, where the real service reports the
                // session as still being processed for a while first.
                session.Upo = Upo(session);
                return new Reply(200, new JsonObject
                {
                    ["timestamp"] = DateTimeOffset.UtcNow.ToString("o"),
                    ["referenceNumber"] = session.Reference,
                    ["processingCode"] = 200,
                    ["processingDescription"] = "Sesja interaktywna zakończona"
                });
            }
            return Error(404, 21001, "Nieznana operacja: " + method + " " + path);
        }
    }

    Reply Challenge(byte[] body)
    {
        var request = JsonNode.Parse(body);
        string nip = (string)request?["contextIdentifier"]?["identifier"];
        if (string.IsNullOrEmpty(nip) || nip.Length != 10 || !nip.All(char.IsDigit))
            return Error(400, 21112, "Nieprawidłowy identyfikator kontekstu: " + nip);
        // The time is kept to the millisecond, the precision the token carries.
        var time = DateTimeOffset.FromUnixTimeMilliseconds(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        string challenge = time.ToString("yyyyMMdd-") + "CR-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(5)) + "-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(5)) + "-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(1));
        m_challenges[challenge] = (nip, time);
        return new Reply(201, new JsonObject { ["timestamp"] = time.ToString("o"), ["challenge"] = challenge });
    }

    Reply InitToken(byte[] body)
    {
        XDocument xml;
        try { xml = XDocument.Load(new MemoryStream(body)); }
        catch (XmlException ex) { return Error(400, 21111, "Nieprawidłowy dokument InitSessionTokenRequest: " + ex.Message); }
        string Value(string name, int index = 0) => xml.Descendants().Where(e => e.Name.LocalName == name && !e.HasElements).Select(e => e.Value).ElementAtOrDefault(index);
        string challenge = Value("Challenge"), nip = Value("Identifier"), token = Value("Token");
        if (challenge == null || !m_challenges.TryRemove(challenge, out var asked))
            return Error(400, 21113, "Nieznane lub wykorzystane wyzwanie autoryzacyjne.");
        if (asked.nip != nip)
            return Error(400, 21114, "Wyzwanie zostało wydane dla innego kontekstu niż " + nip + ".");
        string plain;
        try
        {
            using var rsa = RSA.Create();
            rsa.FromXmlString(m_privateKey);
            plain = Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(token ?? ""), RSAEncryptionPadding.Pkcs1));
        }
        catch (Exception) { return Error(401, 21301, "Brak autoryzacji: token nie daje się odczytać."); }
        int bar = plain.LastIndexOf('|');
        if (bar <= 0 || plain.Substring(bar + 1) != asked.time.ToUnixTimeMilliseconds().ToString())
            return Error(401, 21301, "Brak autoryzacji: token nie odpowiada czasowi wyzwania.");
        string ownToken = plain.Substring(0, bar);
        // Any token not seen before is accepted and bound to the NIP of its first session, whereas
        // the real KSeF only accepts tokens it has itself generated for a context.
        if (m_tokenOwners.GetOrAdd(ownToken, nip) != nip)
            return Error(401, 21301, "Brak autoryzacji: token nie uprawnia do kontekstu " + nip + ".");
        var session = new Session
        {
            Reference = Reference(nip),
            Token = ownToken,
            Nip = nip,
            AuthToken = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)),
            Created = DateTimeOffset.UtcNow
        };
        m_sessions[session.Reference] = session;
        return new Reply(201, new JsonObject
        {
            ["timestamp"] = session.Created.ToString("o"),
            ["referenceNumber"] = session.Reference,
            ["sessionToken"] = new JsonObject { ["token"] = session.AuthToken }
        });
    }

    Reply Send(Session session, byte[] body)
    {
        var request = JsonNode.Parse(body);
        byte[] invoice = Convert.FromBase64String((string)request?["invoicePayload"]?["invoiceBody"] ?? "");
        byte[] hash = Convert.FromBase64String((string)request?["invoiceHash"]?["hashSHA"]?["value"] ?? "");
        long size = (long?)request?["invoiceHash"]?["fileSize"] ?? -1;
        if (invoice.Length == 0 || size != invoice.Length || !SHA256.HashData(invoice).SequenceEqual(hash))
            return Error(400, 21155, "Skrót lub rozmiar faktury nie zgadza się z jej treścią.");
        var element = new Element { Reference = Reference(session.Nip), Hash = Convert.ToBase64String(hash) };
        var errors = new List<string>();
        XDocument xml = null;
        try
        {
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = m_schemas };
            settings.ValidationEventHandler += (s, e) => errors.Add(e.Message);
            using var reader = XmlReader.Create(new MemoryStream(invoice), settings);
            xml = XDocument.Load(reader);
        }
        catch (XmlException ex) { errors.Add(ex.Message); }
        string seller = xml?.Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Podmiot1")?.Descendants().FirstOrDefault(e => e.Name.LocalName == "NIP")?.Value;
        element.InvoiceNumber = xml?.Descendants().FirstOrDefault(e => e.Name.LocalName == "P_2")?.Value;
        if (errors.Count == 0 && xml.Root.Name.NamespaceName != "http://crd.gov.pl/wzor/2023/06/29/12648/")
            errors.Add("Dokument nie jest fakturą w strukturze FA(2).");
        if (errors.Count > 0)
        {
            element.Code = 450;
            element.Description = "Błąd weryfikacji semantyki dokumentu faktury: " + string.Join(" ", errors);
        }
        else if (seller != session.Nip)
        {
            element.Code = 410;
            element.Description = "Nieprawidłowy NIP sprzedawcy " + seller + ": sesja otwarta w kontekście " + session.Nip + ".";
        }
        else if (!m_accepted.Add(seller + "|" + element.InvoiceNumber))
        {
            element.Code = 440;
            element.Description = "Duplikat faktury: numer " + element.InvoiceNumber + " sprzedawcy " + seller + " jest już w KSeF.";
        }
        else
        {
            element.Code = 200;
            element.Description = "Faktura przyjęta";
            element.Acquired = DateTimeOffset.UtcNow;
            element.KsefNumber = session.Nip + "-" + element.Acquired.ToString("yyyyMMdd") + "-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(6)) + "-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(1));
        }
        session.Elements.Add(element);
        // The element's final code (200, 410, 440 or 450) is already decided above, so the first
        // Invoice/Status query gives it, even though this reply says 100 as if processing were
        // still under way.
        return new Reply(202, new JsonObject
        {
            ["timestamp"] = DateTimeOffset.UtcNow.ToString("o"),
            ["referenceNumber"] = session.Reference,
            ["processingCode"] = 100,
            ["processingDescription"] = "Proces przetwarzania",
            ["elementReferenceNumber"] = element.Reference
        });
    }

    Reply InvoiceStatus(Session session, string reference)
    {
        var element = session.Elements.FirstOrDefault(e => e.Reference == reference);
        if (element == null)
            return Error(400, 21164, "Faktura o numerze referencyjnym " + reference + " nie istnieje w sesji.");
        return new Reply(200, new JsonObject
        {
            ["timestamp"] = DateTimeOffset.UtcNow.ToString("o"),
            ["referenceNumber"] = session.Reference,
            ["processingCode"] = element.Code,
            ["processingDescription"] = element.Description,
            ["elementReferenceNumber"] = element.Reference,
            ["invoiceStatus"] = new JsonObject
            {
                ["invoiceNumber"] = element.InvoiceNumber,
                ["ksefReferenceNumber"] = element.KsefNumber,
                ["acquisitionTimestamp"] = element.KsefNumber == null ? null : element.Acquired.ToString("o")
            }
        });
    }

    Reply CommonStatus(string reference)
    {
        if (!m_sessions.TryGetValue(reference, out var session))
            return Error(400, 21405, "Sesja o numerze " + reference + " nie istnieje.");
        var answer = new JsonObject
        {
            ["timestamp"] = DateTimeOffset.UtcNow.ToString("o"),
            ["referenceNumber"] = session.Reference,
            ["processingCode"] = session.Terminated ? 200 : 315,
            ["processingDescription"] = session.Terminated ? "Sesja przetworzona, UPO wygenerowane" : "Sesja aktywna, UPO jeszcze niedostępne"
        };
        if (session.Terminated)
            answer["upo"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(session.Upo));
        return new Reply(200, answer);
    }

    /// <summary>The receipt of a closed session: its context, and each accepted invoice with its KSeF number and hash.</summary>
    static string Upo(Session session)
    {
        XNamespace ns = "http://ksef.mf.gov.pl/schema/gtw/svc/types/2021/10/01/0001";
        var upo = new XElement(ns + "Potwierdzenie",
            new XElement(ns + "NumerReferencyjnySesji", session.Reference),
            new XElement(ns + "Uwierzytelnienie", new XElement(ns + "IdKontekstu", new XElement(ns + "Nip", session.Nip))),
            new XElement(ns + "DataZamknieciaSesji", DateTimeOffset.UtcNow.ToString("o")),
            session.Elements.Where(e => e.KsefNumber != null).Select(e => new XElement(ns + "Dokument",
                new XElement(ns + "NumerKSeFDokumentu", e.KsefNumber),
                new XElement(ns + "NumerFaktury", e.InvoiceNumber),
                new XElement(ns + "DataPrzyjecia", e.Acquired.ToString("o")),
                new XElement(ns + "SkrotDokumentu", e.Hash))));
        return new XDocument(new XDeclaration("1.0", "utf-8", null), upo).ToString();
    }
}

/// <summary>
/// PEF broker: participants sign in with the login and password of the program's E-faktury tab (the first
/// sign-in of a login registers it), each has a queue of events; a UBL invoice sent to a NIP that a participant
/// answers for (its login when the login is a NIP, or a seller NIP of a document it has sent) reaches that
/// participant's queue, and the sender hears of its delivery and reading.
/// </summary>
class Pef
{
    class Participant
    {
        public string Login, Password;
        public HashSet<string> Nips = new HashSet<string>();
        public List<JsonObject> Queue = new List<JsonObject>();
    }

    class Document
    {
        public string Id, Xml, Sender, Receiver;
        public bool Read;
    }

    const string Ubl = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
    const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
    const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
    readonly Dictionary<string, Participant> m_participants = new Dictionary<string, Participant>();
    readonly Dictionary<string, string> m_tokens = new Dictionary<string, string>();
    readonly Dictionary<string, Document> m_documents = new Dictionary<string, Document>();
    readonly object m_lock = new object();

    static Reply Problem(int status, string description)
    {
        return new Reply(status, new JsonObject { ["Description"] = description, ["Timestamp"] = DateTime.UtcNow.ToString("o") });
    }

    static string Digits(string s)
    {
        string d = new string((s ?? "").Where(char.IsDigit).ToArray());
        return d.Length >= 10 ? d.Substring(d.Length - 10) : null;
    }

    void Enqueue(Participant to, string kind, JsonObject message)
    {
        message["MessageId"] = Guid.NewGuid().ToString();
        to.Queue.Add(new JsonObject { [kind] = message });
    }

    public Reply Handle(HttpRequest request, string path, byte[] body)
    {
        lock (m_lock)
        {
            if (request.Method == "POST" && path.EndsWith("/oauth2/token"))
                return Token(Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(Encoding.UTF8.GetString(body)));
            int api = path.IndexOf("/api/v1/");
            if (api < 0)
                return Problem(404, "Nieznany adres: " + path);
            string route = path.Substring(api + "/api/v1".Length);
            string auth = request.Headers.Authorization.ToString();
            if (!auth.StartsWith("Bearer ") || !m_tokens.TryGetValue(auth.Substring(7), out string login))
                return Problem(401, "Brak lub nieważny token dostępu.");
            var me = m_participants[login];
            string[] parts = route.Trim('/').Split('/');

            if (request.Method == "GET" && route == "/events-queue/messages")
            {
                if (me.Queue.Count == 0)
                    return new Reply(204);
                var reply = new Reply(200, me.Queue[0]);
                reply.Headers["X-PEF-QueueLength"] = me.Queue.Count.ToString();
                return reply;
            }
            if (request.Method == "DELETE" && parts.Length == 3 && parts[0] == "events-queue")
            {
                int removed = me.Queue.RemoveAll(m => (string)m.First().Value["MessageId"] == parts[2]);
                return removed == 0 ? Problem(404, "Brak komunikatu " + parts[2] + " w kolejce.") : new Reply(204);
            }
            if (request.Method == "POST" && route == "/documents")
                return Post(me, request, body);
            if (parts.Length == 3 && parts[0] == "documents")
            {
                if (!m_documents.TryGetValue(parts[1], out var doc) || (doc.Receiver != login && doc.Sender != login))
                    return Problem(404, "Brak dokumentu " + parts[1] + ".");
                if (request.Method == "GET" && parts[2] == "content")
                    return new Reply(200) { Body = doc.Xml, ContentType = "application/xml" };
                if (request.Method == "POST" && parts[2] == "read-confirmation")
                {
                    if (doc.Receiver != login)
                        return Problem(400, "Odczyt potwierdza tylko odbiorca dokumentu.");
                    if (!doc.Read)
                    {
                        doc.Read = true;
                        Enqueue(m_participants[doc.Sender], "SentDocumentStatusChangedMessage", new JsonObject { ["DocumentId"] = doc.Id, ["Status"] = "READ" });
                        Enqueue(me, "ReceivedDocumentStatusChangedMessage", new JsonObject { ["DocumentId"] = doc.Id, ["Status"] = "READ" });
                    }
                    return new Reply(200, new JsonObject());
                }
            }
            return Problem(404, "Nieznana operacja: " + request.Method + " " + route);
        }
    }

    Reply Token(Dictionary<string, Microsoft.Extensions.Primitives.StringValues> form)
    {
        string grant = form.GetValueOrDefault("grant_type"), login = form.GetValueOrDefault("client_id"), password = form.GetValueOrDefault("client_secret");
        // A refresh_token grant is handled exactly like client_credentials: client_id and
        // client_secret are checked and no refresh_token parameter is read. Under OAuth 2.0 the
        // refresh token itself must be presented and checked.
        if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(password) || (grant != "client_credentials" && grant != "refresh_token"))
            return new Reply(400, new JsonObject { ["error"] = "invalid_request", ["error_description"] = "client_id, client_secret and grant_type are required" });
        if (!m_participants.TryGetValue(login, out var participant))
        {
            participant = m_participants[login] = new Participant { Login = login, Password = password };
            if (Digits(login) == login)
                participant.Nips.Add(login);
        }
        if (participant.Password != password)
            return new Reply(400, new JsonObject { ["error"] = "invalid_client", ["error_description"] = "wrong client_secret" });
        string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        // Tokens are never removed from m_tokens, so an access token keeps working for as long as
        // the process runs, despite the expires_in of 3600 in the reply. The refresh_token
        // returned below is not stored anywhere.
        m_tokens[token] = login;
        return new Reply(200, new JsonObject
        {
            ["access_token"] = token,
            ["token_type"] = "Bearer",
            ["expires_in"] = 3600,
            ["refresh_token"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)),
            ["scope"] = "pef"
        });
    }

    Reply Post(Participant me, HttpRequest request, byte[] body)
    {
        if (request.Headers["X-PEF-DocumentType"] != "INVOICE" || request.Headers["X-PEF-DocumentFormat"] != "Ubl")
            return new Reply(400, new JsonObject { ["Errors"] = new JsonArray(new JsonObject { ["ErrorCode"] = 401, ["ErrorMessage"] = "X-PEF-DocumentType INVOICE and X-PEF-DocumentFormat Ubl are expected" }) });
        XDocument xml;
        try { xml = XDocument.Load(new MemoryStream(body)); }
        catch (XmlException ex) { return new Reply(400, new JsonObject { ["Errors"] = new JsonArray(new JsonObject { ["ErrorCode"] = 402, ["ErrorMessage"] = ex.Message }) }); }
        XNamespace cac = Cac, cbc = Cbc;
        string number = (string)xml.Root.Element(cbc + "ID");
        var customer = xml.Root.Element(cac + "AccountingCustomerParty")?.Element(cac + "Party");
        var supplier = xml.Root.Element(cac + "AccountingSupplierParty")?.Element(cac + "Party");
        string to = Digits((string)customer?.Element(cbc + "EndpointID")) ?? Digits((string)customer?.Descendants(cbc + "CompanyID").FirstOrDefault());
        string from = Digits((string)supplier?.Element(cbc + "EndpointID"));
        if (xml.Root.Name != XName.Get("Invoice", Ubl) || string.IsNullOrEmpty(number) || to == null || from == null)
            return new Reply(400, new JsonObject { ["Errors"] = new JsonArray(new JsonObject { ["ErrorCode"] = 402, ["ErrorMessage"] = "A UBL Invoice with an ID, a seller and a buyer NIP is expected" }) });
        me.Nips.Add(from);
        var doc = new Document { Id = Guid.NewGuid().ToString(), Xml = xml.ToString(), Sender = me.Login };
        m_documents[doc.Id] = doc;
        var receiver = m_participants.Values.FirstOrDefault(p => p != me && p.Nips.Contains(to));
        if (receiver == null)
        {
            Enqueue(me, "SentDocumentErrorMessage", new JsonObject
            {
                ["DocumentId"] = doc.Id,
                ["Errors"] = new JsonArray(new JsonObject { ["ErrorCode"] = "ENDPOINT_NOT_REGISTERED", ["ErrorMessage"] = "Brak uczestnika z NIP " + to })
            });
            return new Reply(200, new JsonObject { ["DocumentId"] = doc.Id, ["Status"] = "PENDING" });
        }
        doc.Receiver = receiver.Login;
        Enqueue(receiver, "DocumentReceivedMessage", new JsonObject { ["DocumentId"] = doc.Id, ["DocumentType"] = "INVOICE" });
        Enqueue(me, "SentDocumentStatusChangedMessage", new JsonObject { ["DocumentId"] = doc.Id, ["Status"] = "RECEIVED" });
        return new Reply(200, new JsonObject { ["DocumentId"] = doc.Id, ["Status"] = "SENT" });
    }
}
