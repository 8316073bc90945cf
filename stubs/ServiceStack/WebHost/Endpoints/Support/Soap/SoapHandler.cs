// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints.Support (SOAP endpoints), written from the callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.ServiceModel;

namespace ServiceStack.WebHost.Endpoints.Support
{
	/// <summary>
	/// Serves a SOAP message POSTed to the endpoint: the request DTO is the registered request type
	/// named by the first element of the Body (else by the SOAPAction header or the action parameter
	/// of the content type), read with XmlSerializer when the DTO has [XmlSerializerFormat] and with
	/// DataContractSerializer otherwise; it goes through the request filters, the service (runner,
	/// ServiceExceptionHandler) and the response filters, and the answer is written in an envelope of
	/// the request's SOAP version (the handler's version when the envelope does not tell). A
	/// MessageFault answer (or an error) is written as a SOAP fault with the answer's HTTP status.
	/// </summary>
	public abstract class SoapHandler : EndpointHandlerBase
	{
		private static readonly object TypeMapLock = new object();
		private static ServiceController typeMapController;
		private static Dictionary<string, Type> typeMap;
		private static readonly Dictionary<Type, XmlSerializer> XmlSerializers = new Dictionary<Type, XmlSerializer>();

		protected SoapHandler(EnvelopeVersion envelopeVersion)
		{
			SoapVersion = envelopeVersion;
		}

		/// <summary>The SOAP version of the endpoint.</summary>
		public EnvelopeVersion SoapVersion { get; private set; }

		protected abstract Feature SoapFeature { get; }

		public override object CreateRequest(IHttpRequest request, string operationName)
		{
			var message = SoapRequestMessage.Read(request.GetRawBody(), SoapVersion);
			var requestType = ResolveRequestType(message, request);
			return Deserialize(message.Operation, requestType);
		}

		public override object GetResponse(IHttpRequest httpReq, IHttpResponse httpRes, object request)
		{
			return RequestPipeline.ExecuteService(httpReq, httpRes, request);
		}

		public override void ProcessRequest(IHttpRequest httpReq, IHttpResponse httpRes, string operationName)
		{
			var version = SoapVersion;
			if (!EndpointHost.Config.IsFeatureEnabled(SoapFeature))
			{
				new ForbiddenHttpHandler().ProcessRequest(httpReq, httpRes, operationName);
				return;
			}
			if (!string.Equals(httpReq.HttpMethod, HttpMethods.Post, StringComparison.OrdinalIgnoreCase))
			{
				httpRes.StatusCode = (int)HttpStatusCode.MethodNotAllowed;
				httpRes.ContentType = ContentType.PlainText;
				httpRes.Write("SOAP messages are sent with POST.");
				httpRes.Close();
				return;
			}

			SoapRequestMessage message;
			Type requestType;
			object request;
			try
			{
				message = SoapRequestMessage.Read(httpReq.GetRawBody(), version);
				version = message.Version;
				requestType = ResolveRequestType(message, httpReq);
				var wrapper = httpReq as HttpRequestWrapperBase;
				if (wrapper != null)
					wrapper.OperationName = requestType.Name;
				httpReq.ResponseContentType = SoapContentType(version);
				request = Deserialize(message.Operation, requestType);
			}
			catch (Exception ex)
			{
				// No request DTO exists yet, so the host's ServiceExceptionHandler cannot be asked.
				WriteFault(httpRes, version, (int)HttpStatusCode.BadRequest,
					CreateFault(true, ex.Message, ex.GetType().ToString()));
				return;
			}

			object response;
			try
			{
				if (RequestPipeline.ApplyRequestFilters(httpReq, httpRes, request))
					return;
				response = GetResponse(httpReq, httpRes, request);
			}
			catch (Exception ex)
			{
				response = HandleServiceException(httpReq, request, ex);
			}
			if (httpRes.IsClosed)
				return;
			if (RequestPipeline.ApplyResponseFilters(httpReq, httpRes, response))
				return;

			WriteResponse(httpReq, httpRes, version, requestType, response);
		}

