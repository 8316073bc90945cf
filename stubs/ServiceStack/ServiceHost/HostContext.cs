// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace ServiceStack.ServiceHost
{
	/// <summary>
	/// Per-request item bag: HttpContext.Current.Items under ASP.NET, else a thread-local bag that the
	/// HttpListener hosts clear when the request ends. Request-scoped container instances live here.
	/// </summary>
	public class HostContext
	{
		public static readonly HostContext Instance = new HostContext();

		private const string AspNetItemsKey = "__ss_hostcontext_items";

		[ThreadStatic]
		private static IDictionary<string, object> items;

		/// <summary>Items of the current request; created on first use.</summary>
		public IDictionary<string, object> Items
		{
			get
			{
				var httpContext = HttpContext.Current;
				if (httpContext != null)
				{
					var aspItems = httpContext.Items[AspNetItemsKey] as IDictionary<string, object>;
					if (aspItems == null)
						httpContext.Items[AspNetItemsKey] = aspItems = new Dictionary<string, object>();
					return aspItems;
				}
				return items ?? (items = new Dictionary<string, object>());
			}
			set
			{
				var httpContext = HttpContext.Current;
				if (httpContext != null)
					httpContext.Items[AspNetItemsKey] = value;
				else
					items = value;
			}
		}

		/// <summary>Disposes the disposable items of the request and clears the bag, and the thread's own bag too: a
		/// listener host may fill that one before the request's HttpContext is set.</summary>
		public void EndRequest()
		{
			var current = Items;
			var values = new List<object>(current.Values);
			current.Clear();
			if (items != null && !ReferenceEquals(items, current))
			{
				values.AddRange(items.Values);
				items.Clear();
			}
			foreach (var value in values)
			{
				var disposable = value as IDisposable;
				if (disposable == null)
					continue;
				try
				{
					disposable.Dispose();
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
