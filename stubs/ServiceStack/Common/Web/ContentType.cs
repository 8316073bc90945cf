// Stands in for ServiceStack v3 (not served): ServiceStack.Common.Web, written from the callers.
namespace ServiceStack.Common.Web
{
	/// <summary>Content types of the formats the hosts speak.</summary>
	public static class ContentType
	{
		public const string Utf8Suffix = "; charset=utf-8";
		public const string Html = "text/html";
		public const string Json = "application/json";
		public const string Jsv = "application/jsv";
		public const string Xml = "application/xml";
		public const string Csv = "text/csv";
		public const string PlainText = "text/plain";
		public const string FormUrlEncoded = "application/x-www-form-urlencoded";
		public const string MultiPartFormData = "multipart/form-data";
		public const string Soap11 = "text/xml; charset=utf-8";
		public const string Soap12 = "application/soap+xml";
		public const string Binary = "application/octet-stream";
	}
}
