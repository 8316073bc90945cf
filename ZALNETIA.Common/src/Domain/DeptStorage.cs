/*
 * Pairs a department id with a storage id in a row with its own auto-numbered key.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Extensions;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// DeptStorage links a Dept to its storage
	/// </summary>
	[OpenApiTag("Storage")]
	[DataContract]
	public class DeptStorage : IEntity, IIdentifiableEntity, IIdentifiableEntity<int>
	{
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		[LinkStructure(structureStyle: LinkStyles.BackReference, fieldName: "Depts.@rid", relationshipFieldName: "Id")]
		public int DeptId { get; set; }

		#region OrientDB Projections

		/// <summary>
		/// Grouped with the OrientDB projections rather than with the keyed fields above.
		/// </summary>
		public int StorageId { get; set; }

		#endregion OrientDB Projections
	}
}
