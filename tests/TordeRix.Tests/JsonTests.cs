using System;
using System.Globalization;
using ValueType = TordeRix.Json.ValueType;
using TordeRix.Json;
using Xunit;

namespace TordeRix.Tests
{
    public class JsonTests
    {
        [Fact]
        public void ValuesPrintAsText()
        {
            ValueObject device = new ValueObject();
            device["ip"] = Value.CreateValue("", "127.0.0.1");
            device["port"] = Value.CreateValue("", 8080);
            device["rate"] = Value.CreateValue("", 0.5f);
            device["on"] = Value.CreateValue("", true);
            device["mask"] = Value.CreateValue("", null);
            device["ids"] = Value.CreateValue("", new object[] { 1, Value.CreateValue("", "a") });
            device["port"] = Value.CreateValue("port", 9090L);
            Assert.Equal("{ \"ip\" : \"127.0.0.1\", \"port\" : 9090, \"rate\" : 0.500000, \"on\" : true, \"mask\" : null, \"ids\" : [ 1, \"a\" ] }",
                device.ToString());
            Assert.Equal(9090L, ((ValueInt64)device["port"]).real);
        }

        [Fact]
        public void ReassignedMemberKeepsItsKeyAndTakesTheNewKind()
        {
            ValueObject device = new ValueObject();
            device["port"] = Value.CreateValue("", 8080);
            device["port"] = Value.CreateValue("http", "tcp");
            Assert.Equal("{ \"port\" : \"tcp\" }", device.ToString());
            Assert.Equal("tcp", ((ValueString)device["port"]).real);
        }

        [Fact]
        public void NestedNamesTextAndDoublesPrintAsJson()
        {
            ValueObject net = new ValueObject();
            net["rate"] = Value.CreateValue("", 0.5);
            ValueObject device = new ValueObject();
            device["net"] = net;
            device["name"] = Value.CreateValue("", "a \"b\" c:\\d");
            device["flags"] = Value.CreateValue("", new object[] { true, Value.CreateValue("", false), null });
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("{ \"net\" : { \"rate\" : 0.500000 }, \"name\" : \"a \\\"b\\\" c:\\\\d\", \"flags\" : [ true, false, null ] }",
                    device.ToString());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ClearedValuesPrintAsNullAndClearedObjectsEmpty()
        {
            ValueObject device = new ValueObject();
            device["port"] = Value.CreateValue("", 8080);
            device["on"] = Value.CreateValue("", true);
            device["ids"] = Value.CreateValue("", new[] { 1 });
            device["port"].Clear();
            device["on"].Clear();
            device["ids"].Clear();
            Assert.Equal("{ \"port\" : null, \"on\" : null, \"ids\" : null }", device.ToString());
            device.Clear();
            Assert.Equal("{ }", device.ToString());
        }

        [Fact]
        public void CreateValuePicksTypeAndScalarsPrintUnnamed()
        {
            Assert.Equal(ValueType.int64Value, Value.TypeOf(Value.CreateValue("n", 1)));
            Assert.Equal(ValueType.doubleValue, Value.TypeOf(Value.CreateValue("n", 1.0)));
            Assert.Equal(ValueType.unknownValue, Value.TypeOf(Value.CreateValue("n", DateTime.Now)));
            Assert.Equal("true", Value.CreateValue("", true).ToString());
            Assert.Equal("null", Value.CreateValue("", null).ToString());
            Assert.Equal("{ }", new ValueObject().ToString());
            Assert.Equal("\"list\" : [ ]", Value.CreateValue("list", new int[0]).ToString());

            ValueDouble d = (ValueDouble)Value.CreateValue("", 2.5);
            d.SetDecimal(1);
            Assert.Equal("2.5", d.ToString());
        }
    }
}
