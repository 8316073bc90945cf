using System;
using System.Collections.Generic;
using ralbeRio.Service.Entity.Integration.Entities;
using ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Checks the field and lookup mappings of an integration instance against the external system;
    /// implemented by ralbeRio.Service.Integration.FieldMappingChecker.
    /// </summary>
    public interface IFieldMappingChecker
    {
        string[] CheckFieldsAndLookups(Guid instanceId, string extProjectKey, string extIssueTypeId, int intProjId, string intEntity);

        string[] CheckFieldsAndLookups(Guid instanceId, string extProjectKey, string extIssueTypeId, int intProjId, string intEntity, IList<FieldMappingEntity> fieldMappingEntities);

        List<ProjectMappingCheckResult> CheckAllMapings(Guid instanceId);
    }
}
