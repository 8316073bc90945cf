namespace ralbeRio.Service.Entity.UI.Dept
{
	using System;
	using System.Runtime.Serialization;

	using ZALNETIA.Common.Domain;

	using ralbeRio.Service.Entity.Common.Interfaces;

	using ServiceStack.ServiceHost;

	/// <summary>
	///     The response object for a single dept
	/// </summary>
	[DataContract]
	[Api]
	public class DeptResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<Dept>
	{
		/// <summary>
		///     Gets or sets the id.
		/// </summary>
		[DataMember(Name = "Id")]
		public int Id { get; set; }

		/// <summary>
		///     Gets or sets the company id.
		/// </summary>
		[DataMember(Name = "CompanyId")]
		public int CompanyId { get; set; }

		/// <summary>
		///     Gets or sets the dept name.
		/// </summary>
		[DataMember(Name = "DeptName")]
		public string DeptName { get; set; }

		/// <summary>
		///     Gets or sets the update user id.
		/// </summary>
		[DataMember(Name = "UpdateUserId")]
		public int UpdateUserId { get; set; }

		/// <summary>
		///     Gets or sets the date created.
		/// </summary>
		[DataMember(Name = "DateCreated")]
		public DateTime DateCreated { get; set; }

		/// <summary>
		///     Gets or sets the date updated.
		/// </summary>
		[DataMember(Name = "DateUpdated")]
		public DateTime DateUpdated { get; set; }

		/// <summary>
		///     Gets or sets the page size.
		/// </summary>
		[DataMember(Name = "PageSize")]
		public int? PageSize { get; set; }

		/// <summary>
		///     Gets or sets the user name.
		/// </summary>
		[DataMember(Name = "UserName")]
		public string UserName { get; set; }

		/// <summary>
		///     Gets or sets the company name.
		/// </summary>
		[DataMember(Name = "CompanyName")]
		public string CompanyName { get; set; }
	}
}
