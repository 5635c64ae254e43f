// Stand-in of the agency's web service, which is not available here. It answers every operation
// that a job of the app sends through WCCMobileServiceAgent.Services.Service: POST /<operation>
// with a JSON object of strings and the app's key in the "APIKey" header; the answer is a JSON array.
// Failures: 401 {"Message":"SessionExpired"} for a missing, unknown or expired token,
// 4xx {"Message":...} for a refused request; a failed login is an empty answer.
// Every answer is computed from data.json (dates are offsets from today) and from what earlier
// calls changed (tokens, passwords, sign-ups, submitted UPCs, documents), kept in memory.
// Start: dotnet run --project stubs/AgencyServer -- --urls http://127.0.0.1:5080 [--token-minutes N]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
var json = new JsonSerializerOptions { IncludeFields = true, PropertyNamingPolicy = null };
var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), json);
var agency = new Agency(data, builder.Configuration.GetValue("token-minutes", data.TokenMinutes));

app.MapPost("/{operation}", async (string operation, HttpRequest request) =>
{
    try
    {
        if (string.IsNullOrEmpty(request.Headers["APIKey"]))
            throw new Failure(403, "Missing API key");
        Dictionary<string, string> p;
        try { p = await JsonSerializer.DeserializeAsync<Dictionary<string, string>>(request.Body) ?? new(); }
        catch (JsonException) { throw new Failure(400, "Invalid request"); }
        lock (agency)
            return Results.Json(agency.Answer(operation, p), json);
    }
    catch (Failure f)
    {
        return Results.Json(new { f.Message }, json, statusCode: f.Status);
    }
});
// Not part of the app's protocol: the documents received so far, to check uploads.
app.MapGet("/documents", () => { lock (agency) return Results.Json(agency.Documents, json); });
app.Run();

class Failure : Exception
{
    public int Status;
    public Failure(int status, string message) : base(message) { Status = status; }
}

