// Stand-in for three outside servers the program calls, on 127.0.0.1 (HTTP): the REGON register's BIR service of
// the statistics office (GUS), NBP's tables of average exchange rates, and the licence activation server.
//   /wsBIR/UslugaBIRzewnPubl.svc  SOAP 1.2 with WS-Addressing and MTOM, as the program's BIR client sends it:
//                                 Zaloguj (a session id), DaneSzukaj by NIP and DanePobierzPelnyRaport (with the
//                                 "sid" header of a session) from data/regon.xml; "" when nothing is found.
//   /kursy/xml/dir.txt, dirYYYY.txt and <table>.xml: the listings and tables of data/nbp (NBP's table A format).
//   anything else, the activation server's address among them: refused (403), as a licence server stand-in must.
// Usage: dotnet GusNbp.dll PORT
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

string data = Path.Combine(AppContext.BaseDirectory, "data");
var register = XDocument.Load(Path.Combine(data, "regon.xml")).Root.Elements("dane").ToList();
var sessions = new HashSet<string>();
var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
listener.Start();
Console.WriteLine("GUS/NBP stand-in on 127.0.0.1:" + args[0]);
while (true)
{
    var ctx = listener.GetContext();
    ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
}

void Handle(HttpListenerContext ctx)
{
    try
    {
        string path = ctx.Request.Url.AbsolutePath;
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + ctx.Request.HttpMethod + " " + path);
        if (path.EndsWith("/UslugaBIRzewnPubl.svc"))
            Bir(ctx);
        else if (path.StartsWith("/kursy/xml/"))
            Nbp(ctx, path.Substring("/kursy/xml/".Length));
        else
            Reply(ctx, 403, "text/plain", Encoding.UTF8.GetBytes("Forbidden"));
    }
    catch (Exception ex)
    {
        Console.WriteLine(ex);
        try { Reply(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); } catch (Exception) { }
    }
}

void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
{
    ctx.Response.StatusCode = status;
    ctx.Response.KeepAlive = false;     // one request a connection
    ctx.Response.ContentType = type;
    ctx.Response.ContentLength64 = body.Length;
    ctx.Response.OutputStream.Write(body);
    ctx.Response.Close();
}

// NBP: the listing of a year is made from the table files of data/nbp dated in it (dir.txt: this year).
void Nbp(HttpListenerContext ctx, string file)
{
    var m = Regex.Match(file, @"^dir(\d{4})?\.txt$");
    if (m.Success)
    {
        int year = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : DateTime.Now.Year;
        var names = Directory.GetFiles(Path.Combine(data, "nbp"), "a*z" + (year % 100).ToString("00") + "*.xml")
            .Select(Path.GetFileNameWithoutExtension).OrderBy(n => n.Substring(5));
        Reply(ctx, 200, "text/plain", Encoding.UTF8.GetBytes(string.Join("\r\n", names) + "\r\n"));
        return;
    }
    string table = Path.Combine(data, "nbp", Path.GetFileName(file));
    if (File.Exists(table))
        Reply(ctx, 200, "text/xml", File.ReadAllBytes(table));
    else
        Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
}

// BIR: the envelope is read from the MTOM package (or plain SOAP), the answer goes back as an MTOM package.
void Bir(HttpListenerContext ctx)
{
    string request = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
    int start = request.IndexOf("<s:Envelope"), end = request.LastIndexOf("Envelope>");
    XElement envelope = XElement.Parse(request.Substring(start, end + "Envelope>".Length - start));
    XNamespace s = "http://www.w3.org/2003/05/soap-envelope", a = "http://www.w3.org/2005/08/addressing";
    string action = envelope.Element(s + "Header").Element(a + "Action").Value;
    string messageID = envelope.Element(s + "Header").Element(a + "MessageID")?.Value;
    XElement call = envelope.Element(s + "Body").Elements().First();
    Console.WriteLine("  " + call.Name.LocalName);    // the log names each call
    string Arg(string name) => call.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value ?? "";
    bool session;
    lock (sessions)
        session = sessions.Contains(ctx.Request.Headers["sid"] ?? "");
    string result = "";
    switch (call.Name.LocalName)
    {
        case "Zaloguj":
            if (Arg("pKluczUzytkownika") != "")
                lock (sessions)
                    sessions.Add(result = Guid.NewGuid().ToString("N").Substring(0, 20));
            break;
        case "DaneSzukaj":
            var found = register.Where(d => session && (string)d.Element("Nip") == Arg("Nip")).ToList();
            if (found.Count > 0)
                result = new XElement("root", found.Select(d => new XElement("dane", d.Elements().Where(e => e.Name.LocalName != "Nip" && !e.Name.LocalName.Contains('_'))))).ToString();
            break;
        case "DanePobierzPelnyRaport":
            var entity = register.FirstOrDefault(d => session && (string)d.Element("Regon") == Arg("pRegon"));
            string report = Arg("pNazwaRaportu"), type = (string)entity?.Element("Typ");
            // the report of the entity's kind: a legal person's (praw_) or a natural person's business (fiz_)
            if (entity != null && (type == "P" ? report == "PublDaneRaportPrawna" : report.StartsWith("PublDaneRaportDzialalnoscFizycznej")))
                result = new XElement("root", new XElement("dane", entity.Elements().Where(e => e.Name.LocalName.Contains('_')))).ToString();
            break;
    }
    XNamespace ns = call.Name.Namespace;
    var header = new XElement(s + "Header", new XElement(a + "Action", new XAttribute(s + "mustUnderstand", "1"), action + "Response"));
    if (messageID != null)
        header.Add(new XElement(a + "RelatesTo", messageID));
    var reply = new XElement(s + "Envelope", new XAttribute(XNamespace.Xmlns + "s", s), new XAttribute(XNamespace.Xmlns + "a", a), header,
        new XElement(s + "Body", new XElement(ns + (call.Name.LocalName + "Response"), new XElement(ns + (call.Name.LocalName + "Result"), result))));
    string boundary = "uuid:" + Guid.NewGuid(), id = "<http://tempuri.org/0>";
    string body = "--" + boundary + "\r\nContent-ID: " + id + "\r\nContent-Transfer-Encoding: 8bit\r\n"
        + "Content-Type: application/xop+xml;charset=utf-8;type=\"application/soap+xml\"\r\n\r\n"
        + reply.ToString(SaveOptions.DisableFormatting) + "\r\n--" + boundary + "--";
    Reply(ctx, 200, "multipart/related;type=\"application/xop+xml\";boundary=\"" + boundary + "\";start=\"" + id
        + "\";start-info=\"application/soap+xml\"", Encoding.UTF8.GetBytes(body));
}
