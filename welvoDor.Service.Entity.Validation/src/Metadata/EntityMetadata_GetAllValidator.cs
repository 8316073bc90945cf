/*
 * Registers no rules of its own, so a get-all metadata request is checked only by the
 * AuthenticationDataRequestValidator base.
 */
using welvoDor.Service.Entity.DTO.Metadata;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Metadata
{
    public class EntityMetadata_GetAllValidator : AuthenticationDataRequestValidator<EntityMetadata_GetAll>
    {
        public EntityMetadata_GetAllValidator()
        {
        }
    }
}
