/*
 * Checks the rules the program's jobs depend on, in two ways. Signing and refusal tests call
 * WebRequestOper in this process against the stub, which needs the client factory the fixture
 * sets. The rest check StringPlus, GetDescription, Result and ResultException directly, without
 * the network.
 */
using System.Data;
using System.Text.Json;
using Results;
using Utility;
using Xunit;

/// <summary> The rules that the jobs rest on: signing, refused calls, status and exception codes. </summary>
[Collection("service")]
public class RuleTests(ServiceFixture service)
{
    /// <summary>
    /// The data of a forwarded call is the stub's own JSON answer, so its status code sits one
    /// level deeper than the wrapper's.
    /// </summary>
    private static int Code(object data) => ((JsonElement)data).GetProperty("status").GetProperty("code").GetInt32();

    [Fact]
    public void MD5Hash_IsLowerHexOfUtf8()
    {
        // The expected value is the standard MD5 of "abc" in lowercase hex, so any change of
        // encoding or letter case fails.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", new WebRequestOper().MD5Hash("abc"));
    }

    [Fact]
    public async Task Signature_FillsOnlyEmptyFields()
    {
        var oper = new WebRequestOper();
        // partnerID, timeStampData and shaKeyData are left empty, so httpPost must fill all three
        // before sending.
        var filled = new Api_Requests { apiPath = "/v1/task/sts/upload", apiParams = "{\"fileName\":\"s.nds\"}" };
        Assert.Equal(1, Code((await oper.httpPost(filled)).data));
        Assert.Equal("demo-partner", filled.partnerID);
        Assert.True(long.Parse(filled.timeStampData) > 0);
        // The signature must match the stub's formula: partner key, timestamp and the apiParams
        // string serialized again as JSON (quotes escaped), joined by "|".
        Assert.Equal(oper.MD5Hash("demo-partner-key|" + filled.timeStampData + "|" + JsonSerializer.Serialize(filled.apiParams)), filled.shaKeyData);

        // A preset timestamp is kept and the call is still accepted, because the signature is
        // computed from it.
        var kept = new Api_Requests { apiPath = "/v1/task/sts/upload", timeStampData = "1700000000000", apiParams = filled.apiParams };
        Assert.Equal(1, Code((await oper.httpPost(kept)).data));
        Assert.Equal("1700000000000", kept.timeStampData);

        // With a preset partnerID the call is refused, yet the field stays as set rather than
        // being replaced.
        var otherPartner = new Api_Requests { apiPath = "/v1/task/sts/upload", partnerID = "other-partner", apiParams = filled.apiParams };
        Assert.NotEqual(1, Code((await oper.httpPost(otherPartner)).data));
        Assert.Equal("other-partner", otherPartner.partnerID);
    }

    [Fact]
    public async Task RefusedCalls_ReachCallerAsErrorStatus()
    {
        var badSignature = new Api_Requests { apiPath = "/v1/task/get", shaKeyData = "0", apiParams = "{\"taskID\":\"x\"}" };
        // The stub answers a bad signature with HTTP 200 and a refusal code in its body, so the
        // wrapper reports Ok and the refusal only shows in data.
        var result = await new WebRequestOper().httpPost(badSignature);
        Assert.Equal((int)ResultStatusEnum.Ok, result.status.code);
        Assert.NotEqual(1, Code(result.data));

        // The stub maps no route for this path, so the HTTP call itself fails and the wrapper
        // reports Failure.
        var unknownPath = await new WebRequestOper().httpPost(new Api_Requests { apiPath = "/v1/task/none", apiParams = "{}" });
        Assert.Equal((int)ResultStatusEnum.Failure, unknownPath.status.code);

        var unknownTask = (await service.Post("api/Demo/QueryTask", new { taskID = "unknown" })).GetProperty("status");
        Assert.NotEqual(1, unknownTask.GetProperty("code").GetInt32());
        Assert.False(string.IsNullOrEmpty(unknownTask.GetProperty("msg").GetString()));

        var emptyFileName = await service.Post("api/Demo/GetPresignedUploadUrl", new { fileName = "" });
        Assert.NotEqual(1, emptyFileName.GetProperty("status").GetProperty("code").GetInt32());
        Assert.Equal(JsonValueKind.Null, emptyFileName.GetProperty("data").ValueKind);
    }

    [Fact]
    public void StringPlus_ReadsNullCellsChineseTextAndShortReads()
    {
        var table = new DataTable();
        table.Columns.Add("count", typeof(int));
        table.Rows.Add(DBNull.Value);
        table.Rows.Add(3);
        // A DBNull cell must become null in an int? property instead of throwing.
        Assert.Equal(new int?[] { null, 3 }, StringPlus.GetDataTableToList<Row>(table).Select(r => r.count));

        Assert.True(StringPlus.IsGB2312("中文"));

        var file = Path.GetTempFileName();
        // TrickleStream gives at most 3 bytes per Read, so StreamToFile passes only if it keeps
        // reading until Read returns 0.
        StringPlus.StreamToFile(new TrickleStream("0123456789"u8.ToArray()), file);
        Assert.Equal("0123456789", File.ReadAllText(file));
        File.Delete(file);
    }

    private class Row { public int? count { get; set; } }

    private class TrickleStream(byte[] bytes) : MemoryStream(bytes)
    {
        public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 3));
        public override int Read(Span<byte> buffer) => base.Read(buffer[..Math.Min(buffer.Length, 3)]);
    }

    [Fact]
    public void GetDescription_ReadsDescriptionOrEmpty()
    {
        Assert.Equal("缺少参数", ResultStatusEnum.ParameterMissing.GetDescription());
        // A cast number and a null Enum both give an empty string rather than throwing.
        Assert.Equal("", ((ResultStatusEnum)5).GetDescription());
        Assert.Equal("", ((Enum)null).GetDescription());
    }

    [Fact]
    public void Result_DefaultsToOkAndTakesEnumCodes()
    {
        var ok = new Result();
        Assert.Equal((1, "请求成功"), (ok.status.code, ok.status.msg));
        Assert.Null(ok.data);
        var missing = new Result("d", ResultStatusEnum.DataNotExist);
        Assert.Equal((-10134, "数据不存在", "d"), (missing.status.code, missing.status.msg, missing.data));
    }

    [Fact]
    public void ResultException_CodesDefaultToException()
    {
        Assert.Equal((-100, "请求异常"), (new ResultException().code, new ResultException().Message));
        Assert.Equal((-100, "m"), (new ResultException("m").code, new ResultException("m").Message));
        Assert.Equal((-103, "没有权限"), (new ResultException(ResultStatusEnum.NoPermission).code, new ResultException(ResultStatusEnum.NoPermission).Message));
        // A bare numeric code keeps the default exception message.
        Assert.Equal((7, "请求异常"), (new ResultException(7).code, new ResultException(7).Message));
    }
}
