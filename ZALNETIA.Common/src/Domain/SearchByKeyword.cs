/*
 * Carries a keyword search as two strings: where to search and what to search for.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Contracts;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	[OpenApiTag("Search")]
	[DataContract]

	public class SearchByKeyword : IEntity
	{
		public string SearchWhere { get; set; }
		public string SearchWhat { get; set; }

	}

	
}
