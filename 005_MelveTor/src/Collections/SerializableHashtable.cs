/*
 * Lets a Hashtable be written and read by XmlSerializer by carrying its entries as a list of
 * key/value Node objects. WriteXml flattens every entry into that list, and ReadXml deserializes
 * such a list and adds each pair. Keys come back as strings, so a key 5 returns as "5".
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections;
using System.Runtime.Serialization;
using MelveTor.Tools;

namespace MelveTor.Collections {
    [Serializable]
    public class SerializableHashtable : Hashtable, IXmlSerializable {
        public SerializableHashtable()
        {
        }

        protected SerializableHashtable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer valueSerializer = new XmlSerializer(typeof (List<Node>));
            List<Node> list = new List<Node>();

            foreach (object key in this.Keys)
            {
                list.Add( new Node(key.ToString(), this[key]));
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
            // Steps past the start of this table's own element, so the serializer is positioned on
            // the list element.
            reader.Read();

            List<Node> list = valueSerializer.Deserialize(reader) as List<Node>;
            if (list == null)
                return;

            Node node;
            for (int x = 0; x < list.Count; x++)
            { 
                node = list[x];
                // Hashtable.Add throws on a key that is already present, including one added
                // before ReadXml was called.
                Add(node.key, node.val); 
            }

            reader.Read();
        }

        [Serializable]
        public class Node
        {
            public Node() { }
            public Node(string k, object v)
            {
                key = k;
                val = v;
            }
            public string key;
            public object val;
        }

    }
}
