/*
 * Post-save project rule that, on create, copies grid definitions into the new project from a
 * source project for the Project, Requirement and TestHost entity codes.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Project.Post
{
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Core.Contracts.Repository;
    using System.Linq;

    public class CreateGridsForDeptEntities : IBizPostRule<ZALNETIA.Common.Domain.Project>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IMetadataRepository _metadataRepository;

        public CreateGridsForDeptEntities(ILorbevelRequestContext requestContext, IMetadataRepository metadataRepository)
        {
            _requestContext = requestContext;
            _metadataRepository = metadataRepository;
        }

        public void Process(ZALNETIA.Common.Domain.Project newEntity, ZALNETIA.Common.Domain.Project oldEntity)
        {
            if (newEntity == null || oldEntity != null)
            {
                return;
            }

            // The source is the first entry of the request's allowed projects, or 0 when that list
            // is null or empty. For example, allowed projects 5 and 9 give source 5.
            var sourceProjectId = this._requestContext.AllowedProjects?.FirstOrDefault()?.ProjectId ?? 0;

            // With no source project (0), no grids are created.
            if(sourceProjectId > 0)
            {
                // There is one stored-procedure call per entity code, each copying from the same
                // source into the new project id.
                _metadataRepository.SpCreateProjectGrids(sourceProjectId, newEntity.Id, EntityCode.Project);
                _metadataRepository.SpCreateProjectGrids(sourceProjectId, newEntity.Id, EntityCode.Requirement);
                _metadataRepository.SpCreateProjectGrids(sourceProjectId, newEntity.Id, EntityCode.TestHost);
            }
        }
    }
}
