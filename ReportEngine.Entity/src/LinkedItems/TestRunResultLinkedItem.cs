/*
 * Report row for one step of a test run result; unlike the other linked rows it has no Id, and Seq
 * is its only integer field.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class TestRunResultLinkedItem : IReportLinkedItem
    {
        public string Link { get; set; }

        public int Seq { get; set; }

        public string Status { get; set; }

        public string Step { get; set; }

        public string ExpectedResult { get; set; }

        public string ActualResult { get; set; }
    }
}
