/*
 * One signup step that acts on trial info, shares state through a context and can roll back.
 */
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Contracts
{
    public interface ISignupAction
    {
        void PerformAction(TrialInfo trialInfo, ISignupContext actionContext);
        void Rollback(ISignupContext actionContext);
    }
}
