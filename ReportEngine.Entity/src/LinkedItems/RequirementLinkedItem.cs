/*
 * Report row for a linked requirement, carrying id, title, status code, owner name, assignee and
 * Link.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class RequirementLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string StatusCode { get; set; }

        public string OwnerName { get; set; }

        public string AssignedTo { get; set; }

        public string Link { get; set; }
    }
}
