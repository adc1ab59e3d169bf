using System.IO;
using TordeRix.Office;
using Xunit;

namespace TordeRix.Tests
{
    public class MyCsvTests
    {
        [Fact]
        public void SaveThenImportRoundTripsThroughMyFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            MyCsv csv = new MyCsv(path);
            Assert.True(csv.Create());
            Assert.True(csv.CreateHeaders(new string[] { "工号", "姓名" }));
            Assert.True(csv.AppendDataRow(new string[] { "1", "张三" }));
            Assert.True(csv.Save());

            MyCsv loaded = new MyCsv(path);
            Assert.True(loaded.Import());
            Assert.Equal(new string[] { "工号", "姓名" }, loaded.GetRow(-1));
            Assert.Equal("张三", loaded.GetValue(0, 1));
            File.Delete(path);
        }
    }
}
