/*
 * Report row for a linked test set: id, title, status code, last run release name and status, and
 * Link, with no assignee.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class TestSetLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string StatusCode { get; set; }

        public string LastRunReleaseName { get; set; }

        public string LastRunStatus { get; set; }

        public string Link { get; set; }
    }
}
