using TordeRix.Registry;
using Xunit;

namespace TordeRix.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void RegistryCreatesChecksReadsSetsAndDeletes()
        {
            const string root = "HKEY_CURRENT_USER", key = @"Software\TordeRixTests";
            string full = root + "\\" + key;
            Assert.True(MyRegistry.CreateRegistryKey(root, key + @"\子项"));
            Assert.True(MyRegistry.CheckRegisterKeyExist(root, key + @"\子项"));
            Assert.True(MyRegistry.CreateRegistryKeyValue(root, key, "端口", 8080));
            Assert.True(MyRegistry.CheckRegisterKeyValue(root, key, "端口", "8080"));
            MyRegistry.SetValue(full, "地址", "127.0.0.1");
            Assert.Equal("127.0.0.1", MyRegistry.GetValue(full, "地址", null));
            Assert.Equal("无", MyRegistry.GetValue(full, "缺少", "无"));
            Assert.True(MyRegistry.DeleteRegistryChildValue(full, "地址"));
            Assert.False(MyRegistry.DeleteRegistryChildValue(full, "地址"));

            Assert.True(MyRegistry.DeleteRegistryKey(full));
            Assert.False(MyRegistry.CheckRegisterKeyExist(full));
            Assert.True(MyRegistry.DeleteRegistryKey(full));
        }

        [Fact]
        public void RootNamesMustBeExact()
        {
            Assert.True(MyRegistry.IsRootKey("HKEY_CURRENT_USER"));
            Assert.False(MyRegistry.IsRootKey("HKCU"));
            Assert.Same(MyRegistry.CurrentUser, MyRegistry.GetKey("HKEY_CURRENT_USER"));
            Assert.Null(MyRegistry.GetKey(@"hkey_current_user\Software"));
            Assert.False(MyRegistry.CreateRegistryKey("HKCU", "Software"));
            Assert.False(MyRegistry.DeleteRegistryKey("HKEY_CURRENT_USER"));
        }
    }
}
