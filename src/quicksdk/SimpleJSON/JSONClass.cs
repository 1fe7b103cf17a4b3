/*
 * Provides the two container node types of the SimpleJSON tree. One is an ordered array backed by
 * a list, and the other is an object backed by a string-keyed dictionary. Both answer reads of
 * missing entries with a JSONLazyCreator instead of failing, and writes through the indexers grow
 * the container rather than throw. Each renders itself as JSON text, either compactly or indented
 * by a prefix that grows three spaces per nesting level. Each also writes a tagged binary form in
 * which the container's count comes before its children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace SimpleJSON
{
    /// <summary>
    /// Holds child nodes in insertion order. Keys passed to Add or to the string indexer are
    /// ignored, so the array stays a plain sequence.
    /// </summary>
    public class JSONArray :JSONNode, System.Collections.IEnumerable
    {	
        private List<JSONNode> m_List = new List<JSONNode>();
        public JSONArray()
        {
        }
		
		public override JSONNode this[int aIndex] 
		{ 
			get 
			{
				// An out-of-range read yields a lazy creator bound to this array, so a chained
				// read such as a[5]["x"] does not throw.
				if (aIndex < 0 || aIndex >= m_List.Count)
					return new JSONLazyCreator(this);
				return m_List[aIndex]; 
			}
			set
			{
				// Any out-of-range index, negative or too large, appends instead of failing: on a
				// two-item list, a[-1] = n and a[99] = n both put n at index 2.
				if (aIndex < 0 || aIndex >= m_List.Count)
					m_List.Add(value);
				else
					m_List[aIndex] = value; 
			}
		}
		public override JSONNode this[string aKey] 
		{ 
			// Arrays have no keys, so every string read returns a fresh lazy creator and every
			// string write appends.
			get{ return new JSONLazyCreator(this); }
			set{ m_List.Add(value); }
		}
		
		public override int Count
		{
        	get { return m_List.Count; }
		}

        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }
        public override JSONNode Remove(int aIndex)
        {
            // Returns null for an invalid index rather than throwing; otherwise it hands back the
            // node it removed.
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }
        public override JSONNode Remove(JSONNode aNode)
        {
            // Returns aNode whether or not it was in the list.
            m_List.Remove(aNode);
            return aNode;
        }

        public override IEnumerable<JSONNode> Childs
        { 
            get
            {
                foreach (JSONNode N in m_List)
                    yield return N;
            }
        }
        public System.Collections.IEnumerator  GetEnumerator()
        {
            foreach (JSONNode N in m_List)
                yield return N;
        }

        public override string ToString()
        {
            string tmp = "[ ";
            foreach (JSONNode N in m_List)
            {
                // Length 2 is just the opening bracket and space, so a separator is written only
                // once an item has been added.
                if (tmp.Length > 2)
                    tmp += ", ";
                tmp += N.ToString();
            }
            tmp += " ]";
            return tmp;
        }
        public override string ToString(string aPrefix)
        {
            string tmp = "[ ";
            foreach (JSONNode N in m_List)
            {
                // The opening is two characters and each item adds at least a newline and indent,
                // so a length past 3 means an earlier item exists.
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + aPrefix + "   ";
                tmp += N.ToString(aPrefix + "   ");
            }
            tmp += "\n" + aPrefix + "]";
            return tmp;
        }

        /// <summary>
        /// Writes the Array tag byte, then the count as a four-byte Int32, then each child in order
        /// through its own Serialize.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].Serialize(aWriter);
            }
        }
    }
    /// <summary>
    /// String-keyed object node. The dictionary's enumeration order drives positional access, text
    /// output and serialization alike.
    /// </summary>
    public class JSONClass : JSONNode, IEnumerable
    {
        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
        public JSONClass()
        {
        }

        public override JSONNode this[string aKey]
        {
            get
            {
                // A missing key returns a lazy creator given this object and the key, rather than
                // null.
                if (m_Dict.ContainsKey(aKey))
                    return m_Dict[aKey];
                else
                    return new JSONLazyCreator(this, aKey);
            }
            set
            {
                // Assignment overwrites an existing key or adds a new one, so a duplicate key
                // never throws here.
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = value;
                else
                    m_Dict.Add(aKey, value);
            }
        }
        public override JSONNode this[int aIndex]
        {
            get
            {
                // Positional reads and writes walk the dictionary with ElementAt, so each costs
                // time in proportion to the index. An out-of-range read gives null, an
                // out-of-range write does nothing, and a positional write never adds a key.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return null;
                return m_Dict.ElementAt(aIndex).Value;
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return;
                string key = m_Dict.ElementAt(aIndex).Key;
                m_Dict[key] = value;
            }
        }
        public override int Count
        {
            get { return m_Dict.Count; }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            // A null or empty key is replaced by a new GUID string, so unnamed items are still
            // stored under a unique key.
            if (!string.IsNullOrEmpty(aKey))
            {
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = aItem;
                else
                    m_Dict.Add(aKey, aItem);
            }
            else
                m_Dict.Add(Guid.NewGuid().ToString(), aItem);
        }

        public override JSONNode Remove(string aKey)
        {
            if (!m_Dict.ContainsKey(aKey))
                return null;
            JSONNode tmp = m_Dict[aKey];
            m_Dict.Remove(aKey);
            return tmp;
        }
        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_Dict.Count)
                return null;
            var item = m_Dict.ElementAt(aIndex);
            m_Dict.Remove(item.Key);
            return item.Value;
        }
        public override JSONNode Remove(JSONNode aNode)
        {
            try
            {
                // First throws when no value matches, and the catch turns that into a null return.
                // Only the first matching entry in enumeration order is removed.
                var item = m_Dict.Where(k => k.Value == aNode).First();
                m_Dict.Remove(item.Key);
                return aNode;
            }
            catch
            {
                return null;
            }
        }

        public override IEnumerable<JSONNode> Childs
        {
            get
            {
                foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                    yield return N.Value;
            }
        }
        /// <summary>
        /// Unlike Childs, this enumeration yields KeyValuePair entries, not bare nodes.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                yield return N;
        }

        public override string ToString()
        {
            string tmp = "{";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                // The opening is a single brace, and the first entry pushes the length past 2, so
                // a separator appears only before the second and later entries.
                if (tmp.Length > 2)
                    tmp += ", ";
                tmp += "\"" + JSONNode.Escape(N.Key) + "\":" + N.Value.ToString();
            }
            tmp += "}";
            return tmp;
        }
        public override string ToString(string aPrefix)
        {
            string tmp = "{ ";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + aPrefix + "   ";
                tmp += "\"" + JSONNode.Escape(N.Key) + "\" : " + N.Value.ToString(aPrefix + "   ");
            }
            tmp += "\n" + aPrefix + "}";
            return tmp;
        }

        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            // Writes the Class tag and the Int32 count, then for each key its length-prefixed
            // string followed by its value's own serialization.
            aWriter.Write((byte)JSONBinaryTag.Class);
            aWriter.Write(m_Dict.Count);
            foreach (string K in m_Dict.Keys)
            {
                aWriter.Write(K);
                m_Dict[K].Serialize(aWriter);
            }
        }
    }

}
