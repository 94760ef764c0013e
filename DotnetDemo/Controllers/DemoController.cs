/*
 * HTTP endpoints under api/Demo/{action}. The three task POST actions pass their JSON bodies to a
 * new DemoHelper, which calls the remote task service and blocks on the reply. The three callback
 * actions bind their fields from the query string and return the bound object unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using Utility;
using Results;
using DotnetDemo;

namespace DotnetDemo.Controllers
{
    /// <summary> Demo </summary> 
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class DemoController
    {
        #region 外发回调
        /// <summary> 客户端——二维码 外发获取外发URL </summary>
        /// <returns></returns>
        [HttpPost]
        public object GetPresignedUploadUrl([FromBody] Api_PresignedUpload_Requests model)
        {
            return new DemoHelper().GetPresignedUploadUrl(model);
        }
        /// <summary> 客户端——二维码 外发任务外发 </summary>
        /// <returns></returns>
        [HttpPost]
        public object InsertTask([FromBody] Api_InsertTask_Requests model)
        {
            return new DemoHelper().InsertTask(model);
        }
        /// <summary> 客户端——二维码 外发结果查询 </summary>
        /// <returns></returns>
        [HttpPost]
        public object QueryTask([FromBody] Api_QueryTask_Requests model)
        {
            return new DemoHelper().QueryTask(model);
        }
        /// <summary> 客户端——二维码 外发结果回调 </summary>
        /// <returns></returns>
        [HttpPost]
        public object SingTaskCallBack([FromQuery] Api_SingTaskCallback model)
        {
            // Echoes the query-bound fields back as the JSON response, with no processing or
            // storage.
            return model;
        }
        /// <summary> 客户端——二维码 批量外发结果回调 </summary>
        /// <returns></returns>
        [HttpPost]
        public object Api_BatchTaskCallback([FromQuery] Api_BatchTaskCallback model)
        {
            return model;
        }
        /// <summary> 客户端——二维码 分镜外发结果回调 </summary>
        /// <returns></returns>
        [HttpPost]
        public object PartTaskCallBack([FromQuery] Api_PartTaskCallback model)
        {
            return model;
        }
        #endregion
        [HttpGet]
        public object TestMainDebug()
        {
            // Runs the whole upload-and-task sequence synchronously and returns an empty string.
            // Any failure surfaces as an exception from the request.
            DemoHelper.MainDebug();
            return "";
        }
    }
}
