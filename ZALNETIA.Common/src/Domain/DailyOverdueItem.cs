/*
 * Holds one overdue task row: the project name, task id, type code and title, the assignee's name,
 * begin and due dates, and percent complete. It carries values with no logic.
 */
using System;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// DailyOverdueItem
    /// </summary>
    public class DailyOverdueItem : Contracts.IEntity
    {
        public string ProjName { get; set; }

        public DateTime DateDue { get; set; }

        public int PctComplete { get; set; }

        public string TaskTypeCode { get; set; }

        public int TaskId { get; set; }

        public DateTime DateBegin { get; set; }

        public string AssignedToName { get; set; }

        public string Title { get; set; }
    }
}
