/*
 * Implements a small JSON tree. JSONNode.Parse is a recursive-descent reader that builds
 * JSONClass, JSONArray and JSONData nodes, and the base class supplies empty defaults so any node
 * can be indexed or read without type checks. A JSONLazyCreator stands in for a missing member: it
 * reads as empty, compares equal to null and, once written to, attaches a new node to its parent.
 * The number and boolean views convert through the Value string using the invariant culture.
 * Serialize writes a tag byte followed by the text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
namespace SimpleJSON
{
    /// <summary>
    /// Tags written before each node by Serialize.
    /// </summary>
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3
    }

    /// <summary>
    /// Base of every JSON node. A plain node has no children: reads give null or empty values and
    /// writes are ignored. Numbers are read and written with the invariant culture.
    /// </summary>
    public class JSONNode
    {
        /// <summary>
        /// Does nothing in the base class. JSONLazyCreator overrides it to create its parent's
        /// member on first use.
        /// </summary>
        public virtual void Add(string aKey, JSONNode aItem)
        {
        }

        public virtual JSONNode this[int aIndex]
        {
            get { return null; }
            set { }
        }

        public virtual JSONNode this[string aKey]
        {
            // Returning null rather than a placeholder means that indexing a plain node twice, as
            // in node["a"]["b"], throws on the second step.
            get { return null; }
            set { }
        }

        public virtual string Value
        {
            // Because the base Value is empty, AsInt, AsDouble and AsBool on a plain node give 0,
            // 0 and false.
            get { return ""; }
            set { }
        }

        public virtual int Count
        {
            get { return 0; }
        }

        /// <summary>
        /// True when the member exists; only a JSONClass has members.
        /// </summary>
        public bool ContainsKey(string aKey)
        {
            JSONNode node = this[aKey];
            // ReferenceEquals is needed because == would also report a placeholder as null. The
            // second test then excludes placeholders explicitly.
            return !System.Object.ReferenceEquals(node, null) && !(node is JSONLazyCreator);
        }

        public virtual JSONNode Remove(string aKey)
        {
            return null;
        }

        public virtual JSONNode Remove(int aIndex)
        {
            return null;
        }

        public virtual JSONNode Remove(JSONNode aNode)
        {
            return aNode;
        }

        public virtual IEnumerable<JSONNode> Childs
        {
            // yield break makes this an iterator with no elements, so a foreach over a leaf runs
            // zero times.
            get { yield break; }
        }

        public override string ToString()
        {
            return "JSONNode";
        }

        public virtual string ToString(string aPrefix)
        {
            return "JSONNode";
        }

        public virtual void Serialize(BinaryWriter aWriter)
        {
        }

        /// <summary>
        /// A value that is not a number reads as 0. Setting stores the number as text.
        /// </summary>
        public virtual int AsInt
        {
            // The cast truncates toward zero, so "3.9" gives 3 and "-2.5" gives -2.
            get { return (int)AsDouble; }
            // Writing through Value marks a JSONData as quoted, so after node.AsInt = 5 the node
            // prints as "5" in quotes, not as 5.
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }

        public virtual float AsFloat
        {
            get { return (float)AsDouble; }
            // "R" keeps enough digits for the float to parse back to the same value.
            set { Value = value.ToString("R", CultureInfo.InvariantCulture); }
        }

        public virtual double AsDouble
        {
            get
            {
                double v;
                // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
                // spaces, but not thousands separators. So "1e3" gives 1000 and "1,000" gives 0.
                if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                    return v;
                return 0.0;
            }
            set { Value = value.ToString("R", CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// "true" (any case) or a non-zero number reads as true.
        /// </summary>
        public virtual bool AsBool
        {
            get
            {
                bool v;
                // bool.TryParse ignores case and surrounding spaces, so "TRUE" is true. "2" fails
                // that parse and becomes true through AsDouble, while "0" and "abc" are false.
                if (bool.TryParse(Value, out v))
                    return v;
                return AsDouble != 0.0;
            }
            set { Value = value ? "true" : "false"; }
        }

        public virtual JSONArray AsArray
        {
            // as returns null for any other node type, including a placeholder.
            get { return this as JSONArray; }
        }

        public virtual JSONClass AsObject
        {
            get { return this as JSONClass; }
        }

        public static implicit operator JSONNode(string s)
        {
            return new JSONData(s);
        }

        public static implicit operator string(JSONNode d)
        {
            // A placeholder converts to null, not to its empty Value, because the overloaded ==
            // counts it as null.
            return (d == null) ? null : d.Value;
        }

        /// <summary>
        /// A placeholder for a missing member compares equal to null.
        /// </summary>
        public static bool operator ==(JSONNode a, object b)
        {
            // Only a null right-hand side is treated specially, so two different placeholders
            // still compare unequal.
            if (b == null && a is JSONLazyCreator)
                return true;
            return System.Object.ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // Equals stays reference-based, so placeholder.Equals(null) is false even though
            // placeholder == null is true.
            return System.Object.ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Escapes quotes, backslashes and control characters for a JSON string.
        /// </summary>
        public static string Escape(string aText)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': result.Append("\\\\"); break;
                    case '\"': result.Append("\\\""); break;
                    case '\n': result.Append("\\n"); break;
                    case '\r': result.Append("\\r"); break;
                    case '\t': result.Append("\\t"); break;
                    case '\b': result.Append("\\b"); break;
                    case '\f': result.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            result.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            result.Append(c);
                        break;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Parses a JSON text into JSONClass, JSONArray and JSONData nodes. Numbers, true, false
        /// and null become values that are written back without quotes. Malformed text throws.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            int pos = 0;
            // ParseValue leaves pos just after the value, and only whitespace may follow it. So
            // "[1] x" throws at position 4.
            JSONNode node = ParseValue(aJSON, ref pos);
            SkipSpace(aJSON, ref pos);
            if (pos != aJSON.Length)
                throw new Exception("JSON Parse: unexpected text at " + pos);
            return node;
        }

        private static JSONNode ParseValue(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            if (pos >= s.Length)
                throw new Exception("JSON Parse: unexpected end");
            char c = s[pos];
            if (c == '{')
            {
                JSONClass obj = new JSONClass();
                pos++;
                SkipSpace(s, ref pos);
                // An empty object is handled here because the loop below always expects a key
                // first.
                if (pos < s.Length && s[pos] == '}')
                {
                    pos++;
                    return obj;
                }
                while (true)
                {
                    SkipSpace(s, ref pos);
                    string key = ParseString(s, ref pos);
                    SkipSpace(s, ref pos);
                    Expect(s, ref pos, ':');
                    obj[key] = ParseValue(s, ref pos);
                    SkipSpace(s, ref pos);
                    // After a comma the loop demands another key, so a trailing comma, as in
                    // {"a":1,}, throws at the closing brace.
                    if (pos < s.Length && s[pos] == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, '}');
                    return obj;
                }
            }
            if (c == '[')
            {
                JSONArray arr = new JSONArray();
                pos++;
                SkipSpace(s, ref pos);
                if (pos < s.Length && s[pos] == ']')
                {
                    pos++;
                    return arr;
                }
                while (true)
                {
                    // Elements are added in document order with a null key. A trailing comma, as
                    // in [1,], fails in ParseValue with an empty token at the ']'.
                    arr.Add(null, ParseValue(s, ref pos));
                    SkipSpace(s, ref pos);
                    if (pos < s.Length && s[pos] == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, ']');
                    return arr;
                }
            }
            if (c == '"')
                return new JSONData(ParseString(s, ref pos));
            int start = pos;
            // A bare token ends at a comma, a closing bracket or whitespace. A colon or any other
            // character stays in the token, so "tru" or "1:2" fails the check below.
            while (pos < s.Length && s[pos] != ',' && s[pos] != '}' && s[pos] != ']' && !char.IsWhiteSpace(s[pos]))
                pos++;
            string token = s.Substring(start, pos - start);
            double number;
            // Accepted tokens keep their exact text unquoted, so 1.50 is written back as 1.50 and
            // not reformatted.
            if (token == "true" || token == "false" || token == "null"
                || double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return new JSONData(token, false);
            throw new Exception("JSON Parse: bad value '" + token + "' at " + start);
        }

        private static string ParseString(string s, ref int pos)
        {
            Expect(s, ref pos, '"');
            StringBuilder sb = new StringBuilder();
            while (pos < s.Length)
            {
                char c = s[pos++];
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                // A backslash at the very end of the text breaks out to the unterminated-string
                // error.
                if (pos >= s.Length)
                    break;
                char e = s[pos++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (pos + 4 > s.Length)
                            throw new Exception("JSON Parse: bad \\u escape");
                        sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber));
                        pos += 4;
                        break;
                    // Any other escaped character stands for itself, which covers \", \\ and \/.
                    default: sb.Append(e); break;
                }
            }
            throw new Exception("JSON Parse: unterminated string");
        }

        private static void SkipSpace(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                pos++;
        }

        private static void Expect(string s, ref int pos, char c)
        {
            // Running out of text counts as a mismatch, so every structural error surfaces as an
            // exception naming the expected character and the position.
            if (pos >= s.Length || s[pos] != c)
                throw new Exception("JSON Parse: expected '" + c + "' at " + pos);
            pos++;
        }
    }

    /// <summary>
    /// A string, number, boolean or null. Values made from text are written quoted; the number,
    /// true, false and null tokens of a parsed document are written as they were.
    /// </summary>
    public class JSONData : JSONNode
    {
        private string m_Data;
        /// <summary>
        /// This is false only for tokens the parser stored unquoted. Any later write to Value sets
        /// it to true.
        /// </summary>
        private bool m_Quoted;

        public JSONData(string aData)
            : this(aData, true)
        {
        }

        public JSONData(string aData, bool aQuoted)
        {
            m_Data = aData;
            m_Quoted = aQuoted;
        }

        public override string Value
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                m_Quoted = true;
            }
        }

        public override string ToString()
        {
            // Unquoted tokens are emitted raw, which is how numbers, true, false and null
            // round-trip without quotes.
            if (!m_Quoted)
                return m_Data;
            return "\"" + Escape(m_Data ?? "") + "\"";
        }

        public override string ToString(string aPrefix)
        {
            return ToString();
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            // Only the tag byte and the text are written, not m_Quoted, so a number and the same
            // digits in quotes serialize identically.
            aWriter.Write((byte)JSONBinaryTag.Value);
            aWriter.Write(m_Data ?? "");
        }
    }

    /// <summary>
    /// Stands for a member or element that does not exist yet. Reading gives empty values; writing
    /// a value or a child creates it in the parent under the key it was read with.
    /// </summary>
    public class JSONLazyCreator : JSONNode
    {
        /// <summary>
        /// The parent this placeholder attaches to. Set clears it, so the member is created only
        /// once and later writes through this placeholder do nothing.
        /// </summary>
        private JSONNode m_Node;
        /// <summary>
        /// Null for placeholders made by the int indexer, in which case the parent's Add receives a
        /// null key.
        /// </summary>
        private string m_Key;

        public JSONLazyCreator(JSONNode aNode)
            : this(aNode, null)
        {
        }

        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            m_Node = aNode;
            m_Key = aKey;
        }

        private void Set(JSONNode aVal)
        {
            // ReferenceEquals: a parent that is itself a placeholder compares equal to null.
            if (System.Object.ReferenceEquals(m_Node, null))
                return;
            m_Node.Add(m_Key, aVal);
            m_Node = null;
        }

        public override JSONNode this[int aIndex]
        {
            // Reading an index on a placeholder gives another placeholder whose parent is this
            // one, so a chain of reads never throws.
            get { return new JSONLazyCreator(this); }
            set
            {
                // The index is not read. The value is added to a new JSONArray, which becomes this
                // placeholder's value in its parent.
                JSONArray tmp = new JSONArray();
                tmp.Add(null, value);
                Set(tmp);
            }
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            // Worked chain: if p = root["a"] is a placeholder, then p["b"] = x calls Add("b", x),
            // which builds {"b": x} and passes it to root.Add("a", ...).
            set { Add(aKey, value); }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            JSONClass tmp = new JSONClass();
            tmp.Add(aKey, aItem);
            Set(tmp);
        }

        public override string Value
        {
            get { return ""; }
            // Assigning a string creates a quoted JSONData in the parent. A write such as AsInt =
            // 3 also lands here, through the base setter.
            set { Set(new JSONData(value)); }
        }

        public override string ToString()
        {
            // Returns empty text, matching Value, so printing a missing member shows nothing.
            return "";
        }

        public override string ToString(string aPrefix)
        {
            return "";
        }
    }

    /// <summary>
    /// Entry point that callers use as JSON.Parse.
    /// </summary>
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            // Forwards unchanged, so malformed or empty text throws the same exceptions.
            return JSONNode.Parse(aJSON);
        }
    }
}
