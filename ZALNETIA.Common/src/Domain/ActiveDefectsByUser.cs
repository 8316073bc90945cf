/*
 * Data-only entity that pairs a user id with one open defect: its project id and name, defect id,
 * title, severity and priority codes, and opening time.
 */
using ZALNETIA.Common.Contracts;
using System;

namespace ZALNETIA.Common.Domain
{
	public class ActiveDefectsByUser : IEntity
	{
		public int UserId { get; set; }
		public int ProjId { get; set; }
		public string ProjName { get; set; }
		public int BugId { get; set; }
		public string Title { get; set; }
		public string SeverityCode { get; set; }
		public string PriorityCode { get; set; }
		public DateTime DateOpened { get; set; }
	}
}