class Agency
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    readonly Data d;
    readonly int tokenMinutes;
    readonly Dictionary<string, Session> sessions = new();
    readonly List<UpcSubmission> upcs = new();
    readonly List<object> documents = new();

    public Agency(Data data, int minutes) { d = data; tokenMinutes = minutes; }

    public object[] Documents => documents.ToArray();

    static DateTime Today => DateTime.Today;
    static string Date(DateTime t) => t.ToString("MM/dd/yyyy", Inv);
    static string Get(Dictionary<string, string> p, string key) => p.TryGetValue(key, out var v) && !string.IsNullOrEmpty(v) ? v : null;
    static string Text(Dictionary<string, string> t, string lang) => t.TryGetValue(lang, out var v) ? v : t["en"];
    static object[] Ok(string status, string message) => new object[] { new { Status = status, Message = message } };

    public object[] Answer(string op, Dictionary<string, string> p)
    {
        string lang = Get(p, "Language") ?? "en";
        switch (op)
        {
            case "ValidateUser":
                {
                    string name = Get(p, "UserName");
                    var u = d.Participants.FirstOrDefault(x => x.Password != null && x.Password == Get(p, "Password")
                        && (string.Equals(x.UserName, name, StringComparison.OrdinalIgnoreCase) || x.EBTCardNumber == name));
                    // No participant matches: an empty answer, which the app shows as invalid credentials.
                    return u == null ? new object[0] : new[] { User(u, NewToken(u)) };
                }
            case "Signup":
                {
                    var u = d.Participants.FirstOrDefault(x => x.EBTCardNumber == Get(p, "EBTCardNumber")
                        && string.Equals(x.LastName, Get(p, "LastName"), StringComparison.OrdinalIgnoreCase));
                    if (u == null) throw new Failure(400, "The card number and last name do not match our records");
                    if (u.UserName != null) throw new Failure(400, "This card already has an account");
                    string name = Get(p, "UserName");
                    if (name == null || d.Participants.Any(x => string.Equals(x.UserName, name, StringComparison.OrdinalIgnoreCase)))
                        throw new Failure(400, "This user name is not available");
                    u.Password = CheckPassword(Get(p, "Password"));
                    u.UserName = name;
                    u.Email = Get(p, "Email") ?? u.Email;
                    u.UserLoginType = "WCCMOBILE";
                    return new[] { User(u, NewToken(u)) };
                }
            case "GetSParamValue":
                return Params(Get(p, "ParamName"), "");
            case "GetAppVersion":
                return Params(Get(p, "ParamName"), "MobileAppVersion");
            case "GetResourceLinks":
                return d.ResourceGroups.Select(g => new
                {
                    g.SortOrder,
                    Description = Text(g.Description, lang),
                    ResourceLinks = g.ResourceLinks.Select(l => new { Title = Text(l.Title, lang), l.Link })
                }).ToArray<object>();
            case "GetVersionInformation":
                return d.VersionInformation.Where(v => Get(p, "AppVersion") == null || v.AppVersion == Get(p, "AppVersion"))
                    .Select(v => new { v.AppVersion, Title = Text(v.Title, lang), Description = Text(v.Description, lang), v.IconImage }).ToArray<object>();
            case "UPCLookup":
                return Lookup(Get(p, "UPCCode"), Get(p, "Token") == null ? null : Session(p));
        }

        var s = Session(p);
        switch (op)
        {
            case "GetCurrentBenefits":
                return Benefits(s.ActiveCard, 0);
            case "GetFutureBenefits":
                {
                    int year = int.Parse(Get(p, "IssueYear") ?? "0"), month = int.Parse(Get(p, "IssueMonth") ?? "0");
                    return Benefits(s.ActiveCard, year * 12 + month - (Today.Year * 12 + Today.Month));
                }
            case "GetFutureBenefitList":
                return d.Benefits.Where(b => b.EBTCardNumber == s.ActiveCard && b.MonthOffset > 0).Select(b => b.MonthOffset).Distinct().OrderBy(m => m)
                    .Select(m => Month(m)).Select(m => new
                    {
                        IssueYear = m.Year.ToString(),
                        IssueMonth = m.Month.ToString(),
                        BenefitStartDate = Date(m),
                        BenefitEndDate = Date(m.AddMonths(1).AddDays(-1)),
                        FutureDateFormatted = Date(m) + " - " + Date(m.AddMonths(1).AddDays(-1))
                    }).ToArray<object>();
            case "GetBroadcastMsgs":
                return d.Messages.Where(m => m.EBTCardNumber == s.ActiveCard && m.StartDay <= 0 && m.EndDay >= 0)
                    .Select(m => new { m.MessageId, Title = Text(m.Title, lang), Message = Text(m.Message, lang), MessageDate = Date(Today.AddDays(m.StartDay)) }).ToArray<object>();
            case "GetNextAppointment":
            case "GetNextAppointmentInfo":
                {
                    var now = DateTime.Now;
                    return d.Appointments.Where(a => a.EBTCardNumber == s.ActiveCard)
                        .Select(a => (a, when: Today.AddDays(a.Day).Add(TimeSpan.Parse(a.Time, Inv))))
                        .OrderBy(x => x.when < now).ThenBy(x => x.when < now ? -x.when.Ticks : x.when.Ticks)
                        .Select(x => new
                        {
                            x.a.ClientName, x.a.Clinic, x.a.ClinicAddress, x.a.ClinicAddress2, x.a.ClinicPhoneNumber,
                            AppointmentDate = x.when.ToString("MM/dd/yyyy hh:mm tt", Inv),
                            AppointmentDateType = x.when < now ? "P" : "F",
                            AppointmentMethod = op == "GetNextAppointmentInfo" ? x.a.AppointmentMethod : null,
                            x.a.DocsToBring
                        }).ToArray<object>();
                }
            case "ChangePassword":
                // A wrong current password is an empty answer, like a failed login.
                if (s.User.Password != Get(p, "OldPassword")) return new object[0];
                s.User.Password = CheckPassword(Get(p, "NewPassword"));
                return new[] { User(s.User, s.Token) };
            case "UPCSubmit":
                {
                    string upc = Get(p, "UPCCode");
                    // A refused submission (no valid code or no description) is an empty answer.
                    if (upc == null || !upc.All(char.IsDigit) || Get(p, "Description") == null) return new object[0];
                    var sub = new UpcSubmission { UPCCode = upc, Description = Get(p, "Description"), Status = "Submitted", SubmittedDate = Date(Today), EBTCardNumber = s.ActiveCard };
                    upcs.Add(sub);
                    return new object[] { sub };
                }
            case "UploadClientDoc":
                {
                    byte[] bytes;
                    try { bytes = Convert.FromBase64String(Get(p, "FileDoc") ?? ""); }
                    catch (FormatException) { bytes = new byte[0]; }
                    if (bytes.Length == 0) throw new Failure(400, "The document is empty or not valid");
                    documents.Add(new { s.ActiveCard, FileType = Get(p, "FileType"), Note = Get(p, "Note"), FileDoc = Get(p, "FileDoc"), Date = Date(Today) });
                    return Ok("Success", $"Document {documents.Count} received ({bytes.Length} bytes)");
                }
        }
        throw new Failure(404, "Unknown operation " + op);
    }

    string NewToken(Participant u)
    {
        string token = Guid.NewGuid().ToString("N");
        sessions[token] = new Session { Token = token, User = u, ActiveCard = u.EBTCardNumber, Expires = DateTime.Now.AddMinutes(tokenMinutes) };
        return token;
    }

    Session Session(Dictionary<string, string> p)
    {
        if (Get(p, "Token") == null || !sessions.TryGetValue(Get(p, "Token"), out var s) || s.Expires < DateTime.Now)
            throw new Failure(401, "SessionExpired");
        return s;
    }

    static object User(Participant u, string token) => new { UserToken = token, u.UserName, u.EBTCardNumber, u.FirstName, u.LastName, u.Email, u.UserLoginType };

    static string CheckPassword(string pw)
    {
        if (pw == null || pw.Length < 8 || pw.Length > 20 || !pw.Any(char.IsLower) || !pw.Any(char.IsUpper) || !pw.Any(char.IsDigit))
            throw new Failure(400, "The password must be 8 to 20 characters with a lowercase and an uppercase letter and a number");
        return pw;
    }

    object[] Params(string name, string prefix) =>
        d.Settings.Where(kv => kv.Key.StartsWith(prefix) && (name == null || name == "%" || kv.Key == name))
            .Select(kv => new { SParamName = kv.Key, SParamValue = kv.Value }).ToArray<object>();

    static DateTime Month(int offset) => new DateTime(Today.Year, Today.Month, 1).AddMonths(offset);

    object[] Benefits(string card, int offset)
    {
        DateTime m = Month(offset);
        return d.Benefits.Where(b => b.EBTCardNumber == card && b.MonthOffset == offset).Select(b => new
        {
            IssueYear = m.Year.ToString(),
            IssueMonth = m.Month.ToString(),
            BenefitStartDate = Date(m),
            BenefitEndDate = Date(m.AddMonths(1).AddDays(-1)),
            b.CategoryCode, b.SubCategoryCode, b.CategoryDescription, b.FoodDescription, b.FoodPackageSize, b.UnitOfMeasure,
            RemainingQuantity = b.Quantity - b.Redeemed,
            RemainingQuantityString = (b.Quantity - b.Redeemed).ToString(),
            RedeemedQuantityString = b.Redeemed.ToString(),
            b.IconImage
        }).ToArray<object>();
    }

    // A product is eligible when it is on the approved list (has a category) and, for a signed-in
    // user, when the active card has a benefit of that category this month.
    object[] Lookup(string upc, Session s)
    {
        var prod = d.Products.FirstOrDefault(x => x.UPCCode == upc);
        if (prod == null)
            return upcs.Where(u => u.UPCCode == upc).Take(1).ToArray<object>();
        bool eligible = prod.CategoryCode != null && (s == null || d.Benefits.Any(b => b.EBTCardNumber == s.ActiveCard && b.MonthOffset == 0
            && b.CategoryCode == prod.CategoryCode && b.SubCategoryCode == prod.SubCategoryCode));
        return new object[] { new { prod.UPCCode, prod.Description, prod.CategoryCode, prod.SubCategoryCode, prod.CategoryDescription, IsEligible = eligible, prod.IconImage } };
    }
}

