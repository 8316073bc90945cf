/*
 * Declares the paged response that lists releases, pairing metadata with an array of
 * ResponseReleaseSingle items.
 */
using System.Collections.Generic;
using AlmeVia.Service.Entity.Common;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;

namespace AlmeVia.Service.Entity.Releases
{
	public class ResponseReleasesCollection : CollectionResponseBase<ResponseReleaseSingle>
	{
		/// <summary>
		/// Overridden only to attach API documentation to the base member.
		/// </summary>
		[ApiMember(Name = "Metadata", Description = "Metadata about the releases list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
		public override CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		/// Same as Metadata: the override adds documentation, and the items are typed as
		/// ResponseReleaseSingle.
		/// </summary>
		[ApiMember(Name = "Results", Description = "An array of releases", ParameterType = "body", DataType = "List", IsRequired = true)]
		public override ResponseReleaseSingle[] Results { get; set; }
	}
}
