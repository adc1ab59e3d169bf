/*
 * Finds controls by name anywhere under a form, invokes protected On* methods through reflection,
 * and drives a modal dialog. While ShowDialog pumps messages, a timer waits for the form and hands
 * it to a callback that must close it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace MINENEX.Window.Tests
{
    /// <summary>
    /// 测试用：按名称找控件、引发控件的受保护事件、驱动模态窗体
    /// </summary>
    internal static class Ui
    {
        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested children; an unknown name throws on [0], and a control of the
            // wrong type throws on the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// 引发控件的 OnClick、OnMouseDown 等（PictureBox 与 Panel 没有 PerformClick）
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control itself, and the call still dispatches to any
            // override.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// 运行 show（其中调用 ShowDialog）；窗体可见后由计时器对最后打开的 T 执行 act（act 须关闭窗体）。
        /// act 中的异常关闭窗体，并在 show 返回后抛出。
        /// </summary>
        public static DialogResult Modal<T>(Func<DialogResult> show, Action<T> act) where T : Form
        {
            ExceptionDispatchInfo error = null;
            // A Forms timer ticks through the message loop that ShowDialog keeps running, so the
            // tick fires while show() is still blocked.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().LastOrDefault();
                    if (form == null || !form.Visible) { return; }
                    // Stopping before act ensures that a later tick cannot run act a second time.
                    timer.Stop();
                    try { act(form); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); form.Close(); }
                };
                timer.Start();
                DialogResult result = show();
                // Rethrows on the caller's thread with the original stack.
                error?.Throw();
                return result;
            }
        }
    }
}
