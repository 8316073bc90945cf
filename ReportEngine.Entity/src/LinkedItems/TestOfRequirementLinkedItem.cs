/*
 * Same fields as TestLinkedItem, kept as a separate type for tests reached from a requirement
 * rather than shared with the other test rows.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class TestOfRequirementLinkedItem : IReportLinkedItem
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
