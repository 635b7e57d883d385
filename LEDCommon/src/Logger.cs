/*
 * Writes messages at debug level through one log4net logger named for this class; setting the
 * public enableLog flag to false drops every message.
 */
using System.Diagnostics;
using System.Reflection;
using log4net;

namespace LEDCommon
{
    /// <summary>
    /// Logger.
    /// </summary>
    public static class Logger
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static bool enableLog = true; //打开日志

        public static void Log(object message)
        {
            if (enableLog)
            {
                log.Debug(message);
            }
        }
    }
}
