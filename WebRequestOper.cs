/*
 * Sends signed JSON requests to the configured server and uploads files with PUT, using the static
 * client factory that Program sets after build. httpGet and httpPost contain the same steps, and
 * both issue a POST. They fill a missing timestamp, partner ID and signature into the caller's
 * model, changing it, then wrap the response in a Result.
 */
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Text.Json;
using Results;
using System.Text;
using Utility;

public class WebRequestOper
{
    public async Task<Result> httpGet(Api_Requests model)
    {
        // Unix milliseconds of the current instant. The cast to DateTimeOffset applies the local
        // offset, so the value is UTC-based. A timestamp supplied by the caller is kept.
        if (string.IsNullOrEmpty(model.timeStampData))
            model.timeStampData = ((DateTimeOffset)DateTime.Now).ToUnixTimeMilliseconds().ToString();

        if (string.IsNullOrEmpty(model.partnerID))
            model.partnerID = AppSettings.Get("api_partnerID");
        // The signature is MD5 over partnerKey|timestamp|JSON of apiParams. apiParams is already a
        // string, so it is serialized again as a quoted, escaped JSON string literal, and a null
        // apiParams is hashed as the text null.
        if (string.IsNullOrEmpty(model.shaKeyData))
            model.shaKeyData = MD5Hash(AppSettings.Get("api_partnerKey") + "|" + model.timeStampData + "|" + JsonSerializer.Serialize(model.apiParams));

        var httpClientFactory = MyHttpContext._clientFactory;
        var client = httpClientFactory.CreateClient(); client.BaseAddress = new Uri(AppSettings.Get("serverUrl"));

        var stringContent = new StringContent(JsonSerializer.Serialize(model), Encoding.UTF8, "application/json");
        var responseMessage = await client.PostAsync(model.apiPath, stringContent);
        var content = responseMessage.Content.ReadAsStringAsync().Result;
        // A non-success status returns Failure with the status code as the message and no data.
        // The body read above is not used.
        if (!responseMessage.IsSuccessStatusCode) return new Result() { status = new ResultStatus() { code = (int)ResultStatusEnum.Failure, msg = $"StatusCode: {responseMessage.StatusCode}" } };

        // A literal null body gives null data. Anything else becomes a JsonElement, which callers
        // deserialize again into typed results.
        return new Result() { status = new ResultStatus() { code = (int)ResultStatusEnum.Ok, msg = "请求成功" }, data = content == "null" ? null : JsonSerializer.Deserialize<dynamic>(content) };
    }
    public async Task<Result> httpPost(Api_Requests model)
    {
        if (string.IsNullOrEmpty(model.timeStampData))
            model.timeStampData = ((DateTimeOffset)DateTime.Now).ToUnixTimeMilliseconds().ToString();

        if (string.IsNullOrEmpty(model.partnerID))
            model.partnerID = AppSettings.Get("api_partnerID");
        if (string.IsNullOrEmpty(model.shaKeyData))
            model.shaKeyData = MD5Hash(AppSettings.Get("api_partnerKey") + "|" + model.timeStampData + "|" + JsonSerializer.Serialize(model.apiParams));

        var httpClientFactory = MyHttpContext._clientFactory;
        var client = httpClientFactory.CreateClient(); client.BaseAddress = new Uri(AppSettings.Get("serverUrl"));

        var stringContent = new StringContent(JsonSerializer.Serialize(model), Encoding.UTF8, "application/json");
        var responseMessage = await client.PostAsync(model.apiPath, stringContent);
        var content = responseMessage.Content.ReadAsStringAsync().Result;
        if (!responseMessage.IsSuccessStatusCode) return new Result() { status = new ResultStatus() { code = (int)ResultStatusEnum.Failure, msg = $"StatusCode: {responseMessage.StatusCode}" } };

        return new Result() { status = new ResultStatus() { code = (int)ResultStatusEnum.Ok, msg = "请求成功" }, data = content == "null" ? null : JsonSerializer.Deserialize<dynamic>(content) };
    }
    public async Task<bool> httpPut(string url, string filePath, string fileName)
    {
        // filePath and fileName are concatenated without a separator under the app's base
        // directory, so a folder-style filePath must end with its own separator.
        using var fileStreamContent = new StreamContent(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filePath + fileName)));
        fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("text/plain");

        var httpClientFactory = MyHttpContext._clientFactory;
        var httpClient = httpClientFactory.CreateClient();

        // The host runs from the first occurrence of the fixed marker text through the end of the
        // first "com". A marker at index 8 and "com" at index 20 give Substring(8, 20 - 8 + 3) =
        // Substring(8, 15).
        var host = url.Substring(url.IndexOf("galsato"), url.IndexOf("com") - url.IndexOf("galsato") + 3);
        var fileType = filePath.Split("-")[0]; var taskID = filePath.Split("-")[1];
        var newUrl = @$"{AppSettings.Get("uploadServerUrl")}/{host}/upload/{AppSettings.Get("api_partnerID")}/{fileType}/{taskID}/{fileName}";

        using var request = new HttpRequestMessage(HttpMethod.Put, newUrl); request.Content = fileStreamContent;
        var response = await httpClient.SendAsync(request);
        // Throws on a non-success status, so a returned true means the upload was accepted.
        response.EnsureSuccessStatusCode();

        return true;
    }

    public string MD5Hash(string input)
    {
        System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();

        var dataMd5 = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
        StringBuilder sb = new StringBuilder();
        foreach (byte item in dataMd5)
        {
            // Lowercase two-digit hex per byte, giving 32 characters for the 16-byte digest.
            sb.Append(item.ToString("x2"));
        }
        return sb.ToString();
    }
}
