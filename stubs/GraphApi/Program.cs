// Stands in for the WhatsApp Cloud API (Graph API v13.0) for the program's runs and tests: it
// knows one token, phone number ID and business account ID (appsettings.json) and the templates
// of templates.json, keeps uploaded media in memory, checks each message as the API would, and
// prints the messages that it accepts instead of sending them.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
var app = builder.Build();
string token = app.Configuration["AccessToken"]!, phoneNumberId = app.Configuration["PhoneNumberId"]!, accountId = app.Configuration["BusinessAccountId"]!;
JsonArray templates = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "templates.json")))!.AsArray();
var media = new ConcurrentDictionary<string, byte[]>();
int lastId = 0;

// Errors carry only a message in this stub. The Graph API's error objects also carry fields such
// as type and code.
IResult Error(int status, string message) => Results.Json(new { error = new { message } }, statusCode: status);
bool Authorized(HttpRequest request) => request.Headers.Authorization == "Bearer " + token || request.Query["access_token"] == token;
IResult? Refusal(HttpRequest request, string phone) =>
    !Authorized(request) ? Error(401, "Invalid OAuth access token.") : phone != phoneNumberId ? Error(400, $"Unknown phone number ID {phone}.") : null;

// All templates come back in one response with no paging field. The Graph API adds paging cursors
// to such lists.
app.MapGet("/v13.0/{account}/message_templates", (string account, HttpRequest request) =>
    !Authorized(request) ? Error(401, "Invalid OAuth access token.")
    : account != accountId ? Error(400, $"Unknown business account {account}.")
    : Results.Json(new { data = templates }));

app.MapPost("/v13.0/{phone}/media", async (string phone, HttpRequest request) =>
{
    if (Refusal(request, phone) is IResult refusal) return refusal;
    var form = request.HasFormContentType ? await request.ReadFormAsync() : null;
    if (form == null || form["messaging_product"] != "whatsapp") return Error(400, "messaging_product must be whatsapp.");
    if (form.Files["file"] is not IFormFile file) return Error(400, "No file was uploaded.");
    if (string.IsNullOrEmpty(file.ContentType)) return Error(400, "The file has no content type.");
    using var content = new MemoryStream();
    await file.CopyToAsync(content);
    string id = Interlocked.Increment(ref lastId).ToString();
    media[id] = content.ToArray();
    return Results.Json(new { id });
});

app.MapPost("/v13.0/{phone}/messages", async (string phone, HttpRequest request) =>
{
    if (Refusal(request, phone) is IResult refusal) return refusal;
    JsonNode? message;
    try { message = await JsonNode.ParseAsync(request.Body); }
    catch (System.Text.Json.JsonException) { return Error(400, "The body is not JSON."); }
    string? to = (string?)message?["to"], type = (string?)message?["type"];
    string? error = (string?)message?["messaging_product"] != "whatsapp" ? "messaging_product must be whatsapp."
        : string.IsNullOrEmpty(to) ? "The recipient (to) is missing."
        : type switch
        {
            "text" => string.IsNullOrEmpty((string?)message!["text"]?["body"]) ? "text.body is empty." : null,
            "image" => Uploaded(message!["image"]) ? null : "image.id is not an uploaded media id.",
            "template" => TemplateError(message!["template"]),
            _ => $"Unsupported message type {type}."
        };
    if (error != null) return Error(400, error);
    Console.WriteLine($"{type} to {to}: {message!["template"]?["name"] ?? message["text"]?["body"] ?? message["image"]?["id"]}");
    return Results.Json(new
    {
        messaging_product = "whatsapp",
        contacts = new[] { new { input = to, wa_id = to } },
        messages = new[] { new { id = $"wamid.{Interlocked.Increment(ref lastId)}" } }
    });
});

app.Run();

bool Uploaded(JsonNode? mediaObject) => media.ContainsKey((string?)mediaObject?["id"] ?? "");

string? TemplateError(JsonNode? sent)
{
    string? name = (string?)sent?["name"], language = (string?)sent?["language"]?["code"];
    JsonNode? template = templates.FirstOrDefault(t => (string?)t!["name"] == name && (string?)t!["language"] == language && (string?)t!["status"] == "APPROVED");
    if (template == null) return $"No approved template {name} in {language}.";
    JsonNode? Parameters(string type) => (sent!["components"] as JsonArray)?.FirstOrDefault(c => (string?)c?["type"] == type)?["parameters"];
    foreach (JsonNode? component in template["components"]!.AsArray())
    {
        string type = ((string?)component!["type"])!.ToLowerInvariant(), format = ((string?)component["format"] ?? "").ToLowerInvariant();
        if (type == "body")
        {
            int needed = Regex.Matches((string?)component["text"] ?? "", @"\{\{\d+\}\}").Select(m => m.Value).Distinct().Count();
            int given = (Parameters("body") as JsonArray)?.Count ?? 0;
            if (given != needed) return $"The body takes {needed} parameters, {given} given.";
        }
        if (type == "header" && format is "image" or "video" or "document")
        {
            JsonNode? headerMedia = Parameters("header")?[0]?[format];
            if (string.IsNullOrEmpty((string?)headerMedia?["link"]) && !Uploaded(headerMedia)) return $"The {format} header takes a link or an uploaded id.";
        }
    }
    return null;
}
