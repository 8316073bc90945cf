/*
 * Dictionary that writes itself to XML through IXmlSerializable, storing each entry as item, key
 * and value elements. Each key and value is serialized by an XmlSerializer built for its type.
 * ReadXml expects exactly the layout that WriteXml emits, so the two must change together.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace zenriVia.Application
{
	[XmlRoot("dictionary")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{

		// Methods
		public SerializableDictionary()
		{
		}

		public SerializableDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary)
		{
		}

		public XmlSchema GetSchema()
		{
			XmlSchema value = null;
			return value;
		}

		public void ReadXml(XmlReader reader)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(TValue));
			// Read before moving, because afterwards the reader no longer describes the wrapper;
			// an empty wrapper yields no entries.
			bool isEmptyElement = reader.IsEmptyElement;
			reader.Read();
			if (!isEmptyElement)
			{
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.ReadStartElement("item");
					reader.ReadStartElement("key");
					TKey key = (TKey)xmlSerializer.Deserialize(reader);
					reader.ReadEndElement();
					reader.ReadStartElement("value");
					TValue value = (TValue)xmlSerializer2.Deserialize(reader);
					reader.ReadEndElement();
					// Dictionary.Add throws on a duplicate key, so a repeated key in the XML
					// aborts the read.
					Add(key, value);
					reader.ReadEndElement();
					reader.MoveToContent();
				}
				reader.ReadEndElement();
			}
		}

		/// <summary>
		/// Writes only the entries; the enclosing element comes from the caller, such as
		/// XmlSerializer using the dictionary root name.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(TValue));
			Dictionary<TKey, TValue>.KeyCollection keyCollection = this.Keys;
			foreach (TKey key in keyCollection)
			{
				writer.WriteStartElement("item");
				writer.WriteStartElement("key");
				xmlSerializer.Serialize(writer, key);
				writer.WriteEndElement();
				writer.WriteStartElement("value");
				TValue value = this[key];
				xmlSerializer2.Serialize(writer, value);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
		}
	}
}
