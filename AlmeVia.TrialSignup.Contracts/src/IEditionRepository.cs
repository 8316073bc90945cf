/*
 * Data-access contract that returns the edition stored under a given name.
 */
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Contracts
{
    public interface IEditionRepository
    {
        Edition GetEditionByName(string name);
    }
}
