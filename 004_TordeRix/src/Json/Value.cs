using System;

namespace TordeRix.Json
{
    /// <summary>
    /// Base of the printable value model. Subclasses fix their own type in their constructor, and
    /// ToString renders the value, prefixed with "\"name\" : " when a name is set.
    /// </summary>
    public abstract class Value
    {
        public Value()
        {
            type = ValueType.unknownValue;
            name = "";
            value = null;
            index_of_parent = -1;
            len_of_jsonstring = 0;
        }

        public virtual ValueType type { get; set; }
        public virtual string name { get; set; }
        public virtual object value { get; set; }
        public virtual int index_of_parent { get; set; }
        public virtual int len_of_jsonstring { get; set; }

        /// <summary>
        /// Wraps a CLR object in the matching Value subclass and gives it the name. A null object
        /// becomes ValueNull. Int32 and Int64 both become ValueInt64, and float and double both
        /// become ValueDouble. Any Array becomes ValueArray, and anything else becomes
        /// ValueUnKnown.
        /// </summary>
        public static Value CreateValue(string name, object obj)
        {
            if (null == obj)
            {
                ValueNull valuenull = new ValueNull();
                valuenull.name = name;
                valuenull.value = null;
                return valuenull;
            }

            // An existing Value is not copied: it is renamed in place and returned, so every
            // holder of that instance sees the new name.
            if (obj is Value)
            {
                Value val = obj as Value;
                val.name = name;
                return val;
            }
            else if (obj is Int32)
            {
                ValueInt64 valueint64 = new ValueInt64();
                valueint64.name = name;
                valueint64.value = obj;
                return valueint64;
            }
            else if (obj is Int64)
            {
                ValueInt64 valueint64 = new ValueInt64();
                valueint64.name = name;
                valueint64.value = obj;
                return valueint64;
            }
            else if (obj is float)
            {
                ValueDouble valuedouble = new ValueDouble();
                valuedouble.name = name;
                valuedouble.value = obj;
                return valuedouble;
            }
            else if (obj is double)
            {
                ValueDouble valuedouble = new ValueDouble();
                valuedouble.name = name;
                valuedouble.value = obj;
                return valuedouble;
            }
            else if (obj is string)
            {
                ValueString valuestring = new ValueString();
                valuestring.name = name;
                valuestring.value = obj;
                return valuestring;
            }
            else if (obj is bool)
            {
                ValueBoolean valueboolean = new ValueBoolean();
                valueboolean.name = name;
                valueboolean.value = obj;
                return valueboolean;
            }
            else if (obj is System.Array)
            {
                ValueArray valuearray = new ValueArray();
                valuearray.name = name;
                valuearray.value = obj;
                return valuearray;
            }
            else
            {
                ValueUnKnown valueunknown = new ValueUnKnown();
                valueunknown.name = name;
                valueunknown.value = obj;
                return valueunknown;
            }
        }

        /// <summary>
        /// Maps by runtime class, not by the stored type property, so a type changed through equal
        /// or Clear is not reflected here. A null argument and ValueUnKnown both give unknownValue.
        /// </summary>
        public static ValueType TypeOf(Value obj)
        {
            if (null == obj)
            {
                return ValueType.unknownValue;
            }

            if (obj is ValueNull)
            {
                return ValueType.nullValue;
            }
            else if (obj is ValueObject)
            {
                return ValueType.objectValue;
            }
            else if (obj is ValueInt64)
            {
                return ValueType.int64Value;
            }
            else if (obj is ValueDouble)
            {
                return ValueType.doubleValue;
            }
            else if (obj is ValueString)
            {
                return ValueType.stringValue;
            }
            else if (obj is ValueBoolean)
            {
                return ValueType.booleanValue;
            }
            else if (obj is ValueArray)
            {
                return ValueType.arrayValue;
            }

            return ValueType.unknownValue;
        }

        /// <summary>
        /// Copies name, value and type onto this instance but keeps its class. A ValueInt64 can end
        /// up holding another kind of value, and then its real getter and ToString work on that
        /// value.
        /// </summary>
        public virtual Value equal(Value other)
        {
            name = other.name;
            value = other.value;
            type = other.type;
            return this;
        }

        /// <summary>
        /// Wraps the object using this instance's current name, so equal(Value) copies the same
        /// name back.
        /// </summary>
        public virtual Value equal(object other)
        {
            Value val = Value.CreateValue(name, other);
            return equal(val);
        }

