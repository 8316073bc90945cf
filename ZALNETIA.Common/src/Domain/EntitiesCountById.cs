/*
 * Pairs an id with a count; the type is marked cacheable under its own name.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	[Cacheable("EntitiesCountById")]
	public class EntitiesCountById
	{
		public int Id { get; set; }
		public int Count { get; set; }
	}
}
