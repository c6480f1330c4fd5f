/*
 * Routes error, info and warning messages to log4net through static methods. Each call looks up a
 * logger, either by the caller's type or by the fixed name "Test", stores it in the shared static
 * field, and writes the text at the matching level. No setup call is needed before logging.
 */
using log4net;
using System;

namespace BookingPlatformService
{
    public class LogHelper
    {
        /// <summary>
        /// Shared by every method; each logging call overwrites it with the logger it just looked
        /// up.
        /// </summary>
        private static ILog m_ILog = null;
        public static ILog ILog
        {
            get { return m_ILog; }
            set
            {
                // Assigns only when no logger is stored yet and the new value is non-null, so once
                // any logging method has run, later assignments are ignored.
                if (m_ILog == null && value != null)
                {
                    m_ILog = value;
                }
            }
        }
        /// <summary>
        /// 记录运行中发生的错误信息
        /// </summary>
        /// <param name="type">应用程序的类型信息</param>
        /// <param name="ex">应用程序运行中发生的错误信息</param>
        public static void Error(Type type, Exception ex)
        {
            m_ILog = log4net.LogManager.GetLogger(type);
            // Only the exception's message is written; the stack trace and inner exceptions are
            // not included.
            m_ILog.Error(ex.Message);
        }
        public static void Error(string str)
        {
            // Overloads without a type all write to the single logger named "Test".
            m_ILog = log4net.LogManager.GetLogger("Test");
            m_ILog.Error(str);
        }
        public static void Error(Type type, string strError)
        {
            m_ILog = log4net.LogManager.GetLogger(type);
            m_ILog.Error(strError);
        }
        /// <summary>
        /// 记录运行中发生的详细信息
        /// </summary>
        /// <param name="type">应用程序的类型信息</param>
        /// <param name="ex">应用程序运行中发生的详细信息</param>
        public static void Info(Type type, Exception ex)
        {
            m_ILog = log4net.LogManager.GetLogger(type);
            m_ILog.Info(ex.Message);
        }

        /// <summary>
        /// 记录运行中发生的详细信息,自定义信息格式
        /// </summary>
        /// <param name="type">应用程序的类型信息</param>
        /// <param name="strInfo">应用程序运行中发生的详细信息</param>
        public static void Info(Type type, string strInfo)
        {
            m_ILog = log4net.LogManager.GetLogger(type);
            m_ILog.Info(strInfo);
        }
        public static void Info(string strInfo)
        {
            m_ILog = log4net.LogManager.GetLogger("Test");
            m_ILog.Info(strInfo);
        }
        /// <summary>
        /// 记录运行中发生的警告信息
        /// </summary>
        /// <param name="type">应用程序的类型信息</param>
        /// <param name="strWarning">程序运行中发生的警告信息</param>
        public static void Warning(Type type, string strWarning)
        {
            m_ILog = log4net.LogManager.GetLogger(type);
            // log4net's Warn level.
            m_ILog.Warn(strWarning);
        }
        public static void Warning(string strWarning)
        {
            m_ILog = log4net.LogManager.GetLogger("Test");
            m_ILog.Warn(strWarning);
        }


    }
}
