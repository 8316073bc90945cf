/*
 * Report row for a linked test configuration, holding only its id, name and Link.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class TestConfigurationLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string ConfigurationName { get; set; }

        public string Link { get; set; }
    }
}
