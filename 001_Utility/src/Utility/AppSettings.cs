/*
 * Static readers over the configuration assigned in Program. Keys use colon-separated paths for
 * nested sections, and absent keys yield null or the type's default instead of throwing.
 */
namespace Utility
{
    /// <summary>
    /// 配置读取类 支持 string int long 类型
    /// </summary>
    public static class AppSettings
    {
        #region 方法
        public static string Get(string key)
        {
            return AppConfigurationServices.Configuration[key];
        }

        public static T Get<T>(string key)
        {
            return AppConfigurationServices.Configuration.GetSection(key).Get<T>();
        }

        public static List<T> GetList<T>(string key)
        {
            return AppConfigurationServices.Configuration.GetSection(key).Get<List<T>>();
        }
        #endregion
    }
}
