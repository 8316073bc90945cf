/*
 * Report row for a linked project task; percent complete is kept as a string, like the status code
 * and assignee.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class ProjectTaskLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string StatusCode { get; set; }

        public string PctComplete { get; set; }

        public string AssignedTo { get; set; }

        public string Link { get; set; }
    }
}
