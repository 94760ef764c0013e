// Stand-in for the remote task API and its upload server, which this machine cannot reach.
// It listens on localhost only, checks each call's signature, hands out presigned upload URLs,
// stores uploaded files under its "store" folder, and records and answers tasks.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
builder.Configuration.AddJsonFile(Path.Combine(AppContext.BaseDirectory, "taskapistub.json")).AddCommandLine(args);
var app = builder.Build();
var store = Path.Combine(AppContext.BaseDirectory, app.Configuration["store"]);
var tasks = new ConcurrentDictionary<string, (string inputNdsFile, string mainFile)>();

object Answer(int code, string msg, object data = null) => new { status = new { code, msg }, data };

string Param(JsonElement element, string name) => element.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;

// Checks partner and signature; on success hands the apiParams on as a JSON element.
object Verify(JsonElement request, out JsonElement apiParams)
{
    apiParams = default;
    var partnerKey = app.Configuration[$"partners:{Param(request, "partnerID")}"];
    if (partnerKey == null) return Answer(-103, "unknown partnerID");
    var sign = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes($"{partnerKey}|{Param(request, "timeStampData")}|{JsonSerializer.Serialize(Param(request, "apiParams"))}")));
    if (sign != Param(request, "shaKeyData")) return Answer(-103, "signature mismatch");
    apiParams = JsonDocument.Parse(Param(request, "apiParams") ?? "{}").RootElement;
    return null;
}

app.MapPost("/v1/task/sts/upload", (JsonElement request, HttpContext http) =>
{
    if (Verify(request, out var p) is { } refused) return refused;
    var fileName = Param(p, "fileName");
    if (string.IsNullOrEmpty(fileName)) return Answer(-10033, "fileName is missing");
    var partnerID = Param(request, "partnerID");
    return Answer(1, "请求成功", new { url = $"http://{http.Request.Host}/galsato.com/upload/{partnerID}/{Uri.EscapeDataString(fileName)}", inputNdsFile = $"{partnerID}/{fileName}" });
});

app.MapPut("/{host}/upload/{partnerID}/{**rest}", async (string partnerID, string rest, HttpRequest request) =>
{
    var folder = Path.Combine(store, Path.GetFileName(partnerID));
    Directory.CreateDirectory(folder);
    await using var file = File.Create(Path.Combine(folder, Path.GetFileName(rest)));
    await request.Body.CopyToAsync(file);
    return Results.Ok();
});

app.MapPost("/v1/task/insert/nds_9square", (JsonElement request) =>
{
    if (Verify(request, out var p) is { } refused) return refused;
    var inputNdsFile = Param(p, "inputNdsFile");
    var mainFile = Param(p, "mainFile");
    if (string.IsNullOrEmpty(inputNdsFile) || string.IsNullOrEmpty(mainFile) || string.IsNullOrEmpty(Param(request, "apiKeyData")))
        return Answer(-10033, "inputNdsFile, mainFile and apiKeyData are required");
    var taskID = Guid.NewGuid().ToString("N");
    tasks[taskID] = (inputNdsFile, mainFile);
    return Answer(1, "请求成功", new { taskID });
});

app.MapPost("/v1/task/get", (JsonElement request, HttpContext http) =>
{
    if (Verify(request, out var p) is { } refused) return refused;
    var taskID = Param(p, "taskID");
    if (taskID == null || !tasks.TryGetValue(taskID, out var task)) return Answer(-10134, "task does not exist");
    if (File.Exists(Path.Combine(store, task.inputNdsFile)))
        return Answer(1, "请求成功", new { status = "succeed", previewURL = $"http://{http.Request.Host}/preview/{taskID}/{task.mainFile}" });
    return Answer(1, "请求成功", new { status = "failed", errorDescription = "input file not uploaded", errorDetail = $"{task.inputNdsFile} is not in the upload store", errorType = 1 });
});

app.Run();
