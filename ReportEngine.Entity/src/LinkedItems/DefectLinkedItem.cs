/*
 * Report row for a linked defect, with its id, title, status and priority codes, assignee, and
 * Link.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class DefectLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string StatusCode { get; set; }

        public string PriorityCode { get; set; }

        public string AssignedTo { get; set; }

        public string Link { get; set; }
    }
}
