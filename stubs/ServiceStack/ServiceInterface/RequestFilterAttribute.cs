// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using System;
using ServiceStack.ServiceHost;

namespace ServiceStack.ServiceInterface
{
	/// <summary>Base of attributes that run before the service, for the verbs in ApplyTo.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
	public abstract class RequestFilterAttribute : Attribute, IHasRequestFilter
	{
		public int Priority { get; set; }

		public ApplyTo ApplyTo { get; set; }

		protected RequestFilterAttribute()
		{
			ApplyTo = ApplyTo.All;
		}

		protected RequestFilterAttribute(ApplyTo applyTo)
		{
			ApplyTo = applyTo;
		}

		public void RequestFilter(IHttpRequest req, IHttpResponse res, object requestDto)
		{
			var httpMethod = req == null ? null : req.HttpMethod;
			if (!AppliesTo(httpMethod))
				return;

			Execute(req, res, requestDto);
		}

		private bool AppliesTo(string httpMethod)
		{
			if (ApplyTo == ApplyTo.All || string.IsNullOrEmpty(httpMethod))
				return true;

			ApplyTo verb;
			return Enum.TryParse(httpMethod, true, out verb) && (ApplyTo & verb) == verb;
		}

		public IHasRequestFilter Copy()
		{
			return (IHasRequestFilter)MemberwiseClone();
		}

		/// <summary>The filter itself: may write to and close the response to end the request.</summary>
		public abstract void Execute(IHttpRequest req, IHttpResponse res, object requestDto);
	}
}
