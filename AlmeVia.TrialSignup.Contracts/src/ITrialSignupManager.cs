/*
 * Contract for adding a trial from trial info and returning a signup result.
 */
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Contracts
{
    public interface ITrialSignupManager
    {
        SignupResult AddTrial(TrialInfo trialInfo);
    }
}
