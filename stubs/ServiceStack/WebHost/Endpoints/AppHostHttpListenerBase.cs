// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints, written from the callers.
using System;
using System.Net;
using System.Reflection;
using System.Threading;
using ServiceStack.Logging;
using ServiceStack.WebHost.Endpoints.Support;

namespace ServiceStack.WebHost.Endpoints
{
	/// <summary>
	/// Self-hosted host on an HttpListener: Init, then Start("http://host:port/path/"); each request
	/// goes through ProcessRequest(HttpListenerContext) on a pool thread.
	/// </summary>
	public abstract class AppHostHttpListenerBase : ServiceStackHost
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(AppHostHttpListenerBase));

		private HttpListener listener;
		private Thread listenThread;
		private string basePath = "/";

		protected AppHostHttpListenerBase(string serviceName, params Assembly[] assembliesWithServices)
			: base(serviceName, assembliesWithServices)
		{
		}

		public bool IsStarted
		{
			get { return listener != null && listener.IsListening; }
		}

		/// <summary>Starts listening on the prefix (a trailing '/' is added when missing).</summary>
		public virtual void Start(string urlBase)
		{
			if (!IsInitialized)
				Init();
			if (string.IsNullOrEmpty(urlBase))
				throw new ArgumentNullException("urlBase");
			if (!urlBase.EndsWith("/"))
				urlBase += "/";

			var hostAndPath = urlBase.Substring(urlBase.IndexOf("://", StringComparison.Ordinal) + 3);
			var slash = hostAndPath.IndexOf('/');
			basePath = slash < 0 ? "/" : hostAndPath.Substring(slash);

			if (System.Web.HttpRuntime.AppDomainAppVirtualPath == null)
			{
				AppDomain.CurrentDomain.SetData(".appVPath", "/");
				AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
			}
			listener = new HttpListener();
			listener.Prefixes.Add(urlBase);
			listener.Start();
			listenThread = new Thread(Listen) { IsBackground = true, Name = "HttpListener " + urlBase };
			listenThread.Start();
		}

		private void Listen()
		{
			var current = listener;
			while (current != null && current.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = current.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				catch (InvalidOperationException)
				{
					return;
				}
				OnContextReceived(context);
			}
		}

		/// <summary>Serves the request (the long-running host queues it on the thread pool).</summary>
		protected virtual void OnContextReceived(HttpListenerContext context)
		{
			ProcessRequestSafely(context);
		}

		protected void ProcessRequestSafely(HttpListenerContext context)
		{
			try
			{
				ProcessRequest(context);
			}
			catch (Exception ex)
			{
				Log.Error("Error serving " + context.Request.RawUrl, ex);
				try
				{
					context.Response.StatusCode = 500;
					context.Response.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>Serves one request; hosts override it to prepare per-request state (HostContext items) first.</summary>
		protected virtual void ProcessRequest(HttpListenerContext context)
		{
			var httpContext = new System.Web.HttpContext(new HttpListenerWorkerRequest(context.Request));
			System.Web.HttpContext.Current = httpContext;
			try
			{
				var req = new HttpListenerRequestWrapper(context.Request, GetPathInfo(context.Request.Url.AbsolutePath));
				var res = new HttpListenerResponseWrapper(context.Response);
				RequestPipeline.Run(req, res, () => RequestPipeline.ProcessRequest(req, res));
			}
			finally
			{
				foreach (var disposable in System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<IDisposable>(httpContext.Items.Values)))
					disposable.Dispose();
				System.Web.HttpContext.Current = null;
			}
		}

		/// <summary>The path below the listener's prefix and below Config.ServiceStackHandlerFactoryPath.</summary>
		protected string GetPathInfo(string absolutePath)
		{
			var path = Uri.UnescapeDataString(absolutePath ?? "/");
			if (basePath.Length > 1 && path.StartsWith(basePath.TrimEnd('/'), StringComparison.OrdinalIgnoreCase))
				path = path.Substring(basePath.TrimEnd('/').Length);
			if (!path.StartsWith("/"))
				path = "/" + path;
			return AppHostBase.StripHandlerPath(path);
		}

		public virtual void Stop()
		{
			var current = listener;
			listener = null;
			if (current == null)
				return;
			try
			{
				current.Stop();
				current.Close();
			}
			catch (ObjectDisposedException)
			{
			}
		}

		public override void Dispose()
		{
			Stop();
			base.Dispose();
		}
	}

	/// <summary>HttpListener host that serves each request on a thread-pool thread, so long requests do not block others.</summary>
	public abstract class AppHostHttpListenerLongRunningBase : AppHostHttpListenerBase
	{
		protected AppHostHttpListenerLongRunningBase(string serviceName, params Assembly[] assembliesWithServices)
			: base(serviceName, assembliesWithServices)
		{
		}

		/// <summary>
		/// poolSize is ignored in this stub, and requests go to the shared .NET thread pool;
		/// ServiceStack's own class sizes its worker pool from this argument.
		/// </summary>
		protected AppHostHttpListenerLongRunningBase(string serviceName, int poolSize, params Assembly[] assembliesWithServices)
			: base(serviceName, assembliesWithServices)
		{
		}

		protected override void OnContextReceived(HttpListenerContext context)
		{
			ThreadPool.QueueUserWorkItem(_ => ProcessRequestSafely(context));
		}
	}
}

namespace ServiceStack.WebHost.Endpoints
{
	internal class HttpListenerWorkerRequest : System.Web.Hosting.SimpleWorkerRequest
	{
		private readonly HttpListenerRequest request;

		public HttpListenerWorkerRequest(HttpListenerRequest request)
			: base("/", AppDomain.CurrentDomain.BaseDirectory, request.Url.AbsolutePath.TrimStart('/'), request.Url.Query.TrimStart('?'), System.IO.TextWriter.Null)
		{
			this.request = request;
		}

		public override string GetUriPath() { return "/"; }
		public override string GetHttpVerbName() { return request.HttpMethod; }
		public override string GetKnownRequestHeader(int index) { return request.Headers[GetKnownRequestHeaderName(index)]; }
		public override string GetUnknownRequestHeader(string name) { return request.Headers[name]; }
		public override string[][] GetUnknownRequestHeaders()
		{
			var list = new System.Collections.Generic.List<string[]>();
			foreach (string name in request.Headers)
				if (GetKnownRequestHeaderIndex(name) < 0)
					list.Add(new[] { name, request.Headers[name] });
			return list.ToArray();
		}
	}
}
