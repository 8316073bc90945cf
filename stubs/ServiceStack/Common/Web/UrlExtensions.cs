// Stands in for ServiceStack v3 (not served): ServiceStack.Common.Web, written from the callers.
using System;

namespace ServiceStack.Common.Web
{
	/// <summary>URL helpers.</summary>
	public static class UrlExtensions
	{
		/// <summary>Adds "key=value" to the URL's #fragment (e.g. "/login#s=-1", or "#a=1&amp;s=-1" when one exists).</summary>
		public static string AddHashParam(this string url, string key, object val)
		{
			if (url == null)
				url = string.Empty;
			var value = Uri.EscapeDataString(val == null ? string.Empty : val.ToString());
			var separator = url.IndexOf('#') >= 0 ? "&" : "#";
			return url + separator + key + "=" + value;
		}
	}
}
