/*
 * Same fields as TestSetLinkedItem, kept as a separate type for test sets reached from a
 * requirement rather than shared.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class TestSetOfRequirementLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string StatusCode { get; set; }

        public string LastRunReleaseName { get; set; }

        public string LastRunStatus { get; set; }

        public string Link { get; set; }
    }
}
