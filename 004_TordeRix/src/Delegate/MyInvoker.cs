/*
 * Runs delegates on the thread that owns a Windows Forms control or on a new thread. InvokeHandler
 * waits for the handler to finish, and BeginInvokeHandler queues it and returns. Both call the
 * handler directly when already on the control's thread and do nothing when the control or handler
 * is null. Each has overloads for two parameterless and two single-argument handler types.
 * InvokeHandlerThread uses no control and starts a new thread, background by default.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace TordeRix.Delegate
{
    public class MyInvoker
    {
        public static void InvokeHandler(Control ctrl, MyInvokeHandler handler)
        {
            if (ctrl == null)
                return;
            if (handler == null)
                return;
            // InvokeRequired is true when the caller is not on the thread that created the
            // control's handle; Invoke then blocks until that thread runs the handler and passes
            // any exception it throws back to this caller.
            if (ctrl.InvokeRequired)
                ctrl.Invoke(handler);
            else
                handler();
        }
        public static void InvokeHandler(Control ctrl, MyParamInvokeHandler handler, object param)
        {
            if (ctrl == null)
                return;
            if (handler == null)
                return;

            // param goes through Invoke's params array as the handler's single argument; if param
            // is itself an object array, it is taken as the whole argument list instead.
            if (ctrl.InvokeRequired)
                ctrl.Invoke(handler, param);
            else
                handler(param);
        }
        public static void InvokeHandler(Control ctrl, MyWindowInvokeHandler handler)
        {
            if (ctrl == null)
                return;
            if (handler == null)
                return;
            if (ctrl.InvokeRequired)
                ctrl.Invoke(handler);
            else
                handler();
        }
        public static void InvokeHandler(Control ctrl, MyWindowParamInvokeHandler handler, object param)
        {
            if (ctrl == null)
                return;
            if (handler == null)
                return;

            if (ctrl.InvokeRequired)
                ctrl.Invoke(handler, param);
            else
                handler(param);
        }

        /// <summary>
        /// 投递到控件所在的线程后即返回，不等处理函数完成；控件句柄已销毁时投递失败，忽略
        /// </summary>
        public static void BeginInvokeHandler(Control ctrl, MyInvokeHandler handler)
        {
            if (ctrl == null)
                return;
            if (handler == null)
                return;
            // Exceptions thrown by BeginInvoke itself are swallowed; exceptions from the handler
            // are raised later on the control's thread, not here.
            if (ctrl.InvokeRequired)
            {
                try
                {
                    ctrl.BeginInvoke(handler);
                }
                catch { }
            }
            else
            {
                // On the owning thread the handler runs synchronously, so the call returns before
                // the handler finishes only when made from another thread.
                handler();
            }
        }
        public static void BeginInvokeHandler(Control ctrl, MyParamInvokeHandler handler, object param)
        {
            if (ctrl == null)
                return;
            if (handler == null)
                return;

            if (ctrl.InvokeRequired)
            {
                try
                {
                    ctrl.BeginInvoke(handler, param);
                }
                catch { }
            }
            else
            {
                handler(param);
            }
        }
        public static void BeginInvokeHandler(Control ctrl, MyWindowInvokeHandler handler)
        {
            if (ctrl == null)
                return;
            if (handler == null)
                return;
            if (ctrl.InvokeRequired)
            {
                try
                {
                    ctrl.BeginInvoke(handler);
                }
                catch { }
            }
            else
            {
                handler();
            }
        }
        public static void BeginInvokeHandler(Control ctrl, MyWindowParamInvokeHandler handler, object param)
        {
            if (ctrl == null)
                return;
            if (handler == null)
                return;

            if (ctrl.InvokeRequired)
            {
                try
                {
                    ctrl.BeginInvoke(handler, param);
                }
                catch { }
            }
            else
            {
                handler(param);
            }
        }

        public static void InvokeHandlerThread(MyWindowInvokeHandler handler, bool isBackground = true)
        {
            // There is no null check here, unlike the control-based methods, so a null handler
            // throws; handler.Invoke binds to ThreadStart, and in the param overloads to
            // ParameterizedThreadStart, which is why those pass param to Start.
            Thread th = new Thread(handler.Invoke);
            // Background threads do not keep the process alive; pass false when the work must
            // finish before the process exits.
            th.IsBackground = isBackground;
            th.Start();
        }
        public static void InvokeHandlerThread(MyWindowParamInvokeHandler handler, object param, bool isBackground = true)
        {
            Thread th = new Thread(handler.Invoke);
            th.IsBackground = isBackground;
            // The handler receives param as its object argument on the new thread.
            th.Start(param);
        }
        public static void InvokeHandlerThread(MyInvokeHandler handler, bool isBackground = true)
        {
            Thread th = new Thread(handler.Invoke);
            th.IsBackground = isBackground;
            th.Start();
        }
        public static void InvokeHandlerThread(MyParamInvokeHandler handler, object param, bool isBackground = true)
        {
            Thread th = new Thread(handler.Invoke);
            th.IsBackground = isBackground;
            th.Start(param);
        }
    }
}
