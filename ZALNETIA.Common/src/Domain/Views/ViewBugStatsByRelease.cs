using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Defect counts of a release, as read from the release statistics view.
	/// </summary>
	public class ViewBugStatsByRelease : IEntity, IIdentifiableEntity<int>
	{
		public int Id { get; set; }

		public string FolderName { get; set; }

		public string Title { get; set; }

		public string StatusCode { get; set; }

		public string AssignedToName { get; set; }
	}
}
