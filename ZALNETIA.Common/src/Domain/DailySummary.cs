/*
 * Holds one summary row: the user and project ids, the project name, a text indicator and
 * statistic, and a record count. It has no behaviour of its own.
 */
namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// DailySummary
    /// </summary>
    public class DailySummary : Contracts.IEntity
    {
        public int UserId { get; set; }

        public int ProjId { get; set; }

        public string ProjName { get; set; }

        public string Indicator { get; set; }

        public string Statistic { get; set; }

        public int NbrRecs { get; set; }
    }
}
