/*
 * Lists the writable fields of a test, including its steps as an array of RequestTestStep; Active
 * and FolderId are nullable so they can be left unset.
 */
using System.ComponentModel;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.Tests.V1
{
	public interface IRequestTestWrite
	{
		string Title { get; set; }
		string Status { get; set; }
		bool? Active { get; set; }
		int AssigneeUserId { get; set; }
		string Description { get; set; }
		string ExecutionType { get; set; }
		int? FolderId { get; set; }
		string Priority { get; set; }
		RequestTestStep[] TestSteps { get; set; }
		string TestType { get; set; }
	}
}
