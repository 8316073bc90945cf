using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// A kind of outside system an Integration can connect to, with its service URL and default
	/// settings.
	/// </summary>
	public class IntegrationType : IEntity, IIdentifiableEntity<Guid>
	{
		public Guid Id { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public bool IsPrivate { get; set; }

		public bool IsSaaS { get; set; }

		public string ServiceURL { get; set; }

		public string Settings { get; set; }
	}
}
