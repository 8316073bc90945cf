/*
 * Lists the fields a request must expose to write one item of a test set; only IsActive is
 * nullable.
 */
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.TestSetItems
{
	public interface IRequestTestSetItemWrite
	{
		int TestId { get; set; }
		bool? IsActive { get; set; }
		bool IsStoppedOnFail { get; set; }
		int AssigneeUserId { get; set; }
		int DefaultHostId { get; set; }
	}
}
