/*
 * Loads appsettings.json once, in the static constructor, and exposes lookups by key as raw
 * strings, bound types or lists. The file is optional and reloads on change, so a missing file
 * yields null or default values rather than an exception.
 */
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
namespace Utility
{
    /// <summary>
    /// 读取appsettings.json文件的方法;
    /// </summary>
    public static class AppSettings
    {
        /// <summary>
        /// 静态只读类，存储config文件配置值
        /// </summary>
        private static readonly IConfiguration _configuration;
        /// <summary>
        /// 配置文件地址
        /// </summary>
        private const string jsonfile = "appsettings.json";

        // 静态构造函数实例化
        static AppSettings()
        {
            IConfigurationBuilder configurationBuilder = new ConfigurationBuilder();
            IConfigurationBuilder fileBuilder = configurationBuilder.AddJsonFile(jsonfile, true, true);
            _configuration = fileBuilder.Build();
        }

        public static string Get(string key)
        {
            // Nested keys use colon paths such as "Section:Key", and a missing key returns null.
            return _configuration[key];
        }


        /// <summary>
        /// 根据json的key获取value值
        /// </summary>
        /// <typeparam name="T">反序列化实体类名称</typeparam>
        /// <param name="key">json文件对应的key</param>
        /// <returns></returns>
        public static T Get<T>(string key)
        {
            // Returns default(T) when the section is missing, for example 0 for int.
            return _configuration.GetSection(key).Get<T>();
        }

        public static List<T> GetList<T>(string key)
        {
            List<T> list = new List<T>();
            try
            {
                // A missing key leaves the list null rather than empty. Only a binding exception
                // keeps the empty list created above.
                list = _configuration.GetSection(key).Get<List<T>>();
            }
            catch (Exception)
            {
            }
            return list;
        }
 
    }
}
