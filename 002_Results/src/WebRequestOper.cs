/*
 * Wraps outbound calls to the configured server, plus a standalone MD5 helper. httpGet and
 * httpPost build the target as serverUrl + "/" + apiPath and copy the model's partner and
 * signature fields into request headers. Both turn a non-success status into a Failure Result that
 * carries only the status code. httpPost first flattens a JSON object into a form-encoded body.
 * The client factory and server URL are captured when an instance is constructed, so instances
 * must be created after UseStaticHttpContext has run at startup.
 */
using System;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Results;
using Utility;
using System.Net;
using System.Threading.Tasks;

public class WebRequestOper
{
    /// <summary>
    /// 处理get请求
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<Result> httpGet(Results.Api_Requests model)
    {
        string res = "";
        // On success the body is returned unparsed with status Ok. Otherwise the body is discarded
        // and only text such as "StatusCode: NotFound" is returned.
        HttpClient client = _clientFactory.CreateClient();
        client.DefaultRequestHeaders.Add("partnerID", model.partnerID);
        client.DefaultRequestHeaders.Add("shaKeyData", model.shaKeyData);
        client.DefaultRequestHeaders.Add("apiKeyData", model.apiKeyData);
        client.DefaultRequestHeaders.Add("timeStampData", model.timeStampData);

        HttpResponseMessage response = await client.GetAsync(serverUrl + "/" + model.apiPath);

        Utility.ResultStatusEnum status = Utility.ResultStatusEnum.Ok;
        if (response.IsSuccessStatusCode)
        {
            res = await response.Content.ReadAsStringAsync();

            return new Result(res, status);
        }

        status = Utility.ResultStatusEnum.Failure;
        res = $"StatusCode: {response.StatusCode}";

        return new Result(res, status);
    }

    /// <summary>
    /// 处理post请求
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<object?> httpPost(Results.Api_Requests model)
    {

        string res = "";
        HttpClient client = _clientFactory.CreateClient();

        // dic转成key1=val1&key2=val2串
        string parm = "";
        // Builds key=value pairs joined by & and URL-encodes names and values, so {"a":"1
        // 2","b":"x"} becomes a=1+2&b=x, and nested values are sent as their JSON text. If
        // apiParams cannot be parsed as a JSON object, the exception is caught and the body is
        // sent empty.
        try
        {
            JObject? list = JObject.Parse(model.apiParams); // 使用Newtonsoft.Json,格式如{"key1":"val1","key2":"val2"}
            var properties = list.Properties();

            foreach (var property in properties)
            {
                if (!string.IsNullOrEmpty(parm))
                {
                    parm += "&";
                }
                parm += $"{WebUtility.UrlEncode(property.Name)}={WebUtility.UrlEncode(property.Value.ToString())}";
            }
        }
        catch (Exception)
        {
        }


        //转换成HttpContent类型
        HttpContent content = new StringContent(parm);
        client.DefaultRequestHeaders.Add("partnerID", model.partnerID);
        client.DefaultRequestHeaders.Add("shaKeyData", model.shaKeyData);  //传入SHA256的值，非必填
        client.DefaultRequestHeaders.Add("apiKeyData", model.apiKeyData);  //传入iKey的值，非必填
        client.DefaultRequestHeaders.Add("timeStampData", model.timeStampData);  //传入timeStamp值，非必填
        // The content type is set on the content rather than on the client because it is a content
        // header.
        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");

        HttpResponseMessage response = await client.PostAsync(serverUrl + "/" + model.apiPath, content);

        Utility.ResultStatusEnum status = Utility.ResultStatusEnum.Ok;
        Utility.LoggerHelper.Info("url=" + serverUrl + "/" + model.apiPath + " model.partnerID=" + model.partnerID); 
        // On success the raw body string itself is returned, not a Result, so callers receive a
        // string or a Result depending on the outcome.
        if (response.IsSuccessStatusCode)
        {
            return await response.Content.ReadAsStringAsync();
        } 

        status = Utility.ResultStatusEnum.Failure;
        res = $"StatusCode: {response.StatusCode}";

        return new Result(res, status);

    }

    /// <summary>
    /// 处理put请求
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public async Task<bool> httpPut(string url, string filePath, string fileName)
    {
        // Streams the file in 8000-byte chunks, so a 20000-byte file is written as 8000, 8000 and
        // 4000 bytes. The request stream is closed before GetResponse so that the upload is
        // complete when the response is read.
        HttpWebRequest? httpRequest = WebRequest.Create(url) as HttpWebRequest;
        httpRequest.Method = "PUT";

        using (Stream dataStream = httpRequest.GetRequestStream())
        {
            byte[] buffer = new byte[8000];
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                int bytesRead = 0;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    dataStream.Write(buffer, 0, bytesRead);
                }
            }
        }

        using HttpWebResponse? response = httpRequest.GetResponse() as HttpWebResponse;
        // Only 200 counts as success, so other 2xx codes such as 201 return false. Error statuses
        // make GetResponse throw a WebException rather than return.
        return response.StatusCode == HttpStatusCode.OK;
    }

    /// <summary>
    /// 测试工具网站提供了md5验签算法
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public string MD5Hash(string input)
    {
        // Produces 32 uppercase hex digits: BitConverter gives pairs like "9E-10-7D" and removing
        // the dashes joins them. The input is encoded as ASCII, so non-ASCII characters are hashed
        // as '?'.
        using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
        {
            byte[] hashBytes = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(input));
            string hash = BitConverter.ToString(hashBytes);
            return hash.Replace("-", "");
        }
    }

    /// <summary>
    /// Read once per instance from the static set by UseStaticHttpContext, so it is null if the
    /// instance is created before that call.
    /// </summary>
    private IHttpClientFactory _clientFactory = MyHttpContext._clientFactory;
    /// <summary>
    /// Comes from the "serverUrl" configuration key, and a "/" is always inserted between it and
    /// apiPath.
    /// </summary>
    private string serverUrl = AppSettings.Get("serverUrl");
}
