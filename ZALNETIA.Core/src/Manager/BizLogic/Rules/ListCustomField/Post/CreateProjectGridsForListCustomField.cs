using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Contracts;

/// <summary>
/// CreateProjectGridsForListCustomField encapsulates the logic for creating
/// project grid metadata for newly created <see cref="ListCustomField"/> entities.
/// It uses the entity code of the new field and refreshes the associated grouping preferences.
/// </summary>  
namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Post
{
    public class CreateProjectGridsForListCustomField : IBizPostRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPreferenceManager _preferenceManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateProjectGridsForListCustomField"/> class.
        /// </summary>
        /// <param name="metadataManager">The metadata manager responsible for managing project grids and metadata.</param>
        /// <param name="requestContext">The LORBEVEL request context containing project, department, and request information.</param>
        /// <param name="preferenceManager">The preference manager used to handle grouping refresh and user preferences.</param>
        public CreateProjectGridsForListCustomField(
            IMetadataManager metadataManager,
            ILorbevelRequestContext requestContext,
            IPreferenceManager preferenceManager)
        {
            _metadataManager = metadataManager;
            _requestContext = requestContext;
            _preferenceManager = preferenceManager;
        }

        public void Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            // Runs only on create; updates and deletes reach other rules.
            if (newEntity == null) return;
            if (oldEntity != null) return;

            var projectId = _requestContext.ProjId;
            var departmentId = _requestContext.DeptId;

            // Grids are built from the EntityCode set by the pre rule, so that rule has to run
            // first.
            _metadataManager.CreateProjectGrids(newEntity.EntityCode, projectId);
            // DateTime.MinValue is passed as the grouping refresh time.
            _preferenceManager.SaveGroupingRefresh(DateTime.MinValue, newEntity.EntityCode, projectId, departmentId);
        }
    }
}
