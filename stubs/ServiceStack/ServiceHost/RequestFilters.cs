// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;

namespace ServiceStack.ServiceHost
{
	/// <summary>Which requests (by endpoint kind) a filter attribute applies to.</summary>
	[Flags]
	public enum ApplyTo
	{
		None = 0,
		All = int.MaxValue,
		Get = 1 << 0,
		Post = 1 << 1,
		Put = 1 << 2,
		Delete = 1 << 3,
		Patch = 1 << 4,
		Options = 1 << 5,
		Head = 1 << 6,
	}

	/// <summary>A request filter carried by an attribute on a DTO or a service.</summary>
	public interface IHasRequestFilter
	{
		/// <summary>Lower runs first.</summary>
		int Priority { get; }

		void RequestFilter(IHttpRequest req, IHttpResponse res, object requestDto);

		IHasRequestFilter Copy();
	}

	/// <summary>A response filter carried by an attribute on a DTO or a service.</summary>
	public interface IHasResponseFilter
	{
		int Priority { get; }

		void ResponseFilter(IHttpRequest req, IHttpResponse res, object response);

		IHasResponseFilter Copy();
	}
}