class Session { public string Token, ActiveCard; public Participant User; public DateTime Expires; }
class UpcSubmission { public string UPCCode, Description, Status, SubmittedDate, EBTCardNumber; }

class Data
{
    public int TokenMinutes;
    public List<Participant> Participants;
    public List<Benefit> Benefits;
    public List<Appointment> Appointments;
    public List<BroadcastMessage> Messages;
    public List<Product> Products;
    public List<ResourceGroup> ResourceGroups;
    public Dictionary<string, string> Settings;
    public List<VersionInfo> VersionInformation;
}
class Participant { public string EBTCardNumber, UserName, Password, FirstName, LastName, Email, UserLoginType; }
class Benefit { public string EBTCardNumber, CategoryCode, SubCategoryCode, CategoryDescription, FoodDescription, FoodPackageSize, UnitOfMeasure, IconImage; public int MonthOffset, Quantity, Redeemed; }
class Appointment { public string EBTCardNumber, ClientName, Clinic, ClinicAddress, ClinicAddress2, ClinicPhoneNumber, Time, AppointmentMethod, DocsToBring; public int Day; }
class BroadcastMessage { public string MessageId, EBTCardNumber; public int StartDay, EndDay; public Dictionary<string, string> Title, Message; }
class Product { public string UPCCode, Description, CategoryCode, SubCategoryCode, CategoryDescription, IconImage; }
class ResourceGroup { public int SortOrder; public Dictionary<string, string> Description; public List<ResourceLink> ResourceLinks; }
class ResourceLink { public Dictionary<string, string> Title; public string Link; }
class VersionInfo { public string AppVersion, IconImage; public Dictionary<string, string> Title, Description; }
