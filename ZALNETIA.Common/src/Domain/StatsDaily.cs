/*
 * Stores one daily statistic: a count for an indicator name and value, scoped by entity code,
 * project, status and department.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;

namespace ZALNETIA.Common.Domain
{
    public class StatsDaily:IEntity, IIdentifiableEntity<int>
    {
        [NonAuditable]
        public int Id { get; set; }

        public string EntityCode { get; set; }

        /// <summary>
        /// The day is kept both as several preformatted strings and as the nullable StatDate, and
        /// nothing in this class keeps them in agreement.
        /// </summary>
        public string StatYYMMDD { get; set; }

        public string StatMMDD { get; set; }

        public string StatMMDDYY { get; set; }

        public string StatDD { get; set; }

        public DateTime? StatDate { get; set; }

        public int ProjId { get; set; }

        public string ProjName { get; set; }

        public string StatusCode { get; set; }

        public string IndicatorName { get; set; }

        public string IndicatorValue { get; set; }

        public int IndicatorCount { get; set; }

        public int DeptId { get; set; }

    }
}
