// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;

namespace ServiceStack.ServiceHost
{
	/// <summary>Formats and features a host can enable.</summary>
	[Flags]
	public enum Feature : int
	{
		None = 0,
		All = int.MaxValue,
		Soap = Soap11 | Soap12,
		Metadata = 1 << 0,
		PredefinedRoutes = 1 << 1,
		RequestInfo = 1 << 2,
		Json = 1 << 3,
		Xml = 1 << 4,
		Jsv = 1 << 5,
		Soap11 = 1 << 6,
		Soap12 = 1 << 7,
		Csv = 1 << 8,
		Html = 1 << 9,
		CustomFormat = 1 << 10,
		Markdown = 1 << 11,
		Razor = 1 << 12,
		ProtoBuf = 1 << 13,
	}

	/// <summary>Properties of an endpoint (network, security, verb) that metadata visibility is checked against.</summary>
	[Flags]
	public enum EndpointAttributes : long
	{
		None = 0,
		Localhost = 1 << 0,
		LocalSubnet = 1 << 1,
		External = 1 << 2,
		Secure = 1 << 3,
		InSecure = 1 << 4,
		HttpHead = 1 << 5,
		HttpGet = 1 << 6,
		HttpPost = 1 << 7,
		HttpPut = 1 << 8,
		HttpDelete = 1 << 9,
		HttpPatch = 1 << 10,
		HttpOptions = 1 << 11,
		HttpOther = 1 << 12,
	}
}
