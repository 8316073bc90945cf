using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	///     Audit response object
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	public class AuditResponse : IResponseDto
	{
		/// <summary>
		///     The entity title (name)
		/// </summary>
		[Description("The entity title (name)")]
        [DataMember(Name = "Title")]
		public string Title { get; set; }

		/// <summary>
		///     The old value of the entity
		/// </summary>
		[Description("The old value of the entity")]
        [DataMember(Name = "OldValue")]
		public string OldValue { get; set; }

		/// <summary>
		///     The new value of the entity
		/// </summary>
		[Description("The new value of the entity")]
        [DataMember(Name = "NewValue")]
		public string NewValue { get; set; }

		/// <summary>
		///     The ID of the user who last updated the entity
		/// </summary>
		[Description("The ID of the user who last updated the entity")]
        [DataMember(Name = "UpdateUser")]
		public string UpdateUser { get; set; }

		/// <summary>
		///     The date and time when the record about the entity was created
		/// </summary>
		[Description("The date and time when the record about the entity was created")]
        [DataMember(Name = "DateCreated")]
		public DateTime DateCreated { get; set; }

		/// <summary>
		///     The flag to show that value contains RTE text
		/// </summary>
		[Description("The flag to show that value contains RTE text")]
        [DataMember(Name = "IsRTE")]
		public bool IsRTE { get; set; }
	}
}
