// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;

namespace ServiceStack.ServiceHost
{
	/// <summary>REST path (and verbs, comma separated; none = all verbs) that a request DTO is served at.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RouteAttribute : Attribute
	{
		public RouteAttribute(string path)
			: this(path, null)
		{
		}

		public RouteAttribute(string path, string verbs)
		{
			Path = path;
			Verbs = verbs;
		}

		public string Path { get; set; }

		public string Verbs { get; set; }

		public string Summary { get; set; }

		public string Notes { get; set; }

		public override object TypeId
		{
			get { return this; }
		}
	}
}
