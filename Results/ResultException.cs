using Utility;

namespace Results
{
    /// <summary>
    /// 统一异常类
    /// </summary>
    public class ResultException : Exception
    {
        public int code { get; set; }

        public ResultException() : this(-100, ResultStatusEnum.Exception.GetDescription())
        {
        }

        public ResultException(string msg) : this(-100, msg)
        {
        }
        public ResultException(string msg, Exception innerException) : this(-100, msg, innerException)
        {
        }

        public ResultException(int code) : base(ResultStatusEnum.Exception.GetDescription())
        {
            this.code = code;
        }

        public ResultException(int code, string msg) : base(msg)
        {
            this.code = code;
        }

        public ResultException(int code, string msg, Exception innerException) : base(msg, innerException)
        {
            this.code = code;
        }

        public ResultException(ResultStatusEnum retCode) : base(retCode.GetDescription())
        {
            code = retCode.GetHashCode();
        }
    }
}
