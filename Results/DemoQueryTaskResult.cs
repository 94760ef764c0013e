/*
 * Pairs a ResultStatus with a DemoQueryTask payload holding the task state, error texts, a preview
 * URL and an error type.
 */
namespace Results;

public class DemoQueryTaskResult
{
    /// <summary>
    /// 结果状态
    /// </summary>
    public ResultStatus status { get; set; }

    /// <summary>
    /// 具体数据实体
    /// </summary>
    public DemoQueryTask data { get; set; }
}

public class DemoQueryTask  
{
    public string status { get; set; }
    
    
    public string errorDescription { get; set; }
    public string errorDetail { get; set; }
    public string previewURL { get; set; }
    /// <summary>
    /// Unlike the string errorType on the callback classes, this is a nullable int, so it stays
    /// null when no type is set.
    /// </summary>
    public Nullable<int> errorType { get; set; }
    
}
