/*
 * Common contract for linked-item rows: each exposes a settable Link string.
 */
namespace ReportEngine.Entity
{
    public interface IReportLinkedItem
    {
        string Link { get; set; }
    }
}
