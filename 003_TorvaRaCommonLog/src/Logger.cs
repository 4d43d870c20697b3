/*
 * A process-wide logger that appends timestamped lines to one UTF-8 text file per day under a
 * configurable folder. Every caller shares the single instance from Instance and the static
 * BasePath, so a folder set through SetLoggerFolder or BasePath applies to all later writes.
 * WriteLog creates the folder if needed, builds the file name from today's date, and appends one
 * line under a static lock. WriteException formats an exception into several lines and passes them
 * to WriteLog as an Error entry.
 */
using System;
using System.IO;
using System.Text;

namespace TorvaRa.Common.Log
{
    /// <summary>
    /// WriteLog puts the member name into each line, so Success is written as "Success".
    /// </summary>
    public enum LogType
    {
        All = 0,
        Information = 1,
        Debug = 2,
        Success = 3,
        Failure = 4,
        Warning = 5,
        Error = 6
    }

    public sealed class Logger
    {
        private const string defaultLogFolderName = "log";
        /// <summary>
        /// Static, so one lock serializes file appends from every thread in the process.
        /// </summary>
        private static readonly object logLock = new object();
        /// <summary>
        /// Lazy defers construction until the first Instance read and, by default, creates only one
        /// Logger even when several threads race.
        /// </summary>
        private static readonly Lazy<Logger> _Instance = new Lazy<Logger>(() => new Logger());
        /// <summary>
        /// For a program in C:\app this gives C:\app\log.
        /// </summary>
        private static string basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            defaultLogFolderName);

        private Logger()
        {
        }

        public static Logger Instance { get { return _Instance.Value; } }

        /// <summary>保存log 存储路径</summary>
        public static string BasePath { get { return basePath; } set { basePath = value; } }

        /// <summary>检查文件路径是否存在,不存在则创建新路径</summary>
        /// <param name="path">要检查的路径</param>
        private void CheckDirectoryExists(string path)
        {
            //检查路径是否存在
            if (!Directory.Exists(path))
            {
                // Errors are swallowed here, so a folder that cannot be created only shows up
                // later, when StreamWriter fails to open the file in WriteLog.
                try
                {
                    //创建日志存储地址
                    Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>写log日志</summary>
        /// <param name="logContent">要写入的日志内容</param>
        /// <param name="logType">日志类型,枚举</param>
        public void WriteLog(string logContent, LogType logType = LogType.Information)
        {
            //确定log 存储地址
            CheckDirectoryExists(BasePath);

            //log 存储文件名
            string logFileName = $"{DateTime.Now.ToString("yyyy-MM-dd")}.log";

            //要写入的log
            string logMessage =
                $"{DateTime.Now.ToString("HH:mm:ss")}: {logType.ToString()}: {logContent}";

            //组合成文件路径
            string filePath = Path.Combine(BasePath, logFileName);

            //现成安全，加lock
            lock (logLock)
            {
                //打开文件写入log
                using (StreamWriter fileStream = new StreamWriter(filePath, true, Encoding.UTF8))
                {
                    //写入log
                    fileStream.WriteLine(logMessage);
                }
            }
        }

        /// <summary>写入异常信息</summary>
        /// <param name="exception">要写入的异常</param>
        public void WriteException(Exception exception)
        {
            // A null exception writes nothing.
            if (exception != null)
            {
                //获取异常类型
                Type type = exception.GetType();

                //贮存异常内容
                String logContent = String.Empty;

                //格式化异常信息
                logContent = "Exception: " + type.Name + Environment.NewLine;
                // The leading spaces indent the detail lines under the "Exception:" line, which
                // itself follows the time and type prefix.
                logContent += "               Message: " + exception.Message + Environment.NewLine;
                logContent += "               Source: " + exception.Source + Environment.NewLine;
                logContent += "               StackTrace: " + Environment.NewLine + exception.StackTrace + Environment.NewLine;
                //写入log
                WriteLog(logContent, LogType.Error);
            }
        }

        /// <summary>设置log路径</summary>
        /// <param name="floder">要设置的路径</param>
        public bool SetLoggerFolder(string floder)
        {
            try
            {
                //确定log 存储地址
                CheckDirectoryExists(floder);

                // CheckDirectoryExists never throws, so a folder that could not be created is
                // found here and the path is kept as it was.
                if (!Directory.Exists(floder))
                {
                    return false;
                }
                // Only reached when the folder now exists, so a failed call leaves the previous
                // folder in use.
                BasePath = floder;
            }
            catch (Exception)
            {
                //失败
                return false;
            }

            //成功
            return true;
        }
    }
}
