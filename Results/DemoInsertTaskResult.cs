namespace Results;

public class DemoInsertTaskResult
{
    /// <summary>
    /// 结果状态
    /// </summary>
    public ResultStatus status { get; set; }

    /// <summary>
    /// 具体数据实体
    /// </summary>
    public DemoInsertTask data { get; set; }
}

public record DemoInsertTask(string taskID);
