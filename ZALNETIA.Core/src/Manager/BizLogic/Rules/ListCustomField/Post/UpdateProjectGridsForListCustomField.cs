/*
 * After a ListCustomField is saved or deleted, copies one metadata record onto every project-level
 * grid row with the same entity code and column number. The source metadata is fetched by the
 * field's own Id. Before each Update, its Id, ProjectId and UserId are overwritten with the grid
 * row's values, so all of its other values are written to every matched row.
 */
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Post
{
    /// <summary>
    /// Rule to update project grids (metadata) when a <see cref="ListCustomField"/> is updated.
    /// </summary>
    public class UpdateProjectGridsForListCustomField : IBizPostRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly IMetadataRepository _metadataRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateProjectGridsForListCustomField"/> rule.
        /// </summary>
        public UpdateProjectGridsForListCustomField(IMetadataRepository metadataRepository)
        {
            _metadataRepository = metadataRepository;
        }

        public void Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            if (newEntity == null && oldEntity == null) return;

            // New values win over old ones, and oldEntity is read only when newEntity is null,
            // which the guard above makes non-null.
            var id = newEntity?.Id ?? oldEntity.Id;
            var fieldNumber = newEntity?.FieldNumber ?? oldEntity.FieldNumber;
            var entityCode = newEntity?.EntityCode ?? oldEntity.EntityCode;

            var sourceMetadata = _metadataRepository.Get(id);
            if (sourceMetadata == null) return;

            // Requiring ProjectId > 0 limits the match to project-level grid rows.
            var projectGrids = _metadataRepository.GetCollection(x =>
                    x.EntityCode == entityCode &&
                    x.ColNbr == fieldNumber &&
                    x.ProjectId > 0)
                .ToList();

            if (!projectGrids.Any()) return;

            foreach (var projectGrid in projectGrids)
            {
                sourceMetadata.Id = projectGrid.Id;
                sourceMetadata.ProjectId = projectGrid.ProjectId;
                sourceMetadata.UserId = projectGrid.UserId;
                _metadataRepository.Update(sourceMetadata);
            }
        }
    }
}
