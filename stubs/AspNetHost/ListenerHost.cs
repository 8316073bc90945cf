// Stands in for IIS (not available here): the listener that lives in the application's app domain.
using System;
using System.Net;
using System.Threading;
using System.Web;

namespace AspNetHost
{
	/// <summary>
	/// Made by ApplicationHost.CreateApplicationHost inside the application's app domain. Each
	/// request of the HttpListener becomes a ListenerWorkerRequest processed by HttpRuntime, as IIS
	/// would hand it over (Global.asax events, Web.config httpHandlers, modules).
	/// </summary>
	public class ListenerHost : MarshalByRefObject
	{
		private HttpListener listener;

		public bool IsListening
		{
			get { return listener != null && listener.IsListening; }
		}

		public void Start(string prefix)
		{
			listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			listener.BeginGetContext(OnContext, null);
		}

		public void Stop()
		{
			var current = listener;
			listener = null;
			if (current != null)
				current.Close();
		}

		private void OnContext(IAsyncResult result)
		{
			var current = listener;
			if (current == null)
				return;
			HttpListenerContext context;
			try
			{
				context = current.EndGetContext(result);
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				if (current.IsListening)
					current.BeginGetContext(OnContext, null);
			}
			ThreadPool.QueueUserWorkItem(_ => Process(context));
		}

		private static void Process(HttpListenerContext context)
		{
			// A POST or PUT with neither Content-Length nor a chunked body: Mono's listener has already answered it 411
			// Length Required, as HTTP.sys does, yet hands it on; IIS never runs such a request.
			var request = context.Request;
			if ((request.HttpMethod == "POST" || request.HttpMethod == "PUT") && !request.HasEntityBody && request.Headers["Content-Length"] == null)
				return;
			var workerRequest = new ListenerWorkerRequest(context);
			try
			{
				HttpRuntime.ProcessRequest(workerRequest);
				workerRequest.WaitForEnd();
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				try
				{
					context.Response.StatusCode = 500;
				}
				catch (Exception)
				{
				}
			}
			finally
			{
				workerRequest.Complete();
			}
		}

		/// <summary>Lives as long as the app domain: no remoting lease.</summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
