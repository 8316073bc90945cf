using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// A link from the record EntityCode/FKId to LinkedEntityCode/LinkedFkId together with a few
	/// display values of the linked record. Field1 to Field6 are generic columns whose meaning
	/// depends on the linked entity (e.g. status, priority, assignee of a defect).
	/// </summary>
	public class LinkedItemWithInfo : IEntity, IIdentifiableEntity<int>, IEntityCodeSpecificEntity, IHasFKId, IProjectSpecificDomainEntity, IHasTitle
	{
		public int Id { get; set; }

		public int ProjectId { get; set; }

		public string EntityCode { get; set; }

		public int FKId { get; set; }

		public string LinkedEntityCode { get; set; }

		public int LinkedFkId { get; set; }

		public string Title { get; set; }

		public string Field1 { get; set; }

		public string Field2 { get; set; }

		public string Field3 { get; set; }

		public string Field4 { get; set; }

		public string Field5 { get; set; }

		public string Field6 { get; set; }
	}
}
