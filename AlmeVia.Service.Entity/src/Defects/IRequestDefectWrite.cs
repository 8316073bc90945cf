/*
 * Lists the fields of a defect that a writing request type must expose with both get and set
 * accessors.
 */
using System;
using System.ComponentModel;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.Defects
{
	public interface IRequestDefectWrite
	{
		/// <summary>
		/// Hour figures are decimal and PctComplete is an int. Every date and number in this
		/// contract is non-nullable, so an implementer cannot signal an unset value through these
		/// members.
		/// </summary>
		decimal ActHrs { get; set; }
		string ActualResults { get; set; }
		int AssigneeUserId { get; set; }
		string Description { get; set; }
		decimal EstHrs { get; set; }
		decimal EstHrsRemaining { get; set; }
		string ExpectedResults { get; set; }
		int FolderId { get; set; }
		string FunctionalAreaCode { get; set; }
		DateTime ActStart { get; set; }
		DateTime ActFinish { get; set; }
		DateTime EstStart { get; set; }
		DateTime EstFinish { get; set; }
		string HowFoundCode { get; set; }
		string IssueCode { get; set; }
		string ModuleCode { get; set; }
		string ResolutionCode { get; set; }
		int PctComplete { get; set; }
		string PriorityCode { get; set; }
		string Resolution { get; set; }
		string SeverityCode { get; set; }
		string SoftwareVersionCode { get; set; }
		string Status { get; set; }
		string StepsToRepro { get; set; }
		string Title { get; set; }
	}
}
