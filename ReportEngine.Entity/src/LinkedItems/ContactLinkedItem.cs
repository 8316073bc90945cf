/*
 * Report row for a linked contact: id, contact person, email, and the Link required by
 * IReportLinkedItem.
 */
namespace ReportEngine.Entity.LinkedItems
{
    public class ContactLinkedItem : IReportLinkedItem
    {
        public int Id { get; set; }

        public string ContactPerson { get; set; }

        public string Email { get; set; }

        public string Link { get; set; }
    }
}
