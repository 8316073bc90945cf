using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// A configured link to an outside system (e.g. an issue tracker) of a dept or, when private,
	/// of a user. DeptId and UserId are 0 when not set. IntegrationType, Description, IsPrivate,
	/// IsSaaS, ServiceURL and IntegrationSettings come from the integration type.
	/// </summary>
	[OpenApiTag("Integrations")]
	public class Integration : IEntity, IIdentifiableEntity<Guid>, IHasIsActive, IDeptSpecificDomainEntity
	{
		[PrimaryKey]
		public Guid Id { get; set; }

		public string Title { get; set; }

		public Guid TypeId { get; set; }

		public int DeptId { get; set; }

		public int UserId { get; set; }

		public bool IsActive { get; set; }

		public string URL { get; set; }

		public string Login { get; set; }

		public string Password { get; set; }

		public string Settings { get; set; }

		public string ExternalURL { get; set; }

		// External
		public string IntegrationType { get; set; }

		// External
		public string Description { get; set; }

		// External
		public bool IsPrivate { get; set; }

		// External
		public bool IsSaaS { get; set; }

		// External
		public string ServiceURL { get; set; }

		// External
		public string IntegrationSettings { get; set; }
	}
}
