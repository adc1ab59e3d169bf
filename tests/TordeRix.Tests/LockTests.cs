using System.Threading;
using TordeRix.Lock;
using Xunit;

namespace TordeRix.Tests
{
    public class LockTests
    {
        [Fact]
        public void LockKeepsSecondThreadOutUntilUnlock()
        {
            ManualResetEvent entered = new ManualResetEvent(false);
            MyLock.Lock("设备锁");
            Thread other = new Thread(() => { MyLock.Lock("设备锁"); entered.Set(); MyLock.UnLock("设备锁"); });
            other.Start();
            Assert.False(entered.WaitOne(300));
            MyLock.UnLock("设备锁");
            Assert.True(entered.WaitOne(5000));
            other.Join();
        }

        [Fact]
        public void MutexTimesOutAndRefusesForeignRelease()
        {
            MyMutex mutex = new MyMutex("超时锁");
            Assert.True(mutex.Wait(100));
            bool gotIt = true, released = true;
            Thread other = new Thread(() => { gotIt = new MyMutex("超时锁").Wait(50); released = mutex.Release(); });
            other.Start();
            other.Join();
            Assert.False(gotIt);
            Assert.False(released);
            Assert.True(mutex.Release());
            MyLock.UnLock("未知的锁");
        }
    }
}