        /// <summary>
        /// Leaves the class unchanged. A cleared value prints as null, and a cleared ValueObject
        /// drops its members.
        /// </summary>
        public virtual void Clear()
        {
            value = null;
            type = ValueType.nullValue;
        }

        /// <summary>
        /// Escapes text for printing inside JSON quotes: quote and backslash get a backslash, and
        /// control characters become \uXXXX.
        /// </summary>
        protected static string Escape(string text)
        {
            System.Text.StringBuilder escaped = new System.Text.StringBuilder();
            foreach (char c in text)
            {
                if ('"' == c || '\\' == c)
                {
                    escaped.Append('\\').Append(c);
                }
                else if (' ' > c)
                {
                    escaped.AppendFormat("\\u{0:x4}", (int)c);
                }
                else
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        public override string ToString()
        {
            return "";
        }
    }

    public class ValueUnKnown : Value
    {
        public ValueUnKnown()
        {
            type = ValueType.unknownValue;
        }

        public override string ToString()
        {
            return "";
        }
    }

    public class ValueNull : Value
    {
        public ValueNull()
        {
            type = ValueType.nullValue;
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(name))
            {
                return "null";
            }
            return string.Format("\"{0}\" : null", Escape(name));
        }
    }

    public class ValueInt64 : Value
    {
        public ValueInt64()
        {
            type = ValueType.int64Value;
        }

        /// <summary>
        /// Convert.ToInt64 widens the stored Int32 or Int64, so both kinds read back as long.
        /// </summary>
        public long real { get { return System.Convert.ToInt64(value); } }

        public override string ToString()
        {
            // A value emptied by Clear prints as null.
            if (string.IsNullOrEmpty(name))
            {
                return (value ?? "null").ToString();
            }
            return string.Format("\"{0}\" : {1}", Escape(name), value ?? "null");
        }
    }

    public class ValueDouble : Value
    {
        /// <summary>
        /// Count of decimals and the matching format string. The defaults are 6 places, "0.000000".
        /// </summary>
        UInt32 count = 6;
        string formatStirng = "0.000000";

        public ValueDouble()
        {
            type = ValueType.doubleValue;
        }

        public double real { get { return System.Convert.ToDouble(value); } }

        /// <summary>
        /// Caps the number of places at 12 and rebuilds the format. For example, cnt 3 gives
        /// "0.000" and 2.5 prints as "2.500". cnt 20 gives 12 zeros. cnt 0 gives "0.", which rounds
        /// to a whole number.
        /// </summary>
        public void SetDecimal(UInt32 cnt)
        {
            if (12 < cnt)
            {
                count = 12;
            }
            else
            {
                count = cnt;
            }

            formatStirng = "0.";
            for (int i = 0; i < count; ++i)
            {
                formatStirng += "0";
            }
        }

        public override string ToString()
        {
            // Printed with the invariant culture, so the decimal point is always '.'. A value emptied
            // by Clear prints as null.
            string text = null == value ? "null" : real.ToString(formatStirng, System.Globalization.CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(name))
            {
                return text;
            }
            return string.Format("\"{0}\" : {1}", Escape(name), text);
        }
    }

    public class ValueString : Value
    {
        public ValueString()
        {
            type = ValueType.stringValue;
        }

        public string real { get { return (string)value; } }

        public override string ToString()
        {
            // Quoted and escaped with or without a name. A value emptied by Clear prints as null.
            string text = null == value ? "null" : "\"" + Escape(real) + "\"";
            if (string.IsNullOrEmpty(name))
            {
                return text;
            }
            return string.Format("\"{0}\" : {1}", Escape(name), text);
        }
    }

    public class ValueBoolean : Value
    {
        public ValueBoolean()
        {
            type = ValueType.booleanValue;
        }

        /// <summary>
        /// Throws if the stored value is not a boxed bool.
        /// </summary>
        public bool real { get { return (bool)value; } }

        public override string ToString()
        {
            // Prints JSON true/false, with or without a name. A value emptied by Clear prints as null.
            string text = (value ?? "null").ToString().ToLower();
            if (string.IsNullOrEmpty(name))
            {
                return text;
            }
            return string.Format("\"{0}\" : {1}", Escape(name), text);
        }
    }

    public class ValueArray : Value
    {
        public ValueArray()
        {
            type = ValueType.arrayValue;
        }

