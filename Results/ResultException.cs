/*
 * Exception that carries an integer code alongside its message. Constructors given no code use the
 * Exception member of ResultStatusEnum as the code. Constructors given neither a message nor an
 * enum take that member's GetDescription text as the message. The inner-exception overloads pass
 * it on to the base Exception.
 */
using Utility;

namespace Results
{
    /// <summary>
    /// 统一异常类
    /// </summary>
    public class ResultException : Exception
    {
        public int code { get; set; }

        public ResultException() : this((int)ResultStatusEnum.Exception, ResultStatusEnum.Exception.GetDescription())
        {
        }

        public ResultException(string msg) : this((int)ResultStatusEnum.Exception, msg)
        {
        }
        public ResultException(string msg, Exception innerException) : this((int)ResultStatusEnum.Exception, msg, innerException)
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

        /// <summary>
        /// Both the code and the message come from the given enum value.
        /// </summary>
        public ResultException(ResultStatusEnum retCode) : base(retCode.GetDescription())
        {
            code = (int)retCode;
        }
    }
}
