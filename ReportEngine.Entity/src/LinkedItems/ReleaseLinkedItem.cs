/*
 * Report row for a linked release, with its full name, status code and owner; estimated start and
 * finish dates are held as strings rather than DateTime.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class ReleaseLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string FullReleaseName { get; set; }

        public string StatusCode { get; set; }

        public string EstStartDate { get; set; }

        public string EstFinishDate { get; set; }

        public string OwnerName { get; set; }

        public string Link { get; set; }
    }
}
