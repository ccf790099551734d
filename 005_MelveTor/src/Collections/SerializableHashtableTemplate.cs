/*
 * Uses the same XML list-of-nodes scheme as the untyped table, but each Node's value is typed T,
 * so values serialize as T. A typed indexer casts stored values back to T on read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MelveTor.Tools;

namespace MelveTor.Collections { 
    [Serializable]
    public class SerializableHashtableTemplate<T> : Hashtable, IXmlSerializable {
        public SerializableHashtableTemplate()
        {
        }

        public SerializableHashtableTemplate(IDictionary d)
            : base(d)
        {
        }

        protected SerializableHashtableTemplate(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Hides the base indexer. A stored value that is not a T throws InvalidCastException, and
        /// for a value-type T a missing key also throws, because the base returns null.
        /// </summary>
        public T this[object key]
        {
            get { return (T)base[key]; }
            set { base[key] = value; }
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer valueSerializer = new XmlSerializer(typeof (List<Node>));
            List<Node> list = new List<Node>();

            foreach (object key in this.Keys)
            {
                // Here this[key] is the typed indexer above, so every value must be a T or writing
                // stops with an exception.
                list.Add(new Node(key.ToType<string>(), this[key]));
            }
            valueSerializer.Serialize(writer, list);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer valueSerializer = new XmlSerializer(typeof (List<Node>));
            reader.Read();

            List<Node> list = valueSerializer.Deserialize(reader) as List<Node>;
            if (list == null)
                return;

            Node node;
            for (int x = 0; x < list.Count; x++)
            {
                node = list[x];
                // Calls Hashtable.Add, which throws if the key already exists. Keys are stored as
                // strings, whatever type they had before writing.
                Add(node.key, node.val); 
            }

            reader.Read();
        }

        [Serializable]
        public class Node
        {
            public Node() { }
            public Node(string k, T v)
            {
                key = k;
                val = v;
            }
            public string key;
            public T val;
        }
    }
}
