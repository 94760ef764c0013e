/*
 * Appends plain-text log entries to hour-bucketed files under a Logs folder in the current working
 * directory. Info, Warn and Error share identical steps and differ only in the file-name prefix.
 * All three return at once when recordLocalLog is 0. Each call opens the file, writes one entry
 * and closes it, so nothing is buffered between calls.
 */
namespace Utility
{
    /// <summary>
    /// 日志帮助类
    /// </summary>
    public static class LoggerHelper
    {
        /// <summary>
        /// 记录本地日志
        /// </summary>
        public static int recordLocalLog = 1;
        /// <summary>
        /// 记录网文日志
        /// </summary>
        public static int recordWebLog = 0;

        /// <summary>
        /// 信息类型日志
        /// </summary>
        /// <param name="message"></param>
        public static void Info(string message, Exception exception = null)
        {
            if (recordLocalLog == 0) return;

            // The format string contains slashes, so the date becomes nested folders and the hour
            // becomes the file name, giving the form Info_yyyy/MM/dd/HH.txt. InvariantCulture
            // keeps the date separator as '/'.
            string logFileName = "Info_" + DateTime.Now.ToString("yyyy/MM/dd/HH", System.Globalization.CultureInfo.InvariantCulture) + ".txt";
            string logFilePath = Directory.GetCurrentDirectory() + "/Logs/";
            string fileFullPath = logFilePath + logFileName;
            // Everything before the last slash, Info_yyyy/MM/dd, is the folder that must exist
            // under Logs before the file can be created. CreateDirectory builds every missing
            // level.
            string directory = logFileName.Substring(0, logFileName.LastIndexOf("/"));

            if (!Directory.Exists(logFilePath + directory))
                Directory.CreateDirectory(logFilePath + directory);

            // Appends when the hourly file already exists and creates it otherwise, so all entries
            // from the same hour collect in one file.
            using (StreamWriter sw = File.Exists(fileFullPath) ? File.AppendText(fileFullPath) : File.CreateText(fileFullPath))
            {
                var msg = string.Empty;
                if (!string.IsNullOrEmpty(message))
                    msg = $"{Environment.NewLine}Message:{message}";

                var excep = string.Empty;
                if (exception != null) excep = exception.Message + Environment.NewLine + exception.StackTrace;
                // Entry layout: the local timestamp, then a Message line that is skipped for null
                // or empty text, then an Exception line that is always written. The Exception line
                // holds the exception's message and stack trace, or nothing.
                sw.WriteLine($"{DateTime.Now}{msg}{Environment.NewLine}Exception:{excep}");
            }
        }

        /// <summary>
        /// 警告类型日志
        /// </summary>
        /// <param name="message"></param>
        public static void Warn(string message, Exception exception = null)
        {
            // Same steps as Info, writing to Warn_ files.
            if (recordLocalLog == 0) return;

            string logFileName = "Warn_" + DateTime.Now.ToString("yyyy/MM/dd/HH", System.Globalization.CultureInfo.InvariantCulture) + ".txt";
            string logFilePath = Directory.GetCurrentDirectory() + "/Logs/";
            string fileFullPath = logFilePath + logFileName;
            string directory = logFileName.Substring(0, logFileName.LastIndexOf("/"));

            if (!Directory.Exists(logFilePath + directory))
                Directory.CreateDirectory(logFilePath + directory);

            using (StreamWriter sw = File.Exists(fileFullPath) ? File.AppendText(fileFullPath) : File.CreateText(fileFullPath))
            {
                var msg = string.Empty;
                if (!string.IsNullOrEmpty(message))
                    msg = $"{Environment.NewLine}Message:{message}";

                var excep = string.Empty;
                if (exception != null) excep = exception.Message + Environment.NewLine + exception.StackTrace;
                sw.WriteLine($"{DateTime.Now}{msg}{Environment.NewLine}Exception:{excep}");
            }
        }

        /// <summary>
        /// 错误类型日志
        /// </summary>
        /// <param name="message"></param>
        public static void Error(string message, Exception exception = null)
        {
            // Same steps as Info, writing to Error_ files. c_Security.EIPEncryptMd5 logs its
            // failures here.
            if (recordLocalLog == 0) return;

            string logFileName = "Error_" + DateTime.Now.ToString("yyyy/MM/dd/HH", System.Globalization.CultureInfo.InvariantCulture) + ".txt";
            string logFilePath = Directory.GetCurrentDirectory() + "/Logs/";
            string fileFullPath = logFilePath + logFileName;
            string directory = logFileName.Substring(0, logFileName.LastIndexOf("/"));

            if (!Directory.Exists(logFilePath + directory))
                Directory.CreateDirectory(logFilePath + directory);

            using (StreamWriter sw = File.Exists(fileFullPath) ? File.AppendText(fileFullPath) : File.CreateText(fileFullPath))
            {
                var msg = string.Empty;
                if (!string.IsNullOrEmpty(message))
                    msg = $"{Environment.NewLine}Message:{message}";

                var excep = string.Empty;
                if (exception != null) excep = exception.Message + Environment.NewLine + exception.StackTrace;
                sw.WriteLine($"{DateTime.Now}{msg}{Environment.NewLine}Exception:{excep}");
            }
        }
    }
}
