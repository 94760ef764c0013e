/*
 * Static log4net wrapper. On first use of the class, the static constructor creates a named
 * repository, configures it from log4net.config beside the binaries, and fetches the "InfoLogger"
 * logger. Info, Warn and Error forward to that logger, and their null-conditional calls do nothing
 * if it is null.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;
using log4net.Repository;
using log4net.Repository.Hierarchy;

namespace Utility
{
    /// <summary>
    /// 自定义log帮助类
    /// </summary>
    public static class LoggerHelper
    {
        private static readonly ILog logger = null;

        /// <summary>
        /// 当前服务器名称
        /// </summary>
        private static readonly string serverName = "ServerName:None";

        /// <summary>
        /// 控制记录本地log
        /// </summary>
        public static int recordLocalLog = 1;
        /// <summary>
        /// 控制记录web log
        /// </summary>
        public static int recordWebLog = 0;


        static LoggerHelper()
        {

            // CreateRepository throws if the name is already registered, but the static
            // constructor runs once per application domain, so this call happens only once.
            ILoggerRepository repository = LogManager.CreateRepository("NETCoreRepository");
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            FileInfo fileInfo = new FileInfo(Path.Combine(baseDirectory, "log4net.config"));
            XmlConfigurator.Configure(repository, fileInfo); //初始化组件并加载配置文件


            // Which messages are written, and where, depends on the levels and appenders the
            // config file defines for this logger.
            logger = LogManager.GetLogger(repository.Name, "InfoLogger"); //实例化获取信息的typeof
        }



        /// <summary>
        /// When an exception is given, it is passed to log4net so that its details are logged with
        /// the message.
        /// </summary>
        public static void Info(string message, Exception exception = null)
        {
            if (exception == null)
                logger?.Info(message);
            else
                logger?.Info(message, exception);
        }

        public static void Warn(string message, Exception exception = null)
        {
            if (exception == null)
                logger?.Warn(message);
            else
                logger?.Warn(message, exception);
        }

        public static void Error(string message, Exception exception = null)
        {
            if (exception == null)
                logger?.Error(message);
            else
                logger?.Error(message, exception);
        }
    }
}
