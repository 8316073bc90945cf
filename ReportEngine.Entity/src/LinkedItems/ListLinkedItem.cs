/*
 * Minimal linked-item row: id, title and Link.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class ListLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Link { get; set; }
    }
}
