/*
 * Runs a set of delegates on a background thread for one Device. Handlers are combined with
 * AddHandler and RemoveHandler before Start. Start stops any earlier thread, then runs every
 * combined handler in turn on a new thread with the given argument. Stop ends that thread.
 */
using TordeRix.Delegate;
using System.Threading;

namespace MINENEX.Tools.NetParamsModify
{
    public class DeviceThread
    {
        private Device _device;
        private Thread _thread;
        private MyParamInvokeHandler _thread_handler;

        public DeviceThread()
        {
        }

        public DeviceThread(Device device)
            : this()
        {
            _device = device;
        }

        public Device _Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public void AddHandler(MyParamInvokeHandler handler)
        {
            if (handler == null)
            {
                return;
            }
            _thread_handler += handler;
        }

        public void RemoveHandler(MyParamInvokeHandler handler)
        {
            if (handler == null)
            {
                return;
            }
            _thread_handler -= handler;
        }

        public void ClearHandler()
        {
            if (_thread_handler != null)
            {
                _thread_handler = null;
            }
        }

        /// <summary>
        /// Does nothing when no handler is registered, and then also leaves any running thread
        /// alone. Because the thread is a background thread, it does not keep the process alive on
        /// exit.
        /// </summary>
        public void Start(object obj)
        {
            if (_thread_handler == null)
            {
                return;
            }
            Stop();

            _thread = new Thread(_thread_handler.Invoke);
            _thread.IsBackground = true;
            _thread.Start(obj);
        }

        /// <summary>
        /// Gives the thread 100 ms to finish and aborts it if it has not stopped, ignoring any
        /// exception from that. The reference is always cleared, so a later Start begins fresh.
        /// </summary>
        public void Stop()
        {
            if (_thread == null)
            {
                return;
            }

            try
            {
                Thread.Sleep(100);
                if (_thread.ThreadState != System.Threading.ThreadState.Stopped)
                {
                    _thread.Abort();
                }
            }
            catch
            {
            }
            finally
            {
                _thread = null;
            }
        }
    }
}
