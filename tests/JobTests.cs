/*
 * Drives the running program over HTTP through the shared fixture's client: each test calls one or
 * more of its Demo endpoints and checks the JSON that comes back, with the stub answering the
 * program's remote calls behind it. Task tests insert a task through the program and then query it
 * in the same test, and the upload test also reads the stub's store folder on disk to see what
 * arrived.
 */
using System.Net.Http.Json;
using Xunit;

/// <summary> One test a job of the program, through its own endpoints. </summary>
[Collection("service")]
public class JobTests(ServiceFixture service)
{
    [Fact]
    public async Task Start_ServesDemoPageAndLogsStartup()
    {
        Assert.Contains("api/Demo/", await service.Program.GetStringAsync("/"));
        // FileShare.ReadWrite lets this read open the log while another process still has it open
        // for writing.
        using var log = new StreamReader(new FileStream(service.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        Assert.Contains("程序启动", log.ReadToEnd());

        // A request from a foreign Origin checks the program's cross-origin answer: any origin is
        // allowed and no credentials header is sent.
        using var crossOrigin = new HttpRequestMessage(HttpMethod.Post, "api/Demo/SingTaskCallBack?taskID=t0") { Content = JsonContent.Create(new { }) };
        crossOrigin.Headers.Add("Origin", "http://other.example");
        var answer = await service.Program.SendAsync(crossOrigin);
        Assert.Equal("*", answer.Headers.GetValues("Access-Control-Allow-Origin").Single());
        Assert.False(answer.Headers.Contains("Access-Control-Allow-Credentials"));
    }

    [Fact]
    public async Task GetPresignedUploadUrl_ReturnsUrlAndKeyForTheFile()
    {
        var data = (await service.Post("api/Demo/GetPresignedUploadUrl", new { fileName = "a.nds" })).GetProperty("data");
        // The stub builds this URL from the request's host, the partnerID the program signed with,
        // and the escaped file name, so only its tail is fixed.
        Assert.EndsWith("/galsato.com/upload/demo-partner/a.nds", data.GetProperty("url").GetString());
        Assert.Equal("demo-partner/a.nds", data.GetProperty("inputNdsFile").GetString());
    }

    [Fact]
    public async Task InsertTask_ReturnsNewTaskID()
    {
        var answer = await service.Post("api/Demo/InsertTask", new { inputNdsFile = "demo-partner/b.nds", mainFile = "b.nds" });
        Assert.Equal(1, answer.GetProperty("status").GetProperty("code").GetInt32());
        // The stub makes task IDs with Guid format "N", which is 32 hex digits with no hyphens.
        Assert.Equal(32, answer.GetProperty("data").GetProperty("taskID").GetString().Length);
    }

    [Fact]
    public async Task QueryTask_ReportsFailureOfTaskWithoutUpload()
    {
        // Nothing was uploaded as demo-partner/c.nds, so the stub finds no stored file and reports
        // the task as failed, naming the missing key in errorDetail.
        var taskID = (await service.Post("api/Demo/InsertTask", new { inputNdsFile = "demo-partner/c.nds", mainFile = "c.nds" })).GetProperty("data").GetProperty("taskID").GetString();
        var data = (await service.Post("api/Demo/QueryTask", new { taskID })).GetProperty("data");
        Assert.Equal("failed", data.GetProperty("status").GetString());
        Assert.Contains("demo-partner/c.nds", data.GetProperty("errorDetail").GetString());
    }

    [Fact]
    public async Task TestMainDebug_UploadsTestFileAndItsTaskSucceeds()
    {
        var stored = Path.Combine(service.Store, "demo-partner", "galsato.galsato.com1.nds");
        // Deleting first means the comparison below can only pass if this run uploaded the file.
        File.Delete(stored);
        await service.Program.GetStringAsync("api/Demo/TestMainDebug");
        Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TestData/nds-demo/galsato.galsato.com1.nds")), File.ReadAllText(stored));

        // The uploaded file now sits at the stub's store/demo-partner path, so querying a task for
        // that key gives "succeed".
        var taskID = (await service.Post("api/Demo/InsertTask", new { inputNdsFile = "demo-partner/galsato.galsato.com1.nds", mainFile = "galsato.galsato.com1.nds" })).GetProperty("data").GetProperty("taskID").GetString();
        var data = (await service.Post("api/Demo/QueryTask", new { taskID })).GetProperty("data");
        Assert.Equal("succeed", data.GetProperty("status").GetString());
        Assert.Contains(taskID, data.GetProperty("previewURL").GetString());
    }

    [Fact]
    public async Task Callbacks_EchoTheirQuery()
    {
        // Each callback answers with the values from its own query string, so a test can only pass
        // if they are bound and returned.
        var single = await service.Post("api/Demo/SingTaskCallBack?taskID=t1&status=succeed&previewURL=p", new { });
        Assert.Equal("t1", single.GetProperty("taskID").GetString());
        Assert.Equal("p", single.GetProperty("previewURL").GetString());
        var batch = await service.Post("api/Demo/Api_BatchTaskCallback?batchNO=b1&apiKeyData=k&status=failed", new { });
        Assert.Equal("b1", batch.GetProperty("batchNO").GetString());
        Assert.Equal("k", batch.GetProperty("apiKeyData").GetString());
        var part = await service.Post("api/Demo/PartTaskCallBack?taskID=t2&errorDescription=e", new { });
        Assert.Equal("t2", part.GetProperty("taskID").GetString());
        Assert.Equal("e", part.GetProperty("errorDescription").GetString());
    }
}
