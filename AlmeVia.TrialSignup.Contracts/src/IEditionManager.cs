/*
 * Contract for looking up an edition entity by its name.
 */
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Contracts
{
    public interface IEditionManager
    {
        Edition GetEditionByName(string editionName);
    }
}
