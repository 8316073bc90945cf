// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ServiceStack.Text
{
	/// <summary>Plain HTTP calls by URL.</summary>
	public static class WebRequestExtensions
	{
		/// <summary>POSTs the value as JSON and returns the answer's body; HTTP errors throw WebException.</summary>
		public static string PostJsonToUrl(this string url, object data, Action<HttpWebRequest> requestFilter = null, Action<HttpWebResponse> responseFilter = null)
		{
			var webRequest = (HttpWebRequest)WebRequest.Create(url);
			webRequest.Method = "POST";
			webRequest.ContentType = "application/json";
			webRequest.Accept = "application/json";
			if (requestFilter != null)
				requestFilter(webRequest);

			var body = data == null ? string.Empty : (data as string ?? JsonSerializer.SerializeToString(data, data.GetType()));
			var bytes = new UTF8Encoding(false).GetBytes(body);
			webRequest.ContentLength = bytes.Length;
			using (var requestStream = webRequest.GetRequestStream())
			{
				requestStream.Write(bytes, 0, bytes.Length);
			}

			using (var webResponse = (HttpWebResponse)webRequest.GetResponse())
			{
				if (responseFilter != null)
					responseFilter(webResponse);
				using (var reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
				{
					return reader.ReadToEnd();
				}
			}
		}

		/// <summary>The HTTP status of the failed call; null when the exception carries no HTTP answer.</summary>
		public static HttpStatusCode? GetStatus(this WebException webException)
		{
			var response = webException.Response as HttpWebResponse;
			return response == null ? (HttpStatusCode?)null : response.StatusCode;
		}

		/// <summary>The body text of the failed call's answer; null when there is none.</summary>
		public static string GetResponseBody(this WebException webException)
		{
			if (webException.Response == null)
				return null;
			using (var stream = webException.Response.GetResponseStream())
			{
				if (stream == null)
					return null;
				using (var reader = new StreamReader(stream, Encoding.UTF8))
				{
					return reader.ReadToEnd();
				}
			}
		}
	}
}