        /// <summary>
        /// Throws InvalidCastException if value is not an Array, and size then fails with
        /// NullReferenceException when value is null.
        /// </summary>
        public Array real { get { return (Array)value; } }

        public int size { get { return real.Length; } }

        /// <summary>
        /// Read-only access by position. An out-of-range index returns null instead of throwing.
        /// </summary>
        public object this[int index]
        {
            get
            {
                if (0 > index || size <= index)
                {
                    return null;
                }
                return real.GetValue(index);
            }
        }

        /// <summary>
        /// Prints elements comma-separated inside "[ ]". Non-Value elements print as the Value that
        /// CreateValue makes of them, so null, strings, booleans and doubles print as JSON; kinds it
        /// does not know print through their own ToString. Named arrays print the name in quotes.
        /// </summary>
        public override string ToString()
        {
            // A value emptied by Clear prints as null.
            if (null == value)
            {
                return new ValueNull() { name = name }.ToString();
            }

            if (0 == size)
            {
                if (string.IsNullOrEmpty(name))
                {
                    return "[ ]";
                }
                return "\"" + Escape(name) + "\" : [ ]";
            }

            string content = "";
            if (string.IsNullOrEmpty(name))
            {
                content = string.Format("[ ", name);
            }
            else
            {
                content = "\"" + Escape(name) + "\" : [ ";
            }
            foreach (var obj in real)
            {
                if (obj is Value)
                {
                    content += ((Value)obj).ToString();
                }
                else
                {
                    Value element = Value.CreateValue("", obj);
                    content += element is ValueUnKnown ? obj.ToString() : element.ToString();
                }
                content += ", ";
            }
            // Removes only the trailing ", " separator. An element whose text itself ends in
            // commas or spaces also loses those characters.
            content = content.TrimEnd(' ').TrimEnd(',');
            content += " ]";
            return content;
        }
    }

    /// <summary>
    /// Ordered list of named members. Names are unique, because setting an existing name overwrites
    /// that member in place.
    /// </summary>
    public class ValueObject : Value
    {
        private System.Collections.Generic.List<Value> subValues;

        public ValueObject()
        {
            type = ValueType.objectValue;
            subValues = new System.Collections.Generic.List<Value>();
        }

        /// <summary>
        /// The getter returns the object itself. The setter does not replace anything: it adds or
        /// updates the member named by the assigned Value. null, as set by Clear, removes all
        /// members, and other non-Value assignments are ignored.
        /// </summary>
        public override object value
        {
            get
            {
                return this;
            }
            set
            {
                if (value is Value)
                {
                    Value val = value as Value;
                    SetValue(val.name, val);
                }
                else if (null == value && null != subValues)
                {
                    // The base constructor also sets null, before the member list exists.
                    subValues.Clear();
                }
            }
        }

        public Value this[string name]
        {
            get
            {
                return GetValue(name);
            }
            set
            {
                SetValue(name, value);
            }
        }

        public ValueObject real { get { return this; } }

        public int size { get { return this.subValues.Count; } }

        /// <summary>
        /// Linear search. Returns the first member with that name, or null.
        /// </summary>
        private Value GetValue(string valuename)
        {
            foreach (Value val in this.subValues)
            {
                if (valuename == val.name)
                {
                    return val;
                }
            }
            return null;
        }

        /// <summary>
        /// The given instance itself is stored, renamed to valuename. A new name adds it at the end,
        /// and an existing name puts it in place of the stored member, so the member keeps its key
        /// and takes the class of the new value.
        /// </summary>
        private void SetValue(string valuename, Value value)
        {
            Value val = GetValue(valuename);
            value.name = valuename;
            if (null == val)
            {
                this.subValues.Add(value);
                return;
            }
            this.subValues[this.subValues.IndexOf(val)] = value;
        }

        /// <summary>
        /// Members are printed in insertion order. The object's own name is printed in quotes, like
        /// member names.
        /// </summary>
        public override string ToString()
        {
            if (0 == size)
            {
                if (string.IsNullOrEmpty(name))
                {
                    return "{ }";
                }
                return "\"" + Escape(name) + "\" : { }";
            }

            string content = "";
            if (string.IsNullOrEmpty(name))
            {
                content = "{ ";
            }
            else
            {
                content = "\"" + Escape(name) + "\" : { ";
            }
            foreach (Value val in this.subValues)
            {
                content += val.ToString();
                content += ", ";
            }
            content = content.TrimEnd(' ').TrimEnd(',');
            content += " }";
            return content;
        }
    }
}
