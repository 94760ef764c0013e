/*
 * Groups an API path, partner ID, timestamp, two key strings and a parameter string, all as
 * unvalidated plain strings.
 */
namespace Results;

/// <summary>
/// 用于描述接口的请求参数
/// </summary>
public class Api_Requests
{
    public string apiPath { get; set; }
    public string partnerID { get; set; }
    public string timeStampData { get; set; }
    public string apiKeyData { get; set; }
    public string shaKeyData { get; set; }
    public string apiParams { get; set; }
}
