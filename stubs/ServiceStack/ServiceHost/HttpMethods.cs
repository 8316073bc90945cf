// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
namespace ServiceStack.ServiceHost
{
	/// <summary>HTTP verb names as used in [Route] verbs.</summary>
	public static class HttpMethods
	{
		public const string Get = "GET";
		public const string Put = "PUT";
		public const string Post = "POST";
		public const string Delete = "DELETE";
		public const string Options = "OPTIONS";
		public const string Head = "HEAD";
		public const string Patch = "PATCH";

		public const string GET = Get;
		public const string PUT = Put;
		public const string POST = Post;
		public const string DELETE = Delete;
		public const string OPTIONS = Options;
		public const string HEAD = Head;
		public const string PATCH = Patch;
	}

	/// <summary>HTTP verb names (upper-case member names).</summary>
	public static class Verbs
	{
		public const string GET = HttpMethods.Get;
		public const string PUT = HttpMethods.Put;
		public const string POST = HttpMethods.Post;
		public const string DELETE = HttpMethods.Delete;
		public const string PATCH = HttpMethods.Patch;
		public const string OPTIONS = HttpMethods.Options;
	}

	/// <summary>HTTP verb names used by the public API DTOs.</summary>
	public static class ApiVerb
	{
		public const string Get = HttpMethods.Get;
		public const string Put = HttpMethods.Put;
		public const string Post = HttpMethods.Post;
		public const string Delete = HttpMethods.Delete;
		public const string Patch = HttpMethods.Patch;
	}
}
