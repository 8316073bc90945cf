/*
 * Lists the writable fields of a requirement that implementing request types must expose.
 */
using System;
using System.ComponentModel;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.Requirements
{
	public interface IRequestRequirementWrite
	{
		string Title { get; set; }
		string Status { get; set; }
		DateTime ActFinish { get; set; }
		/// <summary>
		/// The hour fields here are float rather than decimal, so moving them to or from the
		/// decimal hour fields of other contracts needs an explicit conversion.
		/// </summary>
		float ActHrs { get; set; }
		DateTime ActStart { get; set; }
		string BusinessRule { get; set; }
		string Comments { get; set; }
		string Description { get; set; }
		DateTime EstFinish { get; set; }
		float EstHrs { get; set; }
		float EstHrsRemaining { get; set; }
		DateTime EstStart { get; set; }
		int FolderId { get; set; }
		string Grouping { get; set; }
		string Keywords { get; set; }
		int OriginalId { get; set; }
		int PctComplete { get; set; }
		string SubGrouping { get; set; }
	}
}
