using TordeRix.String;
using Xunit;

namespace TordeRix.Tests
{
    public class StringTests
    {
        [Fact]
        public void StringHelpersConvertSplitAndJoin()
        {
            Assert.Equal("FE80:0000:0000:0000:0000:0000:0000:0001", MyString.NormalizeIPv6("fe80::1"));
            Assert.Equal("1:2:3:4:5:6:7:8", MyString.NormalizeIPv6("1:2:3:4:5:6:7:8"));
            Assert.Equal("0000:0000:0000:0000:0000:0000:0000:0000", MyString.NormalizeIPv6("::"));
            Assert.Equal("", MyString.NormalizeIPv6("1::2::3"));
            Assert.Equal("", MyString.NormalizeIPv6("1:2:3"));

            Assert.Equal(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }, MyString.AnalyzeMac("00:1A:2B:3C:4D:5E"));
            Assert.Null(MyString.AnalyzeMac("00:1A:2B"));
            Assert.Equal(new byte[] { 0x0A, 0xBC }, "ABC".HexStringToByteArray());
            Assert.Equal("0ABC", new byte[] { 0x0A, 0xBC }.ByteArrayToHexString());

            Assert.Equal(new[] { "a", "", "b" }, MyString.Split("a,,b", ','));
            Assert.Equal(new[] { "a", "b" }, MyString.SplitWithoutEmptyString("a\r\n\r\nb", '\r', '\n'));
            Assert.Equal(new[] { "a", "b" }, MyString.Split("a::b", "::"));
            Assert.Null(MyString.Split("", ','));
            Assert.Equal("a,b", MyString.Join(new[] { "a", "b" }, ','));
            Assert.Null(MyString.Join(new string[0], ","));
            Assert.Null(MyString.Join(new[] { "a" }, null));
        }
    }
}
