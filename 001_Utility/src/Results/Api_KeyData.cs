namespace Results
{
    public class DemoPresignedResult { public ResultStatus? status { get; set; } = null; public DemoPresigned? data { get; set; } = null; }
    public record DemoPresigned(string url, string inputNdsFile);
    public class DemoInsertTaskResult { public ResultStatus? status { get; set; } = null; public DemoInsertTask? data { get; set; } = null; }
    public record DemoInsertTask(string taskID);
    public class DemoQueryTaskResult { public ResultStatus? status { get; set; } = null; public DemoQueryTask? data { get; set; } = null; }
    public class DemoQueryTask
    {
        public string? status { get; set; } = null;
        public string? errorDescription { get; set; } = null;
        public string? errorDetail { get; set; } = null;
        public string? previewURL { get; set; } = null;
        public int? errorType { get; set; } = null;
    }

    public class Api_GetKeyData
    {
        public string? partnerID { get; set; } = null;
        public string? partnerKey { get; set; } = null;
    }

    public class Api_PresignedUpload_Requests
    {
        public string? fileName { get; set; } = null;
    }
    public class Api_InsertTask_Requests
    {
        public string? inputNdsFile { get; set; } = null;
        public string? mainFile { get; set; } = null;
    }
    public class Api_QueryTask_Requests
    {
        public string? taskID { get; set; } = null;
    }
    public class Api_Requests
    {
        /// <summary> api请求地址 </summary>
        public string? apiPath { get; set; } = null;
        /// <summary> 服务商appid </summary>
        public string? partnerID { get; set; } = null;
        /// <summary> 请求时间戳，毫秒；与当前微秒数间隔不可超过2小时 </summary>
        public string? timeStampData { get; set; } = null;
        /// <summary> 服务商appkey </summary>
        public string? apiKeyData { get; set; } = null;
        /// <summary> shaKeyData=md5(partnerKey|timeStampData|JSON(参数)) </summary>
        public string? shaKeyData { get; set; } = null;
        /// <summary> 接口参数 </summary>
        public string? apiParams { get; set; } = null;
    }

    public class Api_SingTaskCallback
    {
        /// <summary> 签名 </summary>
        public string? shaKeyData { get; set; } = null;
        /// <summary> 时间戳 </summary>
        public string? timeStampData { get; set; } = null;
        /// <summary> 任务类型 九宫格(nds_9square) / 增高(increase) / 审核输出(review) </summary>
        public string? returnType { get; set; } = null;
        /// <summary> 任务ID </summary>
        public string? taskID { get; set; } = null;
        /// <summary> 状态 success成功/failure失败</summary>
        public string? status { get; set; } = null;
        /// <summary> 错误类型 </summary>
        public string? errorDescription { get; set; } = null;
        /// <summary> 错误详情 </summary>
        public string? errorDetail { get; set; } = null;
        /// <summary> 输出zip文件地址(io文件下载前缀需替换) </summary>
        public string? outputFiles { get; set; } = null;
        /// <summary> 输出文件类型 url/path </summary>
        public string? outFilePathType { get; set; } = null;
        /// <summary> 输出nds文件地址 </summary>
        public string? outputNdsFiles { get; set; } = null;
        /// <summary> 错误类型1~8 </summary>
        public string? errorType { get; set; } = null;
        /// <summary> 九宫格大图URL(io文件下载前缀需替换) </summary>
        public string? previewURL { get; set; } = null;
        /// <summary> json文件URL(io文件下载前缀需替换) </summary>
        public string? jsonURL { get; set; } = null;
        /// <summary> jpg文件URL(io文件下载前缀需替换) </summary>
        public string? imgURL { get; set; } = null;
    }

    public class Api_BatchTaskCallback
    {
        /// <summary> 签名 </summary>
        public string? shaKeyData { get; set; } = null;
        /// <summary> 服务商appkey </summary>
        public string? apiKeyData { get; set; } = null;
        /// <summary> 时间戳 </summary>
        public string? timeStampData { get; set; } = null;
        /// <summary> 任务类型 九宫格(nds_9square) / 增高(increase) / 审核输出(review) </summary>
        public string? returnType { get; set; } = null;
        /// <summary> 任务组ID </summary>
        public string? batchNO { get; set; } = null;
        /// <summary>任务组状态-success/failure/waiting/在排队中/running/均均已有结果</summary>
        public string? status { get; set; } = null;
        /// <summary> 错误类型 </summary>
        public string? errorDescription { get; set; } = null;
        /// <summary> 错误详情 </summary>
        public string? errorDetail { get; set; } = null;
        /// <summary> 错误类型1~14 </summary>
        public string? errorType { get; set; } = null;
        /// <summary> 子返回信息JSON（任务状态均为均均已有结果时才有,遍历带子任务ID）</summary>
        public string? childList { get; set; } = null;
    }

    public class Api_PartTaskCallback
    {
        /// <summary> 签名 </summary>
        public string? shaKeyData { get; set; } = null;
        /// <summary> 时间戳 </summary>
        public string? timeStampData { get; set; } = null;
        /// <summary> success成功/failure失败 </summary>
        public string? returnType { get; set; } = null;
        /// <summary> 任务ID </summary>
        public string? taskID { get; set; } = null;
        /// <summary> 状态 success成功/failure失败</summary>
        public string? status { get; set; } = null;
        /// <summary> 错误类型 </summary>
        public string? errorDescription { get; set; } = null;
        /// <summary> 错误详情 </summary>
        public string? errorDetail { get; set; } = null;
        /// <summary> 输出zip文件地址(io文件下载前缀需替换) </summary>
        public string? outputFiles { get; set; } = null;
        /// <summary> 输出文件类型 url/path </summary>
        public string? outFilePathType { get; set; } = null;
        /// <summary> 输出nds文件地址 </summary>
        public string? outputNdsFiles { get; set; } = null;
        /// <summary> 错误类型1~3 </summary>
        public string? errorType { get; set; } = null;
    }
}
