/*
 * Plain holder of a project's id, department id and name.
 */
namespace ZALNETIA.Common.Security
{
	public class ProjectShortInfo
	{
		public int ProjectId { get; set; }
		public int DeptId { get; set; }
		public string ProjectName { get; set; }
	}
}
