/*
 * Numeric status codes for API results, each with a Description text that
 * EnumHelper.GetDescription returns. WebRequestOper casts Ok and Failure to int for
 * ResultStatus.code.
 */
using System.ComponentModel;
namespace Utility
{
    #region 接口返回结果状态

    /// <summary>
    /// 返回结果状态
    /// </summary>
    [Description("返回结果状态")]
    public enum ResultStatusEnum
    {
        /// <summary>
        /// 1 and -1 match the success and failure values documented on ResultStatus.code.
        /// </summary>
        [Description("请求成功")]
        Ok = 1,
        [Description("请求失败")]
        Failure = -1,

        #region -100XXX：请求异常


        [Description("请求异常")]
        Exception = -100,

        [Description("没有权限")]
        NoPermission = -103,

        [Description("系统正在维护，请稍后重试！")]
        SystemIsMaintain = -111,
        #endregion

        #region 参数错误

        /// <summary>
        /// Parameter errors use the block -10032 to -10035, and data errors use -10131 to -10135.
        /// </summary>
        [Description("参数太长")]
        ParameterTooLong = -10032,
        [Description("缺少参数")]
        ParameterMissing = -10033,
        [Description("参数格式错误")]
        ParameterFormatError = -10034,
        [Description("参数错误")]
        ParameterError = -10035,
        #endregion

        #region -10131：数据错误

        [Description("更新数据失败")]
        UpdateDataFailed = -10131,
        [Description("添加数据失败")]
        AddDataFailed = -10132,
        [Description("删除数据失败")]
        RemoveDataFailed = -10133,

        [Description("数据不存在")]
        DataNotExist = -10134,
        [Description("数据已存在")]
        HasExistData = -10135,
        #endregion

    }
    #endregion
}
