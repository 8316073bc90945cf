using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// A prepared report request: RptSource names the report class, Token lets the report page find it
	/// again, and PersonLoginId is the login the request belongs to (the request is valid only while
	/// that login is active). The parameters are kept as CrViewItems and are loaded separately.
	/// </summary>
	public class CrView : IEntity, IIdentifiableEntity<int>, IAppCodeSpecificEntity
	{
		public int Id { get; set; }

		public string RptName { get; set; }

		public string RptSource { get; set; }

		public string AppCode { get; set; }

		public string UserName { get; set; }

		public string UserEmail { get; set; }

		public int? UserId { get; set; }

		public int? PersonLoginId { get; set; }

		public string Token { get; set; }

		/// <summary>
		/// When the report last ran.
		/// </summary>
		public DateTime? DateRuns { get; set; }

		public bool IsPublic { get; set; }

		public int? DeptId { get; set; }

		public List<CrViewItem> CrViewItems { get; set; }
	}
}
