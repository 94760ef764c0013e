namespace Results;

public class Api_BatchTaskCallback
{
    public string shaKeyData { get; set; }
    public string apiKeyData { get; set; }     
    public string timeStampData { get; set; }
    public string returnType { get; set; }
    /// <summary>
    /// 任务ID（唯一）
    /// </summary>
    public string batchNO { get; set; }
    /// <summary>
    /// 任务状态 success error failed（参考章节4.3.6 异常任务简单说明）
    /// </summary>
    public string status { get; set; }

    /// <summary>
    /// errorcode错误码的文字描述（报错示例见2.3 注意事项）
    /// </summary>
    public string errorDescription { get; set; }

    /// <summary>
    /// 用于展示的错误描述
    /// </summary>
    public string errorDetail { get; set; }

    /// <summary>
    /// 错误类型  0可以重新运行任务 1停止运行自动任务 2删除任务
    /// </summary>
    public string errorType { get; set; }
    /// <summary>
    /// 子任务的信息数组
    /// </summary>
    public string childList { get; set; }
}
