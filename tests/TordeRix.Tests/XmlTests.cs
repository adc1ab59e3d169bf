using System.IO;
using TordeRix.Xml;
using Xunit;

namespace TordeRix.Tests
{
    public class XmlTests
    {
        [Fact]
        public void XmlStaticAndInstanceReadAndWrite()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            Assert.True(MyXml.CreateXmlDocument(path, "config"));
            Assert.True(MyXml.AppendSingleXmlNode(path, "config/net/ip"));
            Assert.True(MyXml.AppendXmlNode(path, 0, "config/net", "port"));
            Assert.True(MyXml.WriteXmlNodeInnerText(path, "config/net/ip", "127.0.0.1"));
            Assert.True(MyXml.WriteXmNodeAttributeValue(path, "config/net", "name", "eth0"));
            Assert.Equal("127.0.0.1", MyXml.GetXmlNodeInnerText(path, "config/net/ip"));
            Assert.Equal("eth0", MyXml.GetXmlNodeAttributeValue(path, "config/net", "name"));
            Assert.Equal(2, MyXml.GetXmlNodeList(path, "config/net/*").Count);

            MyXml xml = new MyXml(path);
            Assert.True(xml.Open());
            Assert.Equal("127.0.0.1", xml.GetNodeInnerText("config/net/ip"));
            Assert.True(xml.WriteNodexInnerText("config/net/port", "8080"));
            Assert.True(xml.WriteXmNodeAttributeValue("config/net", "name", "eth1"));
            Assert.Equal("eth1", xml.GetXmlNodeAttributeValue("config/net", "name"));
            Assert.Equal("8080", MyXml.GetXmlNodeInnerText(path, "config/net/port"));
            File.Delete(path);
        }

        [Fact]
        public void XmlMissingNodesAndFiles()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            Assert.False(new MyXml(path).Open());
            Assert.Null(MyXml.GetXmlNodeInnerText(path, "config"));
            Assert.True(MyXml.CreateXmlDocument(path, "config"));
            MyXml xml = new MyXml(path);
            Assert.True(xml.Open("<config><net name=\"eth0\"/></config>"));
            Assert.Null(xml.GetNodeInnerText("config/none"));
            Assert.Equal("", xml.GetXmlNodeAttributeValue("config/none", "name"));
            Assert.Null(xml.GetXmlNodeAttributeValue("config/net", "none"));
            Assert.False(xml.WriteNodexInnerText("config/net", "x", 1));
            Assert.False(MyXml.AppendSingleXmlNode(path, "root/net"));
            Assert.False(MyXml.AppendXmlNode(path, 1, "config", "net"));
            File.Delete(path);
        }
    }
}
