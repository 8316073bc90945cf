// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceModel.Support, written from the callers.
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace ServiceStack.ServiceModel.Support
{
	/// <summary>An XmlObjectSerializer (as WCF messages and faults take) that writes with XmlSerializer.</summary>
	public sealed class XmlSerializerWrapper : XmlObjectSerializer
	{
		private readonly XmlSerializer serializer;
		private readonly string name;
		private readonly string ns;

		public XmlSerializerWrapper(Type type)
			: this(type, null, null)
		{
		}

		public XmlSerializerWrapper(Type type, string name, string ns)
		{
			// The ns argument never reaches the XmlSerializer in this stub, so written XML keeps
			// the type's own namespace. ServiceStack's wrapper builds the serializer with that
			// default namespace.
			serializer = new XmlSerializer(type);
			this.name = string.IsNullOrEmpty(name) ? type.Name : name;
			this.ns = ns ?? string.Empty;
		}

		public override bool IsStartObject(XmlDictionaryReader reader)
		{
			return reader.IsStartElement(name, ns);
		}

		public override object ReadObject(XmlDictionaryReader reader, bool verifyObjectName)
		{
			return serializer.Deserialize(reader);
		}

		public override void WriteObject(XmlDictionaryWriter writer, object graph)
		{
			serializer.Serialize(writer, graph);
		}

		public override void WriteStartObject(XmlDictionaryWriter writer, object graph)
		{
			throw new NotSupportedException("The whole object is written by WriteObject.");
		}

		public override void WriteObjectContent(XmlDictionaryWriter writer, object graph)
		{
			throw new NotSupportedException("The whole object is written by WriteObject.");
		}

		public override void WriteEndObject(XmlDictionaryWriter writer)
		{
			throw new NotSupportedException("The whole object is written by WriteObject.");
		}
	}
}