		/// <summary>Errors that leave the service runner go to the host's ServiceExceptionHandler as the runner's do.</summary>
		private static object HandleServiceException(IHttpRequest httpReq, object request, Exception ex)
		{
			var appHost = EndpointHost.AppHost;
			if (appHost != null && appHost.ServiceExceptionHandler != null)
			{
				try
				{
					var handled = appHost.ServiceExceptionHandler(httpReq, request, ex);
					if (handled != null)
						return handled is IHttpResult ? handled : new HttpResult(handled) { StatusCode = (HttpStatusCode)ex.ToStatusCode() };
				}
				catch (Exception)
				{
					// A handler that fails itself leaves the original error to be written as a fault.
				}
			}
			return ex;
		}

		public static string SoapContentType(EnvelopeVersion version)
		{
			return version == EnvelopeVersion.Soap12 ? ContentType.Soap12 + ContentType.Utf8Suffix : ContentType.Soap11;
		}

		/// <summary>The request type by the Body element's name, else by the message's action.</summary>
		private static Type ResolveRequestType(SoapRequestMessage message, IHttpRequest httpReq)
		{
			var map = GetTypeMap();
			Type requestType;
			if (map.TryGetValue(message.Operation.Name.LocalName, out requestType))
				return requestType;

			var action = GetAction(httpReq);
			if (!string.IsNullOrEmpty(action))
			{
				var name = action.Substring(action.LastIndexOfAny(new[] { '/', '#', ':' }) + 1);
				if (map.TryGetValue(name, out requestType))
					return requestType;
			}
			throw new ArgumentException("The operation '" + message.Operation.Name.LocalName + "' is not served by this endpoint.");
		}

		/// <summary>SOAP 1.1: the SOAPAction header; SOAP 1.2: the action parameter of the content type.</summary>
		private static string GetAction(IHttpRequest httpReq)
		{
			var action = httpReq.Headers == null ? null : httpReq.Headers["SOAPAction"];
			if (string.IsNullOrEmpty(action) && httpReq.ContentType != null)
			{
				foreach (var part in httpReq.ContentType.Split(';'))
				{
					var pair = part.Split(new[] { '=' }, 2);
					if (pair.Length == 2 && pair[0].Trim().Equals("action", StringComparison.OrdinalIgnoreCase))
						action = pair[1];
				}
			}
			return action == null ? null : action.Trim().Trim('"').TrimEnd('/');
		}

		/// <summary>Request types of the host by class name, XmlRoot element name and DataContract name.</summary>
		private static Dictionary<string, Type> GetTypeMap()
		{
			var controller = EndpointHost.ServiceController;
			lock (TypeMapLock)
			{
				if (typeMap != null && typeMapController == controller)
					return typeMap;
				var map = new Dictionary<string, Type>();
				if (controller != null)
				{
					foreach (var type in controller.RequestTypes)
					{
						map[type.Name] = type;
						var xmlRoot = GetAttribute<XmlRootAttribute>(type);
						if (xmlRoot != null && !string.IsNullOrEmpty(xmlRoot.ElementName) && !map.ContainsKey(xmlRoot.ElementName))
							map[xmlRoot.ElementName] = type;
						var dataContract = GetAttribute<DataContractAttribute>(type);
						if (dataContract != null && !string.IsNullOrEmpty(dataContract.Name) && !map.ContainsKey(dataContract.Name))
							map[dataContract.Name] = type;
					}
				}
				typeMapController = controller;
				typeMap = map;
				return map;
			}
		}

		private static T GetAttribute<T>(Type type) where T : Attribute
		{
			return (T)type.GetCustomAttributes(typeof(T), true).FirstOrDefault();
		}

		private static bool UsesXmlSerializer(Type type)
		{
			return GetAttribute<XmlSerializerFormatAttribute>(type) != null;
		}

		private static XmlSerializer GetXmlSerializer(Type type)
		{
			lock (XmlSerializers)
			{
				XmlSerializer serializer;
				if (!XmlSerializers.TryGetValue(type, out serializer))
					XmlSerializers[type] = serializer = new XmlSerializer(type);
				return serializer;
			}
		}

