/*
 * Declares department and project identity fields; with no access modifier, the interface is
 * internal to its assembly.
 */
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.Projects
{
	interface IRequestProjectWrite
	{
		int DeptId { get; set; }
		string DeptName { get; set; }
		int ProjectId { get; set; }
		string ProjName { get; set; }
	}
}
