#region Using

using System;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances
{
	/// <summary>
	/// Short instance view with a Guid id. It has no DataContract attributes and no Url, Login or
	/// password fields, unlike InstancesResponseFull.
	/// </summary>
	public class InstancesResponse : IResponseDto, IEntityIdSpecificDto<Guid>
	{

		/// <summary>
		/// Instance ID.
		/// </summary>
		public Guid Id { get; set; }

        /// <summary>
        /// Instance type
        /// </summary>
        public string Type { get; set; }

		/// <summary>
		/// Instance name
		/// </summary>
		public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Is active
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Configured
        /// </summary>
        public bool Configured { get; set; }
	}
}
