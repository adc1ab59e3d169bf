using System;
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
            Assert.Equal("{ \"ip\" : \"127.0.0.1\", \"port\" : 9090, \"rate\" : 0.500000, \"on\" : true, \"mask\" : null, ids : [ 1, a ] }",
                device.ToString());
            Assert.Equal(9090L, ((ValueInt64)device["port"]).real);
        }

        [Fact]
        public void CreateValuePicksTypeAndScalarsPrintUnnamed()
        {
            Assert.Equal(ValueType.int64Value, Value.TypeOf(Value.CreateValue("n", 1)));
            Assert.Equal(ValueType.doubleValue, Value.TypeOf(Value.CreateValue("n", 1.0)));
            Assert.Equal(ValueType.unknownValue, Value.TypeOf(Value.CreateValue("n", DateTime.Now)));
            Assert.Equal("True", Value.CreateValue("", true).ToString());
            Assert.Equal("null", Value.CreateValue("", null).ToString());
            Assert.Equal("{ }", new ValueObject().ToString());
            Assert.Equal("list : [ ]", Value.CreateValue("list", new int[0]).ToString());

            ValueDouble d = (ValueDouble)Value.CreateValue("", 2.5);
            d.SetDecimal(1);
            Assert.Equal("2.5", d.ToString());
        }
    }
}
