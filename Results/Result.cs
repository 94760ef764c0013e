/*
 * Response envelope in which every constructor sets status and the ones taking an object also set
 * data. Without a code, status starts as the Ok default from ResultStatus. Enum constructors copy
 * the enum's integer value and its GetDescription text. The last constructor takes a raw code and
 * message.
 */
namespace Results
{
    using Utility;
    /// <summary>
    /// 需要返回对象的统一结果类
    /// </summary>
    public class Result
    {
        public Result() : this(null)
        {
        }

        public Result(object o)
        {
            status = new ResultStatus();
            data = o;
        }
        /// <summary>
        /// data is left null here, so only the status is serialized with a value.
        /// </summary>
        public Result(ResultStatusEnum code)
        {
            status = new ResultStatus
            {
                code = (int)code,
                msg = code.GetDescription()
            };
        }

        public Result(object o, ResultStatusEnum code)
        {
            status = new ResultStatus
            {
                code = (int)code,
                msg = code.GetDescription()
            };
            data = o;
        }

        public Result(object o, int code, string msg)
        {
            status = new ResultStatus
            {
                code = code,
                msg = msg
            };
            data = o;
        }

        /// <summary>
        /// 结果状态
        /// </summary>
        public ResultStatus status { get; set; }

        /// <summary>
        /// 具体数据实体
        /// </summary>
        public object data { get; set; }
    }
}
