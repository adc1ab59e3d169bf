/*
 * Routes trace, assertion and failure output through the process-wide System.Diagnostics.Trace, so
 * every call here shares its listener collection and its AutoFlush setting. The two Trace
 * overloads pick information, warning or error output from an enum or an int and fall back to
 * information for anything else. The Write family formats the message with string.Format first,
 * silently drops it if formatting throws, and then hands it to Trace with a category. Fail also
 * formats first, but still reports a failure when formatting throws. Flush and Close act on all
 * listeners at once.
 */
using System.Diagnostics;

namespace TordeRix.IO
{
    public static class MyTrace
    {
        /// <summary>
        /// 跟踪过程中输出流是否自动刷新
        /// </summary>
        public static bool AutoFlush
        {
            get => System.Diagnostics.Trace.AutoFlush;
            // When true, Trace flushes the listeners after every write, so explicit Flush calls
            // are not needed.
            set => System.Diagnostics.Trace.AutoFlush = value;
        }

        /// <summary>
        /// 设定输出流上的跟踪级别
        /// </summary>
        /// <param name="traceType">跟踪级别</param>
        /// <param name="format">带格式的字符串</param>
        /// <param name="args">参数列表</param>
        public static void Trace(_TraceType traceType, string format, params string[] args)
        {
            // An enum value outside Info, Warning and Error, such as a cast int, falls to the
            // default branch and is traced as information.
            switch (traceType)
            {
                case _TraceType.Info:
                    System.Diagnostics.Trace.TraceInformation(format, args);
                    break;
                case _TraceType.Warning:
                    System.Diagnostics.Trace.TraceWarning(format, args);
                    break;
                case _TraceType.Error:
                    System.Diagnostics.Trace.TraceError(format, args);
                    break;
                default:
                    System.Diagnostics.Trace.TraceInformation(format, args);
                    break;
            }
        }

        /// <summary>
        /// 设定输出流上的跟踪级别
        /// </summary>
        /// <param name="traceType">跟踪级别（值0，1，2对应给定级别）</param>
        /// <param name="format">带格式的字符串</param>
        /// <param name="args">参数列表</param>
        public static void Trace(int traceType, string format, params string[] args)
        {
            // Any number other than 0, 1 or 2, such as -1 or 3, is traced as information.
            // Formatting is left to Trace here, with no try/catch around it, unlike in the Write
            // methods.
            switch (traceType)
            {
                case 0:
                    System.Diagnostics.Trace.TraceInformation(format, args);
                    break;
                case 1:
                    System.Diagnostics.Trace.TraceWarning(format, args);
                    break;
                case 2:
                    System.Diagnostics.Trace.TraceError(format, args);
                    break;
                default:
                    System.Diagnostics.Trace.TraceInformation(format, args);
                    break;
            }
        }

        /// <summary>
        /// 检查某个条件是否为true
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="msg">断言失败将发送的信息</param>
        /// <param name="detailMsg">打印的详细消息</param>
        public static void Assert(bool condition, string msg, string detailMsg)
        {
            // Passed straight to Trace; when condition is true nothing is reported, and when it is
            // false msg and detailMsg go to the listeners.
            System.Diagnostics.Trace.Assert(condition, msg, detailMsg);
        }

        /// <summary>
        /// 将带格式的字符串或对象写入跟踪侦听器集合中的跟踪侦听器，并将其显示在Output窗口
        /// </summary>
        public static void Write(string category, string format, params string[] args)
        {
            string detailMsg = "";
            // Formatting happens here rather than inside Trace so that a bad format, e.g. "{1}"
            // with one argument, can be caught; the message is then dropped and nothing reaches
            // the listeners.
            try
            {
                detailMsg = string.Format(format, args);
            }
            catch
            {
                return;
            }

            // The category is passed as a separate argument, and the base TraceListener writes it
            // as "category: message".
            System.Diagnostics.Trace.Write(detailMsg, category);
        }

        /// <summary>
        /// 如果断言为true，则将带格式的字符串或对象写入跟踪侦听器集合中的跟踪侦听器，并将其显示在Output窗口
        /// </summary>
        public static void WriteIf(bool condition,string category, string format, params string[] args)
        {
            string detailMsg = "";
            // The string is formatted even when condition is false, because only Trace.WriteIf
            // tests the condition; a bad format returns early in either case.
            try
            {
                detailMsg = string.Format(format, args);
            }
            catch
            {
                return;
            }

            System.Diagnostics.Trace.WriteIf(condition, detailMsg, category);
        }

        /// <summary>
        /// 将带格式的字符串或对象写入跟踪侦听器集合中的跟踪侦听器，并将其显示在Output窗口,并追加行结束符
        /// </summary>
        public static void WriteLine(string category, string format, params string[] args)
        {
            string detailMsg = "";
            // Same catch-and-drop formatting as Write; the only difference is that Trace.WriteLine
            // ends the output with a line terminator.
            try
            {
                detailMsg = string.Format(format, args);
            }
            catch
            {
                return;
            }

            System.Diagnostics.Trace.WriteLine(detailMsg, category);
        }

        /// <summary>
        /// 如果断言为true，则将带格式的字符串或对象写入跟踪侦听器集合中的跟踪侦听器，并将其显示在Output窗口,并追加行结束符
        /// </summary>
        public static void WriteLineIf(bool condition, string category, string format, params string[] args)
        {
            string detailMsg = "";
            // As in WriteIf, condition is tested by Trace only after formatting has succeeded.
            try
            {
                detailMsg = string.Format(format, args);
            }
            catch
            {
                return;
            }

            System.Diagnostics.Trace.WriteLineIf(condition, detailMsg, category);
        }

        /// <summary>
        /// 显示带有调用堆栈的消息（调试失败）
        /// </summary>
        /// <param name="briefMsg">简短消息</param>
        /// <param name="detailMsg">详细消息</param>
        /// <param name="detailArgs">详细消息数组</param>
        public static void Fail(string briefMsg, string detailMsg, params string[] detailArgs)
        {
            string detail = "";
            // A formatting failure becomes an empty detail instead of ending the call, so the
            // failure is still reported, e.g. detailMsg "{0}" with no arguments ends in
            // Trace.Fail(briefMsg).
            try
            {
                detail = string.Format(detailMsg, detailArgs);
            }
            catch
            {
                detail = "";
            }

            // An empty result, from a failed format or from a detailMsg that formats to "", uses
            // the one-argument Fail so no blank detail is sent.
            if (string.IsNullOrEmpty(detail))
            {
                System.Diagnostics.Trace.Fail(briefMsg);
                return;
            }

            System.Diagnostics.Trace.Fail(briefMsg, detail);
        }

        /// <summary>
        /// 刷新输出缓冲区，并使缓冲数据写入到跟踪侦听器集合中
        /// </summary>
        public static void Flush()
        {
            System.Diagnostics.Trace.Flush();
        }

        /// <summary>
        /// 刷新输出缓冲区，并关闭跟踪侦听器集合中的侦听器
        /// </summary>
        public static void Close()
        {
            // Flushes and then closes every listener in the shared Trace collection.
            System.Diagnostics.Trace.Close();
        }
    }
}
