using System.IO;
using System.Text;
using TordeRix.Office;
using Xunit;

namespace TordeRix.Tests
{
    public class OfficeTests
    {
        [Fact]
        public void CsvSavesImportsAndExports()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv"), copy = path + ".copy.csv";
            MyCsv csv = new MyCsv(path);
            Assert.True(csv.Create());
            Assert.True(csv.CreateHeaders(new[] { "工号", "姓名" }));
            Assert.True(csv.AppendDataRow(new[] { "1", "张三", "多余" }));
            Assert.True(csv.InsertDataRow(0, new[] { "0" }));
            Assert.True(csv.AppendDataCol("部门", new[] { "研发" }));
            Assert.Equal(new[] { "研发", "" }, csv.GetCol("部门"));
            Assert.True(csv.Save());

            MyCsv loaded = new MyCsv(path);
            Assert.True(loaded.Import());
            Assert.Equal(new[] { "工号", "姓名", "部门" }, loaded.GetRow(-1));
            Assert.Equal(new[] { "0", "", "研发" }, loaded.GetRow(0));
            Assert.Equal("张三", loaded.GetValue(1, 1));
            Assert.True(loaded.DeleteDataRow(0));
            Assert.True(loaded.Export(copy));
            Assert.Equal("工号,姓名,部门\r\n1,张三,\r\n", File.ReadAllText(copy, Encoding.Default));
            File.Delete(path);
            File.Delete(copy);
        }

        [Fact]
        public void CsvRefusesOutOfRangeAndEmptyInput()
        {
            MyCsv csv = new MyCsv(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv"));
            Assert.False(csv.Import());
            Assert.False(csv.CreateHeaders(new string[0]));
            Assert.True(csv.CreateHeaders(new[] { "工号" }));
            Assert.False(csv.AppendDataRow(new string[0]));
            Assert.False(csv.InsertDataRow(1, new[] { "1" }));
            Assert.False(csv.Export(csv.GetHead(0)));
            Assert.Null(csv.GetValue(0, 0));
            Assert.Null(csv.GetCol("无"));
        }
    }
}
