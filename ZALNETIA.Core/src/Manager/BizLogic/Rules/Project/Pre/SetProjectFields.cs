/*
 * Pre-save project rule that marks a newly created project active. For updates and deletes the
 * entity passes through unchanged.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Project.Pre
{
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

    /// <summary>
    /// Set necessary static values for new projects.
    /// </summary>
    public class SetProjectFields : IBizPreRule<ZALNETIA.Common.Domain.Project>
    {
        public ZALNETIA.Common.Domain.Project Process(ZALNETIA.Common.Domain.Project newEntity, ZALNETIA.Common.Domain.Project oldEntity)
        {
            // An existing old entity means an update, so IsActive keeps whatever value the caller
            // sent.
            if (newEntity == null || oldEntity != null)
            {
                return newEntity;
            }
            
            newEntity.IsActive = true;
            return newEntity;
        }
    }
}
