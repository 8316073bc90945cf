/*
 * Moves field data between entities, Jira objects and ProcessingInfo. The pack calls fill a
 * ProcessingInfo from an entity or a Jira object using field mappings. The unpack call writes a
 * ProcessingInfo back into an entity and returns a bool. A generic check reports whether a class
 * entity suits a connect.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models;

namespace evsaRio.Contracts
{
    public interface IEntityProcessingInfoHelper
    {
        ProcessingInfo PackEntityForSync(ProcessingInfo processingInfo, IEntity entity, IEnumerable<MappingItem> fieldMappings);
        bool UnpackProcessingInfoToEntity(ProcessingInfo processingInfo, IEntity entity);
        ProcessingInfo PackJiraObjectForSync(ProcessingInfo processingInfo, object jiraObject, IEnumerable<MappingItem> fieldMappings);
        bool CheckEntitySuitsConnect<TEntity>(TEntity entity, Connect connect) where TEntity : class, IEntity, IIdentifiableEntity<int>;
    }
}
