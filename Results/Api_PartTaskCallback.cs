namespace Results;

public class Api_PartTaskCallback
{
    public string shaKeyData { get; set; }
    public string timeStampData { get; set; }
    public string returnType { get; set; }
    /// <summary>
    /// 任务ID（唯一）
    /// </summary>
    public string taskID { get; set; }
    /// <summary>
    /// 任务状态 running failed（参考章节4.3.6 异常任务简单说明）succeed acceptSucceed
    /// </summary>
    public string status { get; set; }
    /// <summary>
    /// errorcode错误码的文字描述
    /// </summary>
    public string errorDescription { get; set; }
    /// <summary>
    /// 用于展示的错误描述
    /// </summary>
    public string errorDetail { get; set; }
    /// <summary>
    /// 输入；类型string
    /// </summary>
    public string outputFiles { get; set; }
    /// <summary>
    /// 输出文件的路径类型（Url or FilePath or CompressFilePath or CompressUrl）
    /// </summary>
    public string outFilePathType { get; set; }
    /// <summary>
    /// 输出的nds文件（status=acceptSucceed时使用压缩文件 or CompressFilePath 类型时有返回）
    /// </summary>
    public string outputNdsFiles { get; set; }
    /// <summary>
    /// 错误类型  0可以重新运行任务 1停止运行自动任务 2删除任务（等价于status=failed）
    /// </summary>
    public string errorType { get; set; }
}
