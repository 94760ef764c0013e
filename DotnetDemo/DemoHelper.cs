/*
 * Client for the remote task service, built on WebRequestOper. The sequence is: request a
 * presigned upload target, upload a file to it, insert a task that references the uploaded file,
 * then query that task. Each call blocks on the async request with .Result and converts the
 * untyped data into a typed result.
 */
using System.Net.Http.Headers;
using System.Text.Json;
using Results;
using Utility;

namespace DotnetDemo
{
    public class DemoHelper
    {
        public static void MainDebug()
        {
            var demo = new DemoHelper();
            var urlModel = demo.GetPresignedUploadUrl(new Api_PresignedUpload_Requests() { fileName = @"galsato.galsato.com1.nds" });

            var fName = "galsato.galsato.com1.nds";
            // testDataPath is also split on '-' inside httpPut to get the file type and the task
            // ID, so it needs at least one '-'.
            var upResult = new WebRequestOper().httpPut(urlModel.data.url, AppSettings.Get("testDataPath"), fName).Result;

            var resultModel = demo.InsertTask(new Api_InsertTask_Requests() { inputNdsFile = urlModel.data.inputNdsFile, mainFile = fName });
            var resultQuery = demo.QueryTask(new Api_QueryTask_Requests() { taskID = resultModel.data.taskID });
        }

        public DemoPresignedResult GetPresignedUploadUrl(Api_PresignedUpload_Requests model)
        {
            var result = new WebRequestOper().httpPost(new Api_Requests() { apiPath = "/v1/task/sts/upload", apiParams = JsonSerializer.Serialize(model) }).Result;
            // result.data is a JsonElement. Re-serializing it and deserializing with the default
            // case-sensitive options maps it onto the lowercase property names of the result
            // classes, and null data yields null.
            return JsonSerializer.Deserialize<DemoPresignedResult>(JsonSerializer.Serialize(result.data));
        }
        public DemoInsertTaskResult InsertTask(Api_InsertTask_Requests model)
        {
            var result = new WebRequestOper().httpPost(new Api_Requests() { apiPath = "/v1/task/insert/nds_9square", apiKeyData = "YOUR_API_KEY", apiParams = JsonSerializer.Serialize(model) }).Result;
            return JsonSerializer.Deserialize<DemoInsertTaskResult>(JsonSerializer.Serialize(result.data));
        }
        public DemoQueryTaskResult QueryTask(Api_QueryTask_Requests model)
        {
            var result = new WebRequestOper().httpPost(new Api_Requests() { apiPath = "/v1/task/get", apiParams = JsonSerializer.Serialize(model) }).Result;
            return JsonSerializer.Deserialize<DemoQueryTaskResult>(JsonSerializer.Serialize(result.data));
        }
    }
}