		/// <summary>The element name and namespace the DTO's serializer expects at its root.</summary>
		private static XName ExpectedRootName(Type type)
		{
			if (UsesXmlSerializer(type))
			{
				var xmlRoot = GetAttribute<XmlRootAttribute>(type);
				var name = xmlRoot != null && !string.IsNullOrEmpty(xmlRoot.ElementName) ? xmlRoot.ElementName : type.Name;
				return XName.Get(name, xmlRoot == null ? string.Empty : xmlRoot.Namespace ?? string.Empty);
			}
			var dataContract = GetAttribute<DataContractAttribute>(type);
			var contractName = dataContract != null && !string.IsNullOrEmpty(dataContract.Name) ? dataContract.Name : type.Name;
			var ns = dataContract != null && dataContract.Namespace != null
				? dataContract.Namespace
				: "http://schemas.datacontract.org/2004/07/" + type.Namespace;
			return XName.Get(contractName, ns);
		}

		/// <summary>
		/// Reads the Body element into the DTO. An element sent under another name (found by its
		/// action) or in another namespace is read as the DTO's own: the element and its children in
		/// the same namespace are moved to the DTO's namespace first.
		/// </summary>
		private static object Deserialize(XElement operation, Type requestType)
		{
			var expected = ExpectedRootName(requestType);
			var element = new XElement(operation);
			var sentNamespace = element.Name.Namespace;
			if (sentNamespace != expected.Namespace)
			{
				foreach (var node in element.DescendantsAndSelf())
				{
					node.Attributes().Where(a => a.IsNamespaceDeclaration && a.Value == sentNamespace.NamespaceName).Remove();
					if (node.Name.Namespace == sentNamespace)
						node.Name = expected.Namespace + node.Name.LocalName;
				}
			}
			element.Name = expected;

			try
			{
				// A text reader, not element.CreateReader(): Mono's XNodeReader cannot read base64 content (byte[] members).
				using (var reader = XmlReader.Create(new StringReader(element.ToString(SaveOptions.DisableFormatting))))
				{
					if (UsesXmlSerializer(requestType))
						return GetXmlSerializer(requestType).Deserialize(reader);
					return new DataContractSerializer(requestType).ReadObject(reader);
				}
			}
			catch (Exception ex)
			{
				var detail = ex.InnerException != null ? ex.Message + " " + ex.InnerException.Message : ex.Message;
				throw new SerializationException("Could not read the SOAP body into " + requestType.Name + ": " + detail, ex);
			}
		}

		private static void WriteResponse(IHttpRequest httpReq, IHttpResponse httpRes, EnvelopeVersion version, Type requestType, object response)
		{
			var status = (int)HttpStatusCode.OK;
			var body = response;
			var httpResult = response as IHttpResult;
			if (httpResult != null)
			{
				status = (int)httpResult.StatusCode;
				foreach (var header in httpResult.Headers)
					httpRes.AddHeader(header.Key, header.Value);
				body = httpResult.Response;
			}

			var fault = body as MessageFault;
			var exception = body as Exception;
			if (exception != null)
			{
				status = exception.ToStatusCode();
				fault = CreateFault(status < 500, exception.Message, exception.GetType().ToString());
			}
			var errorResponse = body as ErrorResponse;
			if (errorResponse != null && fault == null)
			{
				var message = errorResponse.ResponseStatus == null ? "Error" : errorResponse.ResponseStatus.Message ?? errorResponse.ResponseStatus.ErrorCode;
				fault = CreateFault(status < 500, message, errorResponse.ResponseStatus == null ? null : errorResponse.ResponseStatus.ErrorCode);
			}
			if (fault != null)
			{
				WriteFault(httpRes, version, status >= 400 ? status : (int)HttpStatusCode.InternalServerError, fault);
				return;
			}

			WriteEnvelope(httpRes, version, status, writer =>
			{
				if (body == null)
				{
					// No answer: an empty {Operation}Response element in the request's namespace.
					writer.WriteStartElement(requestType.Name + "Response", ExpectedRootName(requestType).NamespaceName);
					writer.WriteEndElement();
				}
				else if (UsesXmlSerializer(body.GetType()) || GetAttribute<DataContractAttribute>(body.GetType()) == null && GetAttribute<XmlRootAttribute>(body.GetType()) != null)
				{
					GetXmlSerializer(body.GetType()).Serialize(writer, body);
				}
				else
				{
					new DataContractSerializer(body.GetType()).WriteObject(writer, body);
				}
			});
		}

