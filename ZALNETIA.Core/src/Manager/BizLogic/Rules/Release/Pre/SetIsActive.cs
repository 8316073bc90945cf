/*
 * Process changes newEntity in place and returns it. The parent is read by ParentId, and the
 * descendants come from ReleaseTree.GetDescendants. Only descendants whose flag differs from the
 * new value are written back, in one repository call made inside Process, apart from the save of
 * newEntity itself.
 */
using System.Linq;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Release.Pre
{
    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// A release under an inactive parent is stored inactive, and switching a release's IsActive
    /// carries the new value down to all its child releases (iterations and builds).
    /// </summary>
    public class SetIsActive : IBizPreRule<Domain.Release>
    {
        private readonly IReleaseRepository _releaseRepository;

        public SetIsActive(IReleaseRepository releaseRepository)
        {
            _releaseRepository = releaseRepository;
        }

        public Domain.Release Process(Domain.Release newEntity, Domain.Release oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            // A ParentId of null or 0 means there is no parent to consult. A parent that the
            // repository can't find leaves the flag as given.
            if (newEntity.IsActive && newEntity.ParentId != null && newEntity.ParentId != 0)
            {
                var parent = _releaseRepository.Get(newEntity.ParentId.Value);
                if (parent != null && !parent.IsActive)
                {
                    newEntity.IsActive = false;
                }
            }

            // The comparison happens after the parent step, so that step's result counts. Example:
            // old true, new true, inactive parent gives new false, which differs from old and
            // cascades false. Old false, new true, inactive parent ends false again and cascades
            // nothing. A create (no oldEntity) never cascades.
            if (oldEntity != null && oldEntity.IsActive != newEntity.IsActive)
            {
                var children = ReleaseTree.GetDescendants(_releaseRepository, newEntity.Id);
                var changed = children.Where(c => c.IsActive != newEntity.IsActive).ToList();
                changed.ForEach(c => c.IsActive = newEntity.IsActive);
                if (changed.Any())
                {
                    _releaseRepository.Update(changed);
                }
            }

            return newEntity;
        }
    }
}
