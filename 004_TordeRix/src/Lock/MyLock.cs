namespace TordeRix.Lock
{
    /// <summary>
    /// Process-local map from lock names to named OS mutexes. The map has no synchronization of its
    /// own, so concurrent first use of a name from several threads can race.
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
            if (!mutexDic.TryGetValue(lockname, out mxt) || null == mxt)
            {
                mutexDic[lockname] = new MyMutex(lockname, false);
            }
            mutexDic[lockname].Wait();
        }

        /// <summary>
        /// Unknown names are ignored and do not throw.
        /// </summary>
        public static void UnLock(string lockname)
        {
            MyMutex mxt = null;
            if (!mutexDic.TryGetValue(lockname, out mxt) || null == mxt)
            {
                return;
            }
            mutexDic[lockname].Release();
        }
    }
}
