/*
 * Lists the writable fields of a test set for the V1 request types. The V2 namespace declares an
 * interface with the same eight members.
 */
using System.ComponentModel;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.TestSets.V1
{
	public interface IRequestTestSetWrite
	{
		string Title { get; set; }
		int FolderId { get; set; }
		bool IsSequential { get; set; }
		int AssigneeUserId { get; set; }
		string StatusCode { get; set; }
		string PriorityCode { get; set; }
		string ExecutionType { get; set; }
		string Description { get; set; }
	}
}
