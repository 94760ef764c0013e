/*
 * Code and message pair. A new instance starts as Ok with its GetDescription text, so callers
 * overwrite both fields together.
 */
namespace Results
{
    using Utility;
    /// <summary>
    /// 统一返回状态类
    /// </summary>
    public class ResultStatus
    {
        public ResultStatus()
        {
            code = (int)ResultStatusEnum.Ok;
            msg = ResultStatusEnum.Ok.GetDescription();
        }

        public int code { get; set; }

        public string msg { get; set; }
    }
}
