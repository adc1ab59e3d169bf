/*
 * Checks how MyInvoker runs handlers. InvokeHandler, called from a worker, runs the handler on the
 * thread that created the control and passes its argument through. InvokeHandlerThread runs the
 * handler on another thread. BeginInvokeHandler returns to the worker before the handler has run.
 * Each control test reads Handle first and pumps messages on the test thread, because that thread
 * is the one the handlers are sent to.
 */
using System.Threading;
using System.Windows.Forms;
using TordeRix.Delegate;
using Xunit;

namespace TordeRix.Tests
{
    public class DelegateTests
    {
        [Fact]
        public void InvokerRunsOnControlThreadAndOnNewThread()
        {
            int self = Thread.CurrentThread.ManagedThreadId, onControl = 0, onNew = 0;
            object got = null;
            using (Control control = new Control())
            {
                // Reading Handle creates the window, which gives the invoke calls a target thread.
                Assert.NotEqual(System.IntPtr.Zero, control.Handle);
                // 工作线程经 Invoke 把处理函数交回控件所在的线程，这里处理消息直到它完成
                Thread worker = new Thread(() => MyInvoker.InvokeHandler(control,
                    new MyParamInvokeHandler(o => { got = o; onControl = Thread.CurrentThread.ManagedThreadId; }), "参数"));
                worker.Start();
                // The test thread must pump while the worker waits in Invoke; a plain Join would
                // never return, because the handler needs this thread's message loop. The loop
                // gives up after about 1000 tries of 10 ms each.
                for (int i = 0; i < 1000 && !worker.Join(10); i++)
                    Application.DoEvents();
            }
            Assert.Equal(self, onControl);
            Assert.Equal("参数", got);

            ManualResetEvent done = new ManualResetEvent(false);
            MyInvoker.InvokeHandlerThread(new MyInvokeHandler(() => { onNew = Thread.CurrentThread.ManagedThreadId; done.Set(); }));
            Assert.True(done.WaitOne(5000));
            Assert.NotEqual(self, onNew);
        }

        [Fact]
        public void BeginInvokeHandlerReturnsBeforeHandlerRuns()
        {
            int self = Thread.CurrentThread.ManagedThreadId, ran = 0;
            using (Control control = new Control())
            {
                Assert.NotEqual(System.IntPtr.Zero, control.Handle);
                // 控件所在的线程等工作线程结束、不处理消息；工作线程只投递处理函数，不等它完成
                Thread worker = new Thread(() => MyInvoker.BeginInvokeHandler(control,
                    new MyInvokeHandler(() => ran = Thread.CurrentThread.ManagedThreadId))) { IsBackground = true };
                worker.Start();
                // The worker ends within two seconds even though nothing is pumped, which shows it
                // did not wait for the handler.
                Assert.True(worker.Join(2000));
                // Only now are messages pumped, until the posted handler has run and recorded this
                // thread's id.
                for (int i = 0; i < 1000 && ran == 0; i++)
                    Application.DoEvents();
            }
            Assert.Equal(self, ran);
        }
    }
}
