using ZALNETIA.Common.Domain.Attributes;
using System;

namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has escalation rule fields;
    /// </summary>
    public interface IHasEscalationRule
    {
        /// <summary>
        /// Number of escalation attempts made since object was created/updated.
        /// </summary>
        [NonAuditable]
        int NbrEscalations { get; set; }

        /// <summary>
        /// Date of last escalation.
        /// </summary>
        [NonAuditable]
        DateTime? DateLastEscalated { get; set; }

        /// <summary>
        /// ID of last escalation rule executed (for display only as history does not maintain this). 
        /// </summary>
        [NonAuditable]
        int? LastEscalationRuleId { get; set; }

        /// <summary>
        /// Name of last escalation rule executed (for display only as history does not maintain this). 
        /// </summary>
        [NonAuditable]
        string LastEscalationRule { get; set; }
    }
}
