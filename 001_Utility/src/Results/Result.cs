namespace Results;
public class Result //返回结果类
{
    /// <summary> 状态 </summary>
    public ResultStatus status { get; set; } = new();
    /// <summary> 结果数据 </summary>
    public object? data { get; set; } = null;
}

public class ResultStatus //返回状态类
{
    /// <summary> 状态 成功 = 1, 请求有问题 = -1</summary>
    public int code { get; set; }
    /// <summary> 消息 </summary>
    public string? msg { get; set; } = "";
}

public class ResultException : Exception
{
    /// <summary> 状态码 </summary>
    public int code { get; set; }
}
