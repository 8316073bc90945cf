// Stands in for ServiceStack v3's Razor format (ServiceStack.Razor, not served). No Razor engine is
// available here: this plain stand-in renders an HTML page that shows the view name and the model
// (its properties as a table), instead of executing .cshtml views.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using ServiceStack.Common.Web;
using ServiceStack.Razor.Managers;
using ServiceStack.ServiceHost;
using ServiceStack.VirtualPath;
using ServiceStack.WebHost.Endpoints;
using ServiceStack.WebHost.Endpoints.Support;

namespace ServiceStack.Razor
{
	/// <summary>A view, found by name (its .cshtml, when present under the views folder, is only noted).</summary>
	public class RazorPage
	{
		public string Name { get; set; }

		/// <summary>The view file, when one exists.</summary>
		public string FilePath { get; set; }

		/// <summary>Model type of the view; null when not known (stand-in: views are not compiled).</summary>
		public Type ModelType { get; set; }
	}

	/// <summary>A rendered view.</summary>
	public interface IRazorView
	{
		void WriteTo(TextWriter writer);
	}

	/// <summary>Model of views rendered without a typed model: the request's parameters.</summary>
	public class DynamicRequestObject
	{
	}

	/// <summary>HTML page of the stand-in: title = view name, body = the model's properties.</summary>
	public class RazorStandInView : IRazorView
	{
		public RazorStandInView(string viewName, object model)
		{
			ViewName = viewName;
			Model = model;
		}

		public string ViewName { get; private set; }

		public object Model { get; private set; }

		/// <summary>Writes the page and flushes the writer.</summary>
		public void WriteTo(TextWriter writer)
		{
			writer.Write(Render());
			writer.Flush();
		}

		public string Render()
		{
			var html = new StringBuilder();
			var title = HttpUtility.HtmlEncode(ViewName ?? string.Empty);
			html.Append("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>").Append(title).Append("</title></head>\n<body>\n");
			html.Append("<h1>").Append(title).Append("</h1>\n");
			AppendValue(html, Model, 0);
			html.Append("</body>\n</html>\n");
			return html.ToString();
		}

		private static void AppendValue(StringBuilder html, object value, int depth)
		{
			if (value == null)
			{
				html.Append("<p></p>\n");
				return;
			}
			var type = value.GetType();
			if (type.IsPrimitive || value is string || value is decimal || value is DateTime || value is Guid || type.IsEnum || depth > 3)
			{
				html.Append("<p>").Append(HttpUtility.HtmlEncode(Convert.ToString(value))).Append("</p>\n");
				return;
			}
			var items = value as IEnumerable;
			if (items != null)
			{
				html.Append("<ul>\n");
				foreach (var item in items)
				{
					html.Append("<li>");
					AppendValue(html, item, depth + 1);
					html.Append("</li>\n");
				}
				html.Append("</ul>\n");
				return;
			}
			html.Append("<table>\n");
			foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
			{
				object propertyValue;
				try
				{
					propertyValue = property.GetValue(value, null);
				}
				catch (Exception)
				{
					continue;
				}
				html.Append("<tr><th>").Append(HttpUtility.HtmlEncode(property.Name)).Append("</th><td>");
				AppendValue(html, propertyValue, depth + 1);
				html.Append("</td></tr>\n");
			}
			html.Append("</table>\n");
		}
	}

	/// <summary>
	/// The host's HTML view format: HttpResult.View (else the client's pick, see ClientCanSwapTemplatesAttribute,
	/// else the request's operation name) selects the view,
	/// which the stand-in renders as the view name plus the model.
	/// </summary>
	public class RazorFormat : IPlugin
	{
		public static RazorFormat Instance { get; private set; }

		public RazorFormat()
		{
			ViewsFolder = "Views";
			DefaultPageName = "default";
		}

		public IVirtualPathProvider VirtualPathProvider { get; set; }

		public IAppHost AppHost { get; private set; }

		public string ViewsFolder { get; set; }

		public string DefaultPageName { get; set; }

		public void Register(IAppHost appHost)
		{
			AppHost = appHost;
			Instance = this;
			if (VirtualPathProvider == null)
				VirtualPathProvider = appHost.VirtualPathProvider ?? new FileSystemVirtualPathProvider(appHost, AppDomain.CurrentDomain.BaseDirectory);
			RequestPipeline.HtmlRenderer = RenderHtml;
		}

		public RazorPageResolver CreatePageResolver()
		{
			return new RazorPageResolver(this);
		}

		/// <summary>The view of that name (any name; its .cshtml path when one exists); null for no name.</summary>
		public RazorPage GetPageByName(string pageName)
		{
			if (string.IsNullOrEmpty(pageName))
				return null;
			string filePath = null;
			if (VirtualPathProvider != null)
			{
				filePath = VirtualPathProvider.GetFilePath(ViewsFolder + "/" + pageName + ".cshtml")
					?? VirtualPathProvider.GetFilePath(pageName + ".cshtml");
			}
			return new RazorPage { Name = pageName, FilePath = filePath };
		}

		/// <summary>Writes the page for the model as the (HTML) answer.</summary>
		public void ProcessRazorPage(IHttpRequest httpReq, RazorPage razorPage, object model, IHttpResponse httpRes)
		{
			httpRes.ContentType = ContentType.Html + ContentType.Utf8Suffix;
			httpRes.Write(new RazorStandInView(razorPage == null ? null : razorPage.Name, model).Render());
			httpRes.Close();
		}

		private bool RenderHtml(IHttpRequest req, IHttpResponse res, object model, string viewName)
		{
			object clientView;
			var page = GetPageByName(viewName ?? (req.Items.TryGetValue("View", out clientView) ? clientView as string : null) ?? req.OperationName);
			if (page == null)
				return false;
			res.Write(new RazorStandInView(page.Name, model).Render());
			return true;
		}
	}
}
