/*
 * Passes edition lookups by name straight to the edition repository and adds no logic of its own.
 * Whatever the repository returns for an unknown name is returned unchanged.
 */
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Manager
{
    /// <summary>
    /// Looks editions up in the edition repository.
    /// </summary>
    public class EditionManager : IEditionManager
    {
        private readonly IEditionRepository _editionRepository;

        public EditionManager(IEditionRepository editionRepository)
        {
            _editionRepository = editionRepository;
        }

        public Edition GetEditionByName(string editionName)
        {
            return _editionRepository.GetEditionByName(editionName);
        }
    }
}
