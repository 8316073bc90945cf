/*
 * Lists the fields of a project task that implementing request types must expose for reading and
 * writing.
 */
using System;
using System.ComponentModel;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.ProjectTask
{
	public interface IRequestProjectTaskWrite
	{
		string Title { get; set; }
		int PctComplete { get; set; }
		decimal EstHrs { get; set; }
		/// <summary>
		/// ActualHrs and both cost fields are nullable decimals that a caller may leave empty,
		/// while EstHrs and EstHrsRemaining are not nullable.
		/// </summary>
		decimal? ActualHrs { get; set; }
		decimal? EstCost { get; set; }
		decimal? ActualCost { get; set; }
		string RequestedBy { get; set; }
		int OwnerUserId { get; set; }
		int AssigneeUserId { get; set; }
		string PriorityCode { get; set; }
		string StatusCode { get; set; }
		string Grouping { get; set; }
		string SubGrouping { get; set; }
		string Keywords { get; set; }
		int? SortOrder { get; set; }
		string Description { get; set; }
		/// <summary>
		/// OriginalId, ImportId and SortOrder are nullable ints, whereas the user IDs and FolderId
		/// are plain ints.
		/// </summary>
		int? OriginalId { get; set; }
		int? ImportId { get; set; }
		int FolderId { get; set; }
		DateTime EstStart { get; set; }
		DateTime EstFinish { get; set; }
		DateTime ActStart { get; set; }
		DateTime ActFinish { get; set; }
		decimal EstHrsRemaining { get; set; }
		decimal ActHrs { get; set; }
	}
}
