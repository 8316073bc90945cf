/*
 * Report row for a linked test: id, title, status code, last run release name and status,
 * assignee, and Link.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class TestLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string StatusCode { get; set; }

        public string LastRunReleaseName { get; set; }

        public string LastRunStatus { get; set; }

        public string AssignedTo { get; set; }
        
        public string Link { get; set; }
    }
}
