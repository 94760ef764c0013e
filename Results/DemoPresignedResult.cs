namespace Results;

public class DemoPresignedResult
{
    /// <summary>
    /// 结果状态
    /// </summary>
    public ResultStatus status { get; set; }

    /// <summary>
    /// 具体数据实体
    /// </summary>
    public DemoPresigned data { get; set; }
}

public record DemoPresigned(string url,string inputNdsFile);
