/*
 * Wraps a named System.Threading.Mutex so waits and release report failure as false instead of
 * throwing. A name shared with another process opens the same OS mutex.
 */
using System.Threading;

namespace TordeRix.Lock
{
    public sealed class MyMutex
    {
        //-----------------------Fields----------------------
        private string _name;
        private Mutex _mutex;
        //--------------------Constructors-------------------
        public MyMutex(string name, bool isowner = false)
        {
            _name = name;
            // isowner true asks for initial ownership by the constructing thread; with false the
            // caller must Wait before Release.
            _mutex = new Mutex(isowner, name);
        }
        //----------------------Properties-------------------
        public string Name { get { return this._name; } }
        public Microsoft.Win32.SafeHandles.SafeWaitHandle SafeWaitHandle { get { return this._mutex.SafeWaitHandle; } }
        //----------------------Methods----------------------
        public bool Wait()
        {
            try
            {
                // Blocks with no timeout; the same thread must later call Release, since a mutex
                // is owned by a thread.
                return this._mutex.WaitOne();
            }
            catch
            {
                return false;
            }
        }

        public bool Wait(int millionseconds)
        {
            try
            {
                return this._mutex.WaitOne(millionseconds);
            }
            catch
            {
                return false;
            }
        }

        public bool Wait(int millionseconds, bool exitContext)
        {
            try
            {
                return this._mutex.WaitOne(millionseconds, exitContext);
            }
            catch
            {
                return false;
            }
        }

        public bool Release()
        {
            try
            {
                // ReleaseMutex throws when the calling thread does not own the mutex, which
                // becomes false here.
                this._mutex.ReleaseMutex();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
