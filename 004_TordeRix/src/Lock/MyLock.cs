namespace TordeRix.Lock
{
    /// <summary>
    /// Process-local map from lock names to named OS mutexes. The map itself is read and written
    /// under its own lock, so several threads may use new names at once.
    /// </summary>
    public static class MyLock
    {
        //-----------------------Fields----------------------
        private static System.Collections.Generic.Dictionary<string, MyMutex> mutexDic =
          new System.Collections.Generic.Dictionary<string, MyMutex>();
        //----------------------Methods----------------------
        public static void Lock(string lockname)
        {
            MyMutex mxt = null;
            // Creates the mutex lazily on first use of the name. A missing or null entry is
            // replaced.
            lock (mutexDic)
            {
                if (!mutexDic.TryGetValue(lockname, out mxt) || null == mxt)
                {
                    mxt = mutexDic[lockname] = new MyMutex(lockname, false);
                }
            }
            mxt.Wait();
        }

        /// <summary>
        /// Unknown names are ignored and do not throw.
        /// </summary>
        public static void UnLock(string lockname)
        {
            MyMutex mxt = null;
            lock (mutexDic)
            {
                if (!mutexDic.TryGetValue(lockname, out mxt) || null == mxt)
                {
                    return;
                }
            }
            mxt.Release();
        }
    }
}