		/// <summary>A fault with the predefined Client (Sender) or Server (Receiver) code.</summary>
		private static MessageFault CreateFault(bool isClientFault, string reason, string action)
		{
			return MessageFault.CreateFault(
				new FaultCode(isClientFault ? "Client" : "Server"),
				new FaultReason(new FaultReasonText(reason ?? "Error", System.Globalization.CultureInfo.InvariantCulture)),
				null, null, action ?? string.Empty, string.Empty);
		}

		/// <summary>
		/// Writes the fault as the SOAP version lays it out: 1.1 faultcode (s:Client / s:Server),
		/// faultstring, faultactor, detail; 1.2 Code/Value (s:Sender / s:Receiver), Reason/Text, Node,
		/// Role, Detail. The detail is the fault's own serialized detail object.
		/// </summary>
		private static void WriteFault(IHttpResponse httpRes, EnvelopeVersion version, int status, MessageFault fault)
		{
			var is12 = version == EnvelopeVersion.Soap12;
			var envelopeNs = is12 ? SoapRequestMessage.Soap12Namespace : SoapRequestMessage.Soap11Namespace;
			WriteEnvelope(httpRes, version, status, writer =>
			{
				var reason = fault.Reason == null ? null : fault.Reason.Translations.FirstOrDefault();
				writer.WriteStartElement("s", "Fault", envelopeNs);
				if (is12)
				{
					writer.WriteStartElement("s", "Code", envelopeNs);
					WriteFaultCode(writer, fault.Code, envelopeNs, true);
					writer.WriteEndElement();
					writer.WriteStartElement("s", "Reason", envelopeNs);
					writer.WriteStartElement("s", "Text", envelopeNs);
					writer.WriteAttributeString("xml", "lang", null, reason == null ? string.Empty : reason.XmlLang);
					writer.WriteString(reason == null ? "Error" : reason.Text);
					writer.WriteEndElement();
					writer.WriteEndElement();
					if (!string.IsNullOrEmpty(fault.Node))
						writer.WriteElementString("s", "Node", envelopeNs, fault.Node);
					if (!string.IsNullOrEmpty(fault.Actor))
						writer.WriteElementString("s", "Role", envelopeNs, fault.Actor);
				}
				else
				{
					writer.WriteStartElement("faultcode", string.Empty);
					writer.WriteString(FaultCodeQName(writer, fault.Code, envelopeNs, false));
					writer.WriteEndElement();
					writer.WriteStartElement("faultstring", string.Empty);
					writer.WriteAttributeString("xml", "lang", null, reason == null ? string.Empty : reason.XmlLang);
					writer.WriteString(reason == null ? "Error" : reason.Text);
					writer.WriteEndElement();
					if (!string.IsNullOrEmpty(fault.Actor))
						writer.WriteElementString("faultactor", string.Empty, fault.Actor);
				}
				var detail = ReadDetail(fault);
				if (detail.Count > 0)
				{
					if (is12)
						writer.WriteStartElement("s", "Detail", envelopeNs);
					else
						writer.WriteStartElement("detail", string.Empty);
					foreach (var element in detail)
						element.WriteTo(writer);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			});
		}

		/// <summary>The elements of the fault's detail (none when the fault has no detail object).</summary>
		private static List<XElement> ReadDetail(MessageFault fault)
		{
			var detail = new List<XElement>();
			if (!fault.HasDetail)
				return detail;
			try
			{
				using (var reader = fault.GetReaderAtDetailContents())
				{
					reader.MoveToContent();
					while (!reader.EOF && reader.NodeType != XmlNodeType.EndElement)
					{
						if (reader.NodeType == XmlNodeType.Element)
							detail.Add((XElement)XNode.ReadFrom(reader));
						else
							reader.Read();
					}
				}
			}
			catch (InvalidOperationException)
			{
				// A fault made without a detail object reports HasDetail on some runtimes.
			}
			return detail;
		}

		/// <summary>SOAP 1.2 Code: Value and the Subcode chain.</summary>
		private static void WriteFaultCode(XmlWriter writer, FaultCode code, string envelopeNs, bool is12)
		{
			writer.WriteStartElement("s", "Value", envelopeNs);
			writer.WriteString(FaultCodeQName(writer, code, envelopeNs, is12));
			writer.WriteEndElement();
			if (code.SubCode != null)
			{
				writer.WriteStartElement("s", "Subcode", envelopeNs);
				WriteFaultCode(writer, code.SubCode, envelopeNs, is12);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// The code as a qualified name: a code without a namespace (or in the envelope's) is a
		/// predefined one, Client/Sender and Server/Receiver named as the version names them.
		/// </summary>
		private static string FaultCodeQName(XmlWriter writer, FaultCode code, string envelopeNs, bool is12)
		{
			var name = code == null ? "Server" : code.Name;
			var ns = code == null ? string.Empty : code.Namespace ?? string.Empty;
			if (ns.Length == 0 || ns == envelopeNs)
			{
				if (name == "Client" || name == "Sender")
					name = is12 ? "Sender" : "Client";
				else if (name == "Server" || name == "Receiver")
					name = is12 ? "Receiver" : "Server";
				return "s:" + name;
			}
			var prefix = writer.LookupPrefix(ns);
			if (string.IsNullOrEmpty(prefix))
			{
				prefix = "fc";
				writer.WriteAttributeString("xmlns", prefix, null, ns);
			}
			return prefix + ":" + name;
		}

		private static void WriteEnvelope(IHttpResponse httpRes, EnvelopeVersion version, int status, Action<XmlWriter> writeBody)
		{
			var envelopeNs = version == EnvelopeVersion.Soap12 ? SoapRequestMessage.Soap12Namespace : SoapRequestMessage.Soap11Namespace;
			byte[] bytes;
			using (var stream = new MemoryStream())
			{
				var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false };
				using (var writer = XmlWriter.Create(stream, settings))
				{
					writer.WriteStartDocument();
					writer.WriteStartElement("s", "Envelope", envelopeNs);
					writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
					writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
					writer.WriteStartElement("s", "Body", envelopeNs);
					writeBody(writer);
					writer.WriteEndElement();
					writer.WriteEndElement();
					writer.WriteEndDocument();
				}
				bytes = stream.ToArray();
			}

			httpRes.StatusCode = status;
			httpRes.ContentType = SoapContentType(version);
			httpRes.SetContentLength(bytes.Length);
			httpRes.OutputStream.Write(bytes, 0, bytes.Length);
			httpRes.Close();
		}
	}

	/// <summary>A SOAP 1.1 or 1.2 envelope as read from the request: its version and the first element of its Body.</summary>
	public class SoapRequestMessage
	{
		public const string Soap11Namespace = "http://schemas.xmlsoap.org/soap/envelope/";
		public const string Soap12Namespace = "http://www.w3.org/2003/05/soap-envelope";

		public EnvelopeVersion Version { get; private set; }

		public XElement Operation { get; private set; }

		/// <summary>Parses the envelope (no DTDs); a version the envelope does not name is the endpoint's.</summary>
		public static SoapRequestMessage Read(string xml, EnvelopeVersion endpointVersion)
		{
			if (string.IsNullOrWhiteSpace(xml))
				throw new ArgumentException("The request has no SOAP envelope.");
			XDocument document;
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			using (var reader = XmlReader.Create(new StringReader(xml), settings))
				document = XDocument.Load(reader);

			var envelope = document.Root;
			if (envelope == null || envelope.Name.LocalName != "Envelope")
				throw new ArgumentException("The request is not a SOAP envelope.");
			var ns = envelope.Name.Namespace.NamespaceName;
			var version = ns == Soap11Namespace ? EnvelopeVersion.Soap11 : ns == Soap12Namespace ? EnvelopeVersion.Soap12 : endpointVersion;
			var body = envelope.Elements().FirstOrDefault(x => x.Name.LocalName == "Body");
			var operation = body == null ? null : body.Elements().FirstOrDefault();
			if (operation == null)
				throw new ArgumentException("The SOAP Body names no operation.");
			return new SoapRequestMessage { Version = version, Operation = operation };
		}
	}
}
