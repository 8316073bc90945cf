using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.ColumnWorkflow
{
    /// <summary>
    /// A workflow column rule names the column, the status it applies to and a known rule type
    /// (required, optional, hidden or locked).
    /// </summary>
    public class CheckColumnWorkflowField : ValidationsBase<ZALNETIA.Common.Domain.ColumnWorkflow>
    {
        public override void Check(ZALNETIA.Common.Domain.ColumnWorkflow newEntity, ZALNETIA.Common.Domain.ColumnWorkflow oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(newEntity.ColName))
            {
                throw new Exception("'Column Name' is required but was missing, please try again.");
            }

            if (string.IsNullOrWhiteSpace(newEntity.Status))
            {
                throw new Exception("'Status' is required but was missing, please try again.");
            }

            if (!Enum.IsDefined(typeof(WorkflowColumnType), newEntity.Type))
            {
                throw new Exception(string.Format("Invalid workflow column type ('{0}'), please try again.", newEntity.Type));
            }
        }
    }
}
